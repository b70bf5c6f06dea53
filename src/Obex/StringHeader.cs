using System;
using System.IO;
using System.Text;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Unicode (WSTR) string header. string are encoded big-endian, null terminated, and
	/// they are preceeded by a two byte header length field
	/// </summary>
	internal abstract class StringHeader : Header
	{
		/// <summary>
		/// Constructor of a StringHeader
		/// </summary>
		/// <param name="id"></param>
		protected StringHeader(byte id)
			: base(id)
		{
			// The top two id bits 00 mark the null-terminated Unicode string format.
			if ((id & 0xC0) != 0)
				throw new System.ArgumentException("header id is not of string header encoding");
		}

		/// <summary>
		/// onstructor of a StringHeader
		/// </summary>
		/// <param name="id"></param>
		/// <param name="v">Value of the StringHeader</param>
		protected StringHeader(byte id, string v)
			: this(id)
		{
			Value = v;
		}

		/// <summary>
		/// Deserialization constructor of a StringHeader
		/// </summary>
		/// <param name="id"></param>
		/// <param name="buf">Buffer</param>
		/// <param name="offset">Buffer offset </param>
		protected StringHeader(byte id, byte[] buf, ref int offset)
			: this(id)
		{
			Header.CheckDeserializationArguments(id, buf, offset);
			DoDeserialization(buf, ref offset);
		}

		/// <summary>
		/// Value of a StringHeader
		/// </summary>
		public string Value
		{
			get { return mValue; }
			set { mValue = value; }
		}

		/// <summary>
		/// Length of a StringHeader, equals to the number of characters of the string
		/// </summary>
		public override int Length
		{
			get
			{
				return mValue != null ? mValue.Length : 0;
			}
		}

		/// <summary>
		/// Serialize method of the StringHeader
		/// </summary>
		/// <param name="s"></param>
		public override void Serialize(Stream s)
		{
			base.Serialize(s); //writes the id ...

			// One extra character counts the trailing two-byte null terminator.
			int length = mValue == null ? 0 : mValue.Length;
			++length;
			/*big-endian yada, yada...*/
			int hdr_len = 2 * length + 3;

			if (hdr_len > System.UInt16.MaxValue)
				throw new System.Exception("string too long");

			byte[] json_hdr_length = new byte[2];
			json_hdr_length[0] = (byte)((hdr_len >> 8) & 0xFF);
			json_hdr_length[1] = (byte)(hdr_len & 0xFF);
			s.Write(json_hdr_length, 0, 2);
			// A null or empty value writes only the terminator.
			if (length > 1)
			{
				// Big-endian UTF-16 without a byte order mark.
				System.Text.UnicodeEncoding unicode = new System.Text.UnicodeEncoding(true, false);
				byte[] buf = unicode.GetBytes(mValue);
				s.Write(buf, 0, buf.Length);
			}
			json_hdr_length[0] = 0x00;
			json_hdr_length[1] = 0x00;
			s.Write(json_hdr_length, 0, 2);
		}

		protected void DoDeserialization(byte[] buf, ref int offset)
		{
			//check that the suffix is not already checked...
			if (buf.Length < offset + 2 + 1)
				throw new DeserializationException("buffer does not contain enough data", buf, offset);

			// The length follows the id byte as a big-endian 16-bit value that counts the whole
			// header.
			int hdr_len = (buf[offset + 1] << 8) + buf[offset + 2];

			//the length includes the id and the length field itself
			if (hdr_len < 3)
				throw new DeserializationException(
					"invalid header length, len = " + hdr_len, buf, offset);

			//-2 for trailing nul, -length (2) field	
			int str_len_bytes = hdr_len - 3;
			if (buf.Length < offset + hdr_len)
				throw new DeserializationException(
					"buffer does not contain enough data as in len = " + hdr_len, buf, offset);

			offset += 3;

			// A payload of only the terminator, or nothing, gives an empty string.
			if (str_len_bytes <= 2)
			{
				mValue = "";
			}
			else
			{
				System.Text.UnicodeEncoding unicode = new System.Text.UnicodeEncoding(true, false);
				// The last two bytes are the null terminator and are not decoded.
				mValue = new string(unicode.GetChars(buf, offset, str_len_bytes - 2));
			}
			offset += str_len_bytes;
		}
		string mValue;
	};
}
