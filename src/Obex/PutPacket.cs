namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Put obex packet
	/// </summary>
	internal class PutPacket : RequestPacket
	{
		/// <summary>
		/// Constructor of PutPacket
		/// </summary>
		/// <param name="last">Boolean specifying if the packet is the last one or not</param>
		public PutPacket(bool last)
			: base(last ? ObexOpCode.Put_F : ObexOpCode.Put)
		{
		}

		/// <summary>
		/// Constructor of PutPacket
		/// </summary>
		/// <param name="last">Boolean specifying if the packet is the last one or not</param>
		/// <param name="conn_id">ConnectionID header</param>
		public PutPacket(bool last, ConnectionIdHeader conn_id)
			: base(last ? ObexOpCode.Put_F : ObexOpCode.Put, conn_id)
		{
		}

		/// <summary>
		/// Constructor of PutPacket
		/// </summary>
		/// <param name="data">Buffer containing the packet</param>
		/// <param name="offset">Buffer offset</param>
		public PutPacket(byte[] data, ref int offset)
			: base(data, ref offset)
		{
		}
	}
}
