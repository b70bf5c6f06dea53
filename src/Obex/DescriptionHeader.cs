/*
 * Description header: a Unicode string header with id 0x05 that is built empty, built from a
 * string, or read back from a buffer at a given offset.
 */
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Description unicode string header
	/// </summary>
	internal class DescriptionHeader : StringHeader
	{
		public const byte HEADER_ID = 0x05;

		public DescriptionHeader()

			:
			base(0x05)
		{
		}

		public DescriptionHeader(string v)
			:
			base(0x05, v)
		{
		}

		public DescriptionHeader(byte[] buf, ref int offset)
			:
			base(0x05, buf, ref offset)
		{
		}
	}
}
