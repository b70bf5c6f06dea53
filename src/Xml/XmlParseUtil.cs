/*
 * Parses typed values from XML attribute text and from plain strings, using XmlConvert's
 * culture-independent XML Schema formats. The attribute overloads share one pattern: the out value
 * starts at the default (or 0), and an absent or empty attribute returns false without logging. A
 * parse exception is caught, logged through TraceLog as a warning, and also returns false, so
 * callers either test the result or rely on the default. The nullable To* helpers swallow every
 * exception and return null instead.
 */
namespace Zentevik.LanmeBex.DataSDK.Xml {
    using System;
    using System.Xml;


    internal static class XmlParseUtil {
        /// <summary>
        /// The default is applied only when parsing fails; on success v holds the parsed value.
        /// </summary>
        public static bool ParseXmlAttribute(XmlElement elm, string attr, out int v, int default_v) {
            bool rv = ParseXmlAttribute(elm, attr, out v);
            if (!rv) {
                v = default_v;
            }
            return rv;
        }

        /// <summary>
        /// Without a default, v stays 0 whenever false is returned.
        /// </summary>
        public static bool ParseXmlAttribute(XmlElement elm, string attr, out int v) {
            v = 0;
            try {
                // XmlElement.GetAttribute returns an empty string for a missing attribute, so the
                // length test covers both absent and blank attributes.
                string a = elm.GetAttribute(attr);
                if (!(a == null || a.Length == 0)) {
                    // XmlSchema integers reject fractions and out-of-range text; "12.0" throws, is
                    // logged, and returns false.
                    v = XmlConvert.ToInt32(a);
                    return true;
                }
            }
            catch (Exception ex) {
                TraceLog.LogWarning("Error parsing/convering xml integer attribute '{0}' on '{1}', exception: {2}", attr, elm.OuterXml, ex);
            }
            return false;
        }
        /// <summary>
        /// Tries the XmlSchema decimal form first and falls back to double parsing only after that
        /// throws.
        /// </summary>
        public static bool ParseXmlAttribute(XmlElement elm, string attr, out decimal v, decimal default_val) {
            v = default_val;
            string s;
            double d;
            try {
                s = elm.GetAttribute(attr);
                if (!(s == null || s.Length == 0)) {
                    v = XmlConvert.ToDecimal(s);
                    return true;
                }
            }
            catch (Exception ex) {
                // xml:decimal doesn't allow to use 'E-005' etc notation therefore trying double here.
                if (ParseXmlAttribute(elm, attr, out d, (double)default_val)) {
                    v = (decimal)d;
                    return true;
                }
                TraceLog.LogWarning("Error parsing/convering xml integer attribute '{0}' on '{1}', exception: {2}", attr, elm.OuterXml, ex);
            }
            return false;
        }
        public static bool ParseXmlAttribute(XmlElement elm, string attr, out bool v, bool default_val) {
            v = default_val;
            try {
                string a = elm.GetAttribute(attr);
                if (!(a == null || a.Length == 0)) {
                    // Accepts "true", "false", "1" and "0".
                    v = XmlConvert.ToBoolean(a);
                    return true;
                }
            }
            catch (Exception ex) {
                TraceLog.LogWarning("Error parsing/convering xml bool attribute '{0}' on '{1}', exception: {2}", attr, elm.OuterXml, ex);
            }
            return false;
        }
        public static bool ParseXmlAttribute(XmlElement elm, string attr, out float v, float default_val) {
            v = default_val;
            double d;
            // Parses as a double and narrows the result; magnitudes beyond float range become
            // infinity.
            if (ParseXmlAttribute(elm, attr, out d, (double)default_val)) {
                v = (float)d;
                return true;
            }
            return false;
        }

        public static bool ParseXmlAttribute(XmlElement elm, string attr, out double v, double default_val) {
            v = default_val;
            try {
                string s = elm.GetAttribute(attr);
                if (!(s == null || s.Length == 0)) {
                    v = XmlConvert.ToDouble(s);
                    return true;
                }
            }
            catch (Exception ex) {
                TraceLog.LogWarning("Error parsing/convering xml double attribute '{0}' on '{1}', exception: {2}", attr, elm.OuterXml, ex);
            }
            return false;
        }

        public static bool ParseXmlAttribute(XmlElement elm, string attr, out MeasurementUnit u, MeasurementUnit default_val) {
            u = default_val;
            try {
                string a = elm.GetAttribute(attr);
                if (!(a == null || a.Length == 0)) {
                    // Enum.Parse ignores case here and also accepts numeric text, which parses
                    // even when no member has that value.
                    u = (MeasurementUnit)Enum.Parse(u.GetType(), a, true);
                    return true;
                }
            }
            catch (Exception ex) {
                TraceLog.LogWarning("Error parsing/convering xml integer attribute '{0}' on '{1}', exception: {2}", attr, elm.OuterXml, ex);
            }
            return false;
        }

        public static bool ParseXmlAttribute(XmlElement elm, string attr, out DateTime v, DateTime default_val) {
            v = default_val;
            try {
                string s = elm.GetAttribute(attr);
                if (!(s == null || s.Length == 0)) {
                    v = XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.Unspecified);
                    return true;
                }
            }
            catch (Exception ex) {
                TraceLog.LogWarning("Error parsing/convering xml date time attribute '{0}' on '{1}', exception: {2}", attr, elm.OuterXml, ex);
            }
            return false;
        }

        /// <summary>
        /// Text that isn't an integer or lies outside the short range, such as "40000", yields
        /// null.
        /// </summary>
        public static short? ToInt16(string s) {
            short? res = null;
            try {
                short i = XmlConvert.ToInt16(s);
                res = i;
            }
            catch { };
            return res;
        }

        public static int? ToInt32(string s) {
            int? res = null;
            try {
                int i = XmlConvert.ToInt32(s);
                res = i;
            }
            catch { };
            return res;
        }

        public static long? ToInt64(string s) {
            long? res = null;
            try {
                long i = XmlConvert.ToInt64(s);
                res = i;
            }
            catch { };
            return res;
        }

        /// <summary>
        /// Anything other than "true", "false", "1" or "0" yields null.
        /// </summary>
        public static bool? ToBool(string s) {
            bool? res = null;
            try {
                bool b = XmlConvert.ToBoolean(s);
                res = b;
            }
            catch { };
            return res;
        }

        /// <summary>
        /// No exponent fallback here, unlike the decimal attribute overload, so "1E3" yields null.
        /// </summary>
        public static decimal? ToDecimal(string s) {
            decimal? res = null;
            try {
                decimal d = XmlConvert.ToDecimal(s);
                res = d;
            }
            catch { };
            return res;
        }
    }
}
