using System.Xml.Serialization;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    public class deviceInfo {
        
        private string deviceNameField;
        
        private string modelField;
        
        private string serialNumberField;
        
        private string hardwareVersionField;
        
        private string softwareVersionField;
        
        private string languageField;
        
        private string manufacturingDateField;
        
        /// <remarks/>
        public string deviceName {
            get {
                return this.deviceNameField;
            }
            set {
                this.deviceNameField = value;
            }
        }
        
        /// <remarks/>
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        /// <remarks/>
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        /// <remarks/>
        public string hardwareVersion {
            get {
                return this.hardwareVersionField;
            }
            set {
                this.hardwareVersionField = value;
            }
        }
        
        /// <remarks/>
        public string softwareVersion {
            get {
                return this.softwareVersionField;
            }
            set {
                this.softwareVersionField = value;
            }
        }
        
        /// <remarks/>
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        /// <remarks/>
        public string manufacturingDate {
            get {
                return this.manufacturingDateField;
            }
            set {
                this.manufacturingDateField = value;
            }
        }

        public deviceInfo() {
        }

        /// <summary>
        /// The versions, language and manufacturing date are known only from a DeviceInfo; an
        /// empty manufacturing date is left out, as DeviceInfo.Serialize does.
        /// </summary>
        public deviceInfo(IDeviceInfo device_info) {
            this.deviceNameField = device_info.DeviceName;
            this.modelField = device_info.Model;
            this.serialNumberField = device_info.SerialNumber;
            Impl.DeviceInfo info = device_info as Impl.DeviceInfo;
            if (info != null) {
                this.hardwareVersionField = info.HardwareVersion;
                this.softwareVersionField = info.SoftwareVersion;
                this.languageField = info.Language;
                if (!string.IsNullOrEmpty(info.ManufacturingDate)) {
                    this.manufacturingDateField = info.ManufacturingDate;
                }
            }
        }
    }
}
