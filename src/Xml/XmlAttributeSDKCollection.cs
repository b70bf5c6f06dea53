namespace Zentevik.LanmeBex.DataSDK.Xml {
    using System.Xml;

    /// <summary>
    /// XML attributes, in document order.
    /// </summary>
    internal sealed class XmlAttributeSDKCollection : Collection_CommonImpl<XmlAttribute> {
    }
}
