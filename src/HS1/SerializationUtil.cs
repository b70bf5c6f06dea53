/*
 * Helpers for fixed-layout big-endian records: reading a 16-bit enum value with validation,
 * reading a fixed-width NUL-padded ASCII field, and writing a string into a fixed-width field.
 */
using System;
using System.IO;
using System.Text;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	static class SerializationUtil
	{
		public static short DeserializeEnum(Type enum_type, byte[] buf, ref int offset)
		{
			short value = BigEndian.ToInt16(buf, ref offset);
			// Enum.IsDefined throws ArgumentException unless enum_type has a short underlying
			// type; an undefined value throws with the offset moved back to the field start.
			if (!Enum.IsDefined(enum_type, value))
				throw new DeserializationException("value not defined in enum type " + enum_type.Name, buf, offset - 2);
			return value;
		}

		public static string DeserializeAsciiString(byte[] buf, ref int offset, int len)
		{
			string str = Encoding.ASCII.GetString(buf, offset, len);
			offset += len;

			// The offset always advances by the full field width, and the text is cut at the first
			// NUL.
			int nul = str.IndexOf('\0');
			return (nul == -1) ? str : str.Substring(0, nul);
		}

		public static void Serialize(Stream stream, string s, int len)
		{
			byte[] bytes;
			if (s == null)
			{
				bytes = new byte[0];
			}
			else
			{
				ASCIIEncoding encoding = new ASCIIEncoding();
				bytes = encoding.GetBytes(s);
			}

			// Output is always exactly len bytes: "AB" with len 4 writes 41 42 00 00, "ABCDE"
			// writes only its first 4 bytes, and null writes len zeros.
			if (bytes.Length >= len)
			{
				stream.Write(bytes, 0, len);
				return;
			}

			stream.Write(bytes, 0, bytes.Length);
			for (int ix = bytes.Length; ix < len; ix++)
				stream.WriteByte(0);
		}
	}
}
