using System.Xml.Serialization;

namespace Zentevik.LanmeBex.DataSDK.ErXml {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    public enum TYPESpecialValue {
        
        /// <remarks/>
        ERROR,
        
        /// <remarks/>
        NAN,
        
        /// <remarks/>
        NC,
    }
}
