namespace Zentevik.LanmeBex.DataSDK.Xml {
    using System.Xml;

    /// <summary>
    /// XML elements, in document order.
    /// </summary>
    internal sealed class XmlElementCollection : Collection_CommonImpl<XmlElement> {
    }
}
