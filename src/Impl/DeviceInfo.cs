/*
 * Holds the seven strings that describe a device and writes them as a deviceInfo XML element. The
 * fields start empty and are protected so subclasses can assign them directly. The getters are
 * virtual and SerializeInner reads through them, so overriding a property changes what is written.
 */
using System;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.ErXml;
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    /// <summary>
    /// This is the base class for holding device info
    /// </summary>
    internal class DeviceInfo : IDeviceInfo, ISerialize
    {
        #region Constructor
        public DeviceInfo()
        {
        }
        #endregion // Constructor
        #region IDeviceInfo
        /// <summary>
        /// Defaults to empty so readers and the XML writer get an empty string, not null, when
        /// nothing was set.
        /// </summary>
        protected string mDeviceName = String.Empty;
        public virtual string DeviceName
        {
            get { return this.mDeviceName; }
        }

        protected string mModel = String.Empty;
        public virtual string Model
        {
            get { return this.mModel; }
        }

        protected string mSerialNumber = String.Empty;
        public virtual string SerialNumber
        {
            get { return this.mSerialNumber; }
        }

        protected string mHardwareVersion = String.Empty;
        public virtual string HardwareVersion
        {
            get { return this.mHardwareVersion; }
        }

        protected string mSoftwareVersion = String.Empty;
        public virtual string SoftwareVersion
        {
            get { return this.mSoftwareVersion; }
        }
        protected string mLanguage = String.Empty;
        public virtual string Language
        {
            get { return this.mLanguage; }
        }
        protected string mManufacturingDate = String.Empty;
        public virtual string ManufacturingDate
        {
            get { return this.mManufacturingDate; }
        }
        #endregion
        #region ISerialize
        /// <summary>
        /// Writes exactly what Serialize writes; none of these fields is removed or masked.
        /// </summary>
        public bool SerializeRedacted(XmlWriter w, IErXmlFileSet fileset)
        {
            return this.Serialize(w, fileset);
        }
        /// <summary>
        /// Wraps SerializeInner in a deviceInfo element and always returns true. The file set is
        /// only passed through to SerializeInner.
        /// </summary>
        public bool Serialize(XmlWriter w, IErXmlFileSet fileset)
        {
            w.WriteStartElement("deviceInfo");
            this.SerializeInner(w, fileset);
            w.WriteEndElement();
            return true;
        }
        public virtual void SerializeInner(XmlWriter w, IErXmlFileSet fileset)
        {
            // Child order is fixed, and the first six children are always written, even when
            // empty.
            w.WriteElementString("deviceName", this.DeviceName);
            w.WriteElementString("model", this.Model);
            w.WriteElementString("serialNumber", this.SerialNumber);
            w.WriteElementString("hardwareVersion", this.HardwareVersion);
            w.WriteElementString("softwareVersion", this.SoftwareVersion);
            w.WriteElementString("language", this.Language);
            // manufacturingDate is left out when empty, so a device whose index lacked it comes
            // back out without the element.
            if (!String.IsNullOrEmpty(this.ManufacturingDate))
            {
                w.WriteElementString("manufacturingDate", this.ManufacturingDate);
            }
        }
        #endregion // Serialize
        /// <summary>
        /// Short form naming only the device name and model.
        /// </summary>
        public override string ToString()
        {
            return String.Format("device name: {0}/device model: {1}", this.DeviceName, this.Model);
        }
    }
}
