using System;
using System.Net.Sockets;

namespace System.Net.Sockets
{
	/// <summary>
	/// Specifies the character set supported by the device that an application is connecting to. This enumeration is used by the IrDADeviceInfo class.
	/// </summary>
	public enum IrDACharacterSet: int
	{
		/// <summary>
		/// Values are listed by name, not number; Unicode is 255 and the ISO 8859 sets run 1 to 8.
		/// </summary>
		ASCII = 0,
		ISO8859Arabic = 6,
		ISO8859Cyrillic = 5,
		ISO8859Greek = 7,
		ISO8859Hebrew = 8,
		ISO8859Latin1 = 1,
		ISO8859Latin2 = 2,
		ISO8859Latin3 = 3,
		ISO8859Latin4 = 4,
		Unicode = 255,
	}
	/// <summary>
	/// Specifies the type of service that a device supports. This enumeration is used by the IrDADeviceInfo Class class.
	/// </summary>
	[Flags]
	[Serializable]
	public enum IrDAHints: int
	{
		/// <summary>
		/// Bit flags, so a device may report several services at once; test with a bitwise AND, not
		/// equality.
		/// </summary>
		None        = 0x00,
		PnP			= 0x01,
		PdaAndPalmtop	= 0x02,
		Computer	= 0x04,
		Printer		= 0x08,
		Modem		= 0x10,
		Fax			= 0x20,
		LanAccess	= 0x40,
		Telephony	= 0x100,
		FileServer	= 0x200,
		IrCOMM   	= 0x400,
		/// <summary>
		/// 0x2000 sits above the gap after IrCOMM; check this bit to find devices that accept OBEX
		/// transfers.
		/// </summary>
		OBEX		= 0x2000		// OBEX supported
	}
}
