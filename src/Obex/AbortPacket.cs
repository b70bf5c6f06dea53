namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Abord obex request packet used in interrupting a Get or Put request
	/// </summary>
	/// 
	internal class AbortPacket : RequestPacket
	{
		/// <summary>
		/// Request that interrupts a running Get or Put sequence.
		/// </summary>
		public AbortPacket()
			: base(ObexOpCode.Abort)
		{
		}

		public AbortPacket(ConnectionIdHeader conn_id)
			: base(ObexOpCode.Abort, conn_id)
		{
		}

		public AbortPacket(byte[] data, ref int offset)
			: base(data, ref offset)
		{ 
		}
	}
}
