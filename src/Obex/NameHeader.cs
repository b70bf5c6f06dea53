using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Name header definition
	/// </summary>
	internal class NameHeader : StringHeader
	{
		/// <summary>
		/// Id 0x01 has the top bits 00, as the string header base requires.
		/// </summary>
		public const byte HEADER_ID = 0x01;

		/// <summary>
		/// Constructor of NameHeader
		/// </summary>
		public NameHeader()
			:
			base(0x01)
		{
		}

		/// <summary>
		/// Constructor of NameHeader
		/// </summary>
		/// <param name="v">Name of the header</param>
		public NameHeader(string v)
			: base(0x01, v)
		{
		}

		/// <summary>
		/// Deserialization constructor of NameHeader
		/// </summary>
		/// <param name="buf">buffer</param>
		/// <param name="offset">buffer offset</param>
		public NameHeader(byte[] buf, ref int offset)
			: base(0x01, buf, ref offset)
		{
		}
	};
}
