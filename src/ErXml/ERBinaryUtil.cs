/*
 * Pulls typed values out of a run of binary ErXml attribute records, and writes values and enum
 * ids into an ILD_Serializer. Each record is a two-byte type id, then a two-byte length that
 * includes those four bytes, then the value, all read through an ERBinaryHeader so byte order
 * follows the file. The GetValue overloads and GetStringValue walk records from a start offset
 * until one of the wanted type yields a value, skipping all others. They report failure when the
 * bytes run out or a length does not fit. GetAndSetBoolValue is built on two of these, and
 * SerializeValue and ExactCast map strings and numbers to typed output or to enum members.
 */
using System;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    class ERBinaryUtil
    {
        /// <summary>
        /// Accepts a value only if its length is not negative, fits in the attribute bytes left,
        /// and ends inside the buffer. Otherwise the caller's walk stops instead of reading past
        /// either bound.
        /// </summary>
        private static bool IsAttrInRange(byte[] buf, int offset, int attr_len, int d_len)
        {
            return attr_len >= 0 && attr_len <= d_len && offset >= 0 && offset <= buf.Length - attr_len;
        }
        public static bool GetValue(byte[] buf, int offset, int d_len, ERBinaryHeader hdr, out int val)
        {
            int? result = null;
            // Each pass needs four bytes for id and length, both in the attribute data and in the
            // buffer, and the loop stops at the first value found. Example: d_len 8 holding an
            // Int32 record of length 8 leaves attr_len 4 and d_len 4, so the value is read and the
            // loop ends.
            while (d_len >= 4 && result == null && offset >= 0 && offset <= buf.Length - 4)
            {
                Int16 attr_id = hdr.ToInt16(buf, offset);
                offset += 2;
                Int16 attr_len = hdr.ToInt16(buf, offset);
                offset += 2;
                // Both counts drop by the four header bytes here. A stored length below 4
                // therefore gives a negative attr_len, which the range check rejects.
                attr_len -= 4;
                d_len -= 4;
                if (!IsAttrInRange(buf, offset, attr_len, d_len))
                {
                    break;
                }
                // Records of other types, or of the right type but too short, are skipped by
                // moving past their value.
                switch ((ErXmlDataType)attr_id)
                {
                    case ErXmlDataType.Int16:
                        if (attr_len >= 2)
                        {
                            result = hdr.ToInt16(buf, offset);
                        }
                        break;
                    case ErXmlDataType.Int32:
                        if (attr_len >= 4)
                        {
                            result = hdr.ToInt32(buf, offset);
                        }
                        break;
                    case ErXmlDataType.Int64:
                        if (attr_len >= 8)
                        {
                            // The 64-bit value is cast to Int32, so only values inside the Int32
                            // range come back unchanged.
                            result = (Int32)hdr.ToInt64(buf, offset);
                        }
                        break;
                }
                offset += attr_len;
                d_len -= attr_len;
            }
            // On failure the out value is 0 and the method returns false, so callers can tell a
            // stored 0 from a missing value.
            val = result.HasValue ? result.Value : 0;
            return result.HasValue;
        }
        public static bool GetValue(byte[] buf, int offset, int d_len, ERBinaryHeader hdr, out bool val)
        {
            bool? result = null;
            while (d_len >= 4 && result == null && offset >= 0 && offset <= buf.Length - 4)
            {
                Int16 attr_id = hdr.ToInt16(buf, offset);
                offset += 2;
                Int16 attr_len = hdr.ToInt16(buf, offset);
                offset += 2;
                attr_len -= 4;
                d_len -= 4;
                if (!IsAttrInRange(buf, offset, attr_len, d_len))
                {
                    break;
                }
                switch ((ErXmlDataType)attr_id)
                {
                    case ErXmlDataType.Bool:
                        if (attr_len >= 2)
                        {
                            result = hdr.ToBool(buf, offset);
                        }
                        break;
                }
                offset += attr_len;
                d_len -= attr_len;
            }
            // Same walk as the integer overload, but only a Bool record of at least two bytes is
            // taken.
            val = result.HasValue ? result.Value : false;
            return result.HasValue;
        }
        public static bool GetValue(byte[] buf, int offset, int d_len, ERBinaryHeader hdr, out decimal val)
        {
            decimal? result = null;
            while (d_len >= 4 && result == null && offset >= 0 && offset <= buf.Length - 4)
            {
                Int16 attr_id = hdr.ToInt16(buf, offset);
                offset += 2;
                Int16 attr_len = hdr.ToInt16(buf, offset);
                offset += 2;
                attr_len -= 4;
                d_len -= 4;
                if (!IsAttrInRange(buf, offset, attr_len, d_len))
                {
                    break;
                }
                switch ((ErXmlDataType)attr_id)
                {
                    // Only Fixed3 records of four or more bytes count; a stored 2500 gives 2.5.
                    case ErXmlDataType.Fixed3:
                        if (attr_len >= 4)
                        {
                            result = hdr.ToFixed3(buf, offset);
                        }
                        break;
                }
                offset += attr_len;
                d_len -= attr_len;
            }
            val = result.HasValue ? result.Value : 0;
            return result.HasValue;
        }
        public static string GetStringValue(byte[] buf, int offset, int d_len, ERBinaryHeader hdr)
        {
            string result = null;
            while (d_len >= 4 && result == null && offset >= 0 && offset <= buf.Length - 4)
            {
                Int16 attr_id = hdr.ToInt16(buf, offset);
                offset += 2;
                Int16 attr_len = hdr.ToInt16(buf, offset);
                offset += 2;
                attr_len -= 4;
                d_len -= 4;
                if (!IsAttrInRange(buf, offset, attr_len, d_len))
                {
                    break;
                }
                // Strings of any length are accepted, including zero. An empty record yields an
                // empty string, which still ends the walk because it is not null.
                switch ((ErXmlDataType)attr_id)
                {
                    case ErXmlDataType.AString:
                        result = hdr.ToStringFromAscii(buf, offset, attr_len);
                        break;
                    case ErXmlDataType.UString:
                        result = hdr.ToStringFromUnicode(buf, offset, attr_len);
                        break;
                }
                offset += attr_len;
                d_len -= attr_len;
            }
            // Null means no AString or UString record was found within the range.
            return result;
        }
        /// <summary>
        /// There are inverted flags, so their default valies are true.   However, the older device persisted states can be integers
        /// </summary>
        /// <param name="buf">the buffer containing all the audit trail log bytes for a subattribute</param>
        /// <param name="offset">the offset (i.e., after byte count and id) of Audit Trail attribute Tlv data</param>
        /// <param name="len">Length of the Audit Trail attribute Tlv data</param>
        /// <param name="hdr">Needed to help determine whether the data is serialzed in big endian or litle endian</param>
        /// <param name="val">The value to be returned</param>
        /// <returns>True if the value can be got out.</returns>
        public static bool GetAndSetBoolValue(byte[] buf, int offset, int len, ERBinaryHeader hdr, ref bool val)
        {
            // A Bool record is tried first. If none is found, the same bytes are scanned again for
            // an integer record, where any nonzero value means true. If neither is present, val
            // keeps the value the caller passed in.
            bool b;
            if (GetValue(buf, offset, len, hdr, out b))
            {
                val = b;
                return true;
            }
            int i;
            if (GetValue(buf, offset, len, hdr, out i))
            {
                val = (i != 0);
                return true;
            }
            TraceLog.LogWarning("Bool attr does not have expected value");
            return false;
        }
        public static void Serialize<T_enum>(String enum_name, ILD_Serializer buffer)
        {
            try
            {
                // Enum.Parse throws for an unknown name, and unboxing to short works only if the
                // enum's underlying type is short. Either failure is caught and logged, and
                // nothing is written.
                object v = Enum.Parse(typeof(T_enum), enum_name);
                // Begin followed directly by End writes an empty record whose id is the enum
                // value.
                buffer.Begin((short)v);
                buffer.End();
            }
            catch (Exception)
            {
                TraceLog.LogWarning("Unknown '{0}' of type '{1}', ignored", enum_name,typeof(T_enum).Name);
            }
        }

        /// <summary>
        /// Formate a value string in ILD file as an avaropriate data string for it's type being of string, integer, decimal, or bool
        /// </summary>
        /// <param name="val_string"></param>
        /// <param name="buffer"></param>
        public static void SerializeValue(String val_string, ILD_Serializer buffer)
        {
            // Order matters. Integers are tried before decimals so "5" is written as an integer,
            // decimals before booleans, and text matching none of these is written as a string.
            long? l = XmlParseUtil.ToInt64(val_string);
            if (l != null)
            {
                long lv = l.Value;
                // The bounds are exclusive: 100 goes out as Int16, 32767 and 40000 as Int32, and
                // 3000000000 as Int64.
                if (lv > -32768 && lv < 32767)
                {
                    Int16 lv16 = (Int16)lv;
                    buffer.Append(lv16);
                }
                else if (lv > -2147483648 && lv < 2147483647)
                {
                    Int32 lv32 = (Int32)lv;
                    buffer.Append(lv32);
                }
                else
                {
                    buffer.Append(lv);
                }
            }
            else
            {
                decimal? v = XmlParseUtil.ToDecimal(val_string);
                if (v != null)
                {
                    buffer.Append(v.Value);
                }
                else
                {
                    bool? b = XmlParseUtil.ToBool(val_string);
                    if (b != null)
                    {
                        buffer.Append(b.Value);
                    }
                    else
                    {
                        // it should always be a string
                        buffer.Append(val_string);
                    }
                }
            }
        }
        public static Nullable<T_enum> ExactCast<T_enum>(short val) where T_enum : struct
        {
            Nullable<T_enum> result = null;
            // Returns null for any value that is not a defined member of the enum, where a plain
            // cast would give an unnamed enum value.
            if (Enum.IsDefined(typeof(T_enum), val))
            {
                result = (T_enum)Enum.ToObject(typeof(T_enum), val);
            }
            return result;
        }
        public static Nullable<T_enum> ExactCast<T_enum>(String name) where T_enum : struct
        {
            Nullable<T_enum> result = null;
            // Any parse failure, including a null or unknown name, gives null instead of an
            // exception.
            try
            {
                result = (T_enum)Enum.Parse(typeof(T_enum), name);
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
