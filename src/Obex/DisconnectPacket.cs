/*
 * Disconnect request packet, built with or without a connection-id header, or read back from a
 * buffer starting at the given offset.
 */
namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Disconnect obex request packet
	/// </summary>
	internal class DisconnectPacket : RequestPacket
	{
		public DisconnectPacket()
			: base (ObexOpCode.Disconnect)
		{
		}

		public DisconnectPacket(ConnectionIdHeader conn_id)
			: base(ObexOpCode.Disconnect, conn_id)
		{
		}

		internal DisconnectPacket(byte[] data, ref int offset)
			: base(data, ref offset)
		{
		}
	}
}
