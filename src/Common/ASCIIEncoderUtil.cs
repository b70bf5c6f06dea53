/*
 * Converts between ASCII text and byte arrays. Decoding drops every zero byte in a range and can
 * optionally trim the result, while encoding appends a single zero terminator.
 */
using System;
using System.Text;

namespace Zentevik.LanmeBex.DataSDK.Common
{
	internal static class AsciiEncoderUtil
	{
		public static string GetStringNoNullChar(byte[] data)
		{
			return GetStringNoNullChar(data, 0, data.Length);
		}

		public static string GetStringNoNullChar(byte[] data, int offset, int count)
		{
			if (data == null)
			{
				return null;
			}

			if (offset < 0)
			{
				throw new ArgumentOutOfRangeException("offset cannot be negative");
			}

			if (count < 0)
			{
				throw new ArgumentOutOfRangeException("count cannot be negative");
			}

			if (offset + count > data.Length)
			{
				throw new ArgumentOutOfRangeException("offset + count is beyond end of data");
			}

			// Every zero byte is skipped, not only trailing ones, so {0x41, 0x00, 0x42} gives
			// "AB"; j counts the bytes kept.
			byte[] buf = new byte[count];
			int j = 0;
			while (count-- > 0)
			{
				if (data[offset] != 0)
				{
					buf[j++] = data[offset];
				}
				offset++;
			}

			// A range holding only zero bytes yields an empty string rather than null; null is
			// returned only for null input.
			if (j == 0)
			{
				return string.Empty;
			}

			ASCIIEncoding enc = new ASCIIEncoding();
			return enc.GetString(buf, 0, j);
		}

		public static string GetStringNoNullCharTrimmed(byte[] data, int offset, int count)
		{
			string retval = GetStringNoNullChar(data, offset, count);
			if (retval != null)
			{
				return retval.Trim();
			}
			return retval;
		}

		public static string GetStringNoNullCharTrimmed(byte[] data)
		{
			return GetStringNoNullCharTrimmed(data, 0, data.Length);
		}

		public static byte[] GetCString(string data)
		{
			ASCIIEncoding enc = new ASCIIEncoding();
			byte[] buf = enc.GetBytes(data);
			if (buf != null)
			{
				// One extra slot holds the terminator, so "AB" becomes {0x41, 0x42, 0x00}.
				byte[] retval = new byte[buf.Length + 1];
				Array.Copy(buf, retval, buf.Length);
				retval[retval.Length - 1] = 0;
				return retval;
			}
			return new byte[]{0};
		}
	}
}
