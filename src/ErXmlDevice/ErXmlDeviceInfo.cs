/*
 * Fills DeviceInfo's seven device description strings from an index. The source can be a
 * deviceInfo XML element, the first deviceInfo element in a whole document, or the deserialized
 * deviceInfo object. Absent values end up as empty strings, so these constructors do not hand null
 * to the inherited getters or serializer.
 */
using System;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.ErXmlDevice
{
    /// <summary>
    /// mimic of DeviceInfo class without all the event getter dependencies
    /// in order to make a faster /easier ErXml library to read the index.xml files
    /// </summary>
    internal class ErXmlDeviceInfo : DeviceInfo
    {
        public ErXmlDeviceInfo(XmlElement deviceInfoElm)
        {
            this.LoadDeviceInfo(deviceInfoElm);
        }
        public ErXmlDeviceInfo(XmlDocument indexDoc)
        {
            XmlElement deviceInfoElm = null;
            if (indexDoc != null)
            {
                // GetElementsByTagName searches the whole document at any depth, so the first
                // deviceInfo in document order is used. With none found, or a null document, all
                // fields keep their empty defaults.
                XmlNodeList nodeList = indexDoc.GetElementsByTagName("deviceInfo");
                if (nodeList.Count != 0)
                {
                    deviceInfoElm = nodeList[0] as XmlElement;
                }
            }
            this.LoadDeviceInfo(deviceInfoElm);
        }
        public ErXmlDeviceInfo(deviceInfo indexDeviceInfo)
        {
            // Each null property of the deserialized object is replaced with an empty string.
            this.mDeviceName = (indexDeviceInfo.deviceName != null) ? indexDeviceInfo.deviceName : String.Empty;
            this.mModel = (indexDeviceInfo.model != null) ? indexDeviceInfo.model : String.Empty;
            this.mSerialNumber = (indexDeviceInfo.serialNumber != null) ? indexDeviceInfo.serialNumber : String.Empty;
            this.mHardwareVersion = (indexDeviceInfo.hardwareVersion != null) ? indexDeviceInfo.hardwareVersion : String.Empty;
            this.mSoftwareVersion = (indexDeviceInfo.softwareVersion != null) ? indexDeviceInfo.softwareVersion : String.Empty;
            this.mLanguage = (indexDeviceInfo.language != null) ? indexDeviceInfo.language : String.Empty;
            this.mManufacturingDate = (indexDeviceInfo.manufacturingDate != null) ? indexDeviceInfo.manufacturingDate : String.Empty;
        }
        /// <summary>
        /// Uses only the deviceInfo part of the index.
        /// </summary>
        public ErXmlDeviceInfo(deviceData index)
            : this(index.deviceInfo)
        {
        }
        private void LoadDeviceInfo(XmlElement deviceInfoElm)
        {
            // A null element leaves every field at its empty default.
            if (deviceInfoElm != null)
            {
                this.mDeviceName = ErXmlDeviceInfo.GetChildElementValue(deviceInfoElm, "deviceName");
                this.mModel = ErXmlDeviceInfo.GetChildElementValue(deviceInfoElm, "model");
                this.mSerialNumber = ErXmlDeviceInfo.GetChildElementValue(deviceInfoElm, "serialNumber");
                this.mHardwareVersion = ErXmlDeviceInfo.GetChildElementValue(deviceInfoElm, "hardwareVersion");
                this.mSoftwareVersion = ErXmlDeviceInfo.GetChildElementValue(deviceInfoElm, "softwareVersion");
                this.mLanguage = ErXmlDeviceInfo.GetChildElementValue(deviceInfoElm, "language");
                this.mManufacturingDate = ErXmlDeviceInfo.GetChildElementValue(deviceInfoElm, "manufacturingDate");
            }
        }
        private static string GetChildElementValue(XmlElement e, string childName)
        {
            // The name is evaluated as an XPath relative to the element, so only a direct child of
            // that name matches and the first one wins. InnerText joins the text of all its
            // descendants.
            XmlElement ce = e.SelectSingleNode(childName) as XmlElement;
            if (ce != null)
            {
                return ce.InnerText;
            }
            return String.Empty;
        }
    }
}
