/*
 * OBEX request opcodes; Put_F and Get_F are Put and Get with bit 0x80 set.
 */
namespace Zentevik.LanmeBex.DataSDK.Obex {
	internal enum ObexOpCode : byte {
		Connect = 0x80,
		Disconnect = 0x81,
		Put = 0x02,
		Put_F = 0x82,
		Get = 0x03,
		Get_F = 0x83,
		SetPath = 0x85,
		Abort = 0xff,
	}
}
