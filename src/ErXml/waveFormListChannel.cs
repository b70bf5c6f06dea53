using System.Xml.Serialization;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    public class waveFormListChannel {
        
        private waveFormListChannelAlias[] aliasField;
        
        private int idField;
        
        private bool systemFlagField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alias")]
        public waveFormListChannelAlias[] alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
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
        public bool systemFlag {
            get {
                return this.systemFlagField;
            }
            set {
                this.systemFlagField = value;
            }
        }
    }
}
