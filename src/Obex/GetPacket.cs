namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Get obex packet
	/// </summary>
	internal class GetPacket : RequestPacket
	{
		/// <summary>
		/// Constructor of GetPacket 
		/// </summary>
		/// <param name="last">Boolean specifying if the packet is the last one or not</param>
		public GetPacket(bool last)
			: this(last, (ConnectionIdHeader)null)
		{
		}

		/// <summary>
		/// Constructor of GetPacket 
		/// </summary>
		/// <param name="connection_id">ConnectionID of the Obex connection</param>
		/// <param name="last">Boolean specifying if the packet is the last one or not</param>
		public GetPacket(bool last, ConnectionIdHeader connection_id)
			: base(last ? ObexOpCode.Get_F : ObexOpCode.Get, connection_id)
		{
		}

		/// <summary>
		/// Constructor of GetPacket 
		/// </summary>
		/// <param name="data">Buffer containing the packet</param>
		/// <param name="offset">Buffer offset</param>
		public GetPacket(byte[] data, ref int offset)
			:
			base(data, ref offset)
		{
		}
	}
}
