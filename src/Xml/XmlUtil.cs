namespace Zentevik.LanmeBex.DataSDK.Xml {
    using System;
    using System.Xml;

    /// <summary>
    /// Element and attribute look-ups by name. A null start element finds nothing: the Find and Get
    /// methods return null, the Select methods an empty collection.
    /// </summary>
    internal static class XmlUtil {
        /// <summary>
        /// Follows a path of child element names, taking the first match at each step.
        /// </summary>
        public static XmlElement FindChildElement(XmlElement elem, params string[] names) {
            foreach (string name in names) {
                if (elem == null) {
                    break;
                }
                XmlElement child = null;
                for (XmlNode n = elem.FirstChild; n != null && child == null; n = n.NextSibling) {
                    if (n.NodeType == XmlNodeType.Element && n.Name == name) {
                        child = (XmlElement)n;
                    }
                }
                elem = child;
            }
            return elem;
        }

        /// <summary>
        /// Follows a path of element names, taking the first descendant of that name at each step.
        /// </summary>
        public static XmlElement FindDescendentElement(XmlElement elem, params string[] names) {
            foreach (string name in names) {
                if (elem == null) {
                    break;
                }
                elem = elem.GetElementsByTagName(name)[0] as XmlElement;
            }
            return elem;
        }

        /// <summary>
        /// The attribute attr_name of the element at the child path, or null.
        /// </summary>
        public static XmlAttribute FindChildAttribute(XmlElement elem, string attr_name, params string[] path) {
            XmlElement e = FindChildElement(elem, path);
            return e == null ? null : e.GetAttributeNode(attr_name);
        }

        /// <summary>
        /// The inner text of the element at the child path, or null.
        /// </summary>
        public static string GetXMLInnerText(XmlElement elem, params string[] path) {
            XmlElement e = FindChildElement(elem, path);
            return e == null ? null : e.InnerText;
        }

        /// <summary>
        /// The name children of the first parent_name child.
        /// </summary>
        public static XmlElementCollection SelectElements(XmlElement elem, string parent_name, string name) {
            XmlElementCollection result = new XmlElementCollection();
            XmlElement parent = FindChildElement(elem, parent_name);
            if (parent != null) {
                foreach (XmlNode n in parent.ChildNodes) {
                    if (n.NodeType == XmlNodeType.Element && n.Name == name) {
                        result.Add((XmlElement)n);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// All descendants of that name.
        /// </summary>
        public static XmlElementCollection SelectDescendentElements(XmlElement elem, string name) {
            return SelectDescendentElementsWithAttributeValue(elem, null, null, name);
        }

        /// <summary>
        /// The descendants of that name whose attribute attr_name is attr_value (all of them when
        /// attr_name is null).
        /// </summary>
        public static XmlElementCollection SelectDescendentElementsWithAttributeValue(XmlElement elem, string attr_name, string attr_value, string name) {
            XmlElementCollection result = new XmlElementCollection();
            if (elem != null) {
                foreach (XmlElement e in elem.GetElementsByTagName(name)) {
                    if (attr_name == null || e.GetAttribute(attr_name) == attr_value) {
                        result.Add(e);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The attr_name attributes of the descendants named elem_name that have one.
        /// </summary>
        public static XmlAttributeSDKCollection SelectDescendentAttributes(XmlElement elem, string elem_name, string attr_name) {
            XmlAttributeSDKCollection result = new XmlAttributeSDKCollection();
            foreach (XmlElement e in SelectDescendentElements(elem, elem_name)) {
                XmlAttribute a = e.GetAttributeNode(attr_name);
                if (a != null) {
                    result.Add(a);
                }
            }
            return result;
        }

        /// <summary>
        /// For each descendant whose attribute qual_attr_name is qual_value, its attributes named in
        /// attr_names.
        /// </summary>
        public static XmlAttributeSDKCollection SelectDescendentAttributesWithQualifyingAttributeValue(XmlElement elem, string qual_attr_name, string qual_value, string[] attr_names) {
            XmlAttributeSDKCollection result = new XmlAttributeSDKCollection();
            foreach (XmlElement e in SelectDescendentElementsWithAttributeValue(elem, qual_attr_name, qual_value, "*")) {
                foreach (string attr_name in attr_names) {
                    XmlAttribute a = e.GetAttributeNode(attr_name);
                    if (a != null) {
                        result.Add(a);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The attribute value, or null when the node has no such attribute.
        /// </summary>
        public static string GetXMLAttributeValue(XmlNode node, string attr_name) {
            XmlAttribute a = node == null || node.Attributes == null ? null : node.Attributes[attr_name];
            return a == null ? null : a.Value;
        }

        /// <summary>
        /// The attribute as an integer; null when absent or not an integer.
        /// </summary>
        public static int? GetAttributeIntValue(XmlElement elem, string attr_name) {
            return XmlParseUtil.ToInt32(GetXMLAttributeValue(elem, attr_name));
        }

        /// <summary>
        /// The attribute as a float; null when absent or not a number.
        /// </summary>
        public static float? GetAttributeFloatValue(XmlElement elem, string attr_name) {
            return ToSingle(GetXMLAttributeValue(elem, attr_name));
        }

        /// <summary>
        /// The inner text as an integer; null when not an integer.
        /// </summary>
        public static int? GetIntValue(XmlNode node) {
            return XmlParseUtil.ToInt32(node == null ? null : node.InnerText);
        }

        /// <summary>
        /// The inner text as a float; null when not a number.
        /// </summary>
        public static float? GetFloatValue(XmlNode node) {
            return ToSingle(node == null ? null : node.InnerText);
        }

        private static float? ToSingle(string s) {
            try {
                return XmlConvert.ToSingle(s);
            }
            catch (Exception) {
                return null;
            }
        }
    }
}
