using System.Xml.Serialization;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    public class audioSegmentsAudio {
        
        private audioDoc externalFileField;
        
        private int idField;
        
        private long msecsField;
        
        private long lengthMsecsField;
        
        private int sampleRateField;
        
        private int bitsPerSampleField;
        
        private string formatField;
        
        /// <remarks/>
        public audioDoc externalFile {
            get {
                return this.externalFileField;
            }
            set {
                this.externalFileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long msecs {
            get {
                return this.msecsField;
            }
            set {
                this.msecsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long lengthMsecs {
            get {
                return this.lengthMsecsField;
            }
            set {
                this.lengthMsecsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int sampleRate {
            get {
                return this.sampleRateField;
            }
            set {
                this.sampleRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int bitsPerSample {
            get {
                return this.bitsPerSampleField;
            }
            set {
                this.bitsPerSampleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
    }
}
