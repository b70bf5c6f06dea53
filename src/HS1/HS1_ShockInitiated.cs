using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// The HS1_ShockInitiated decodes the event named EVENT_SHOCK_INITIATED in HS1.
	/// </summary>
	internal class HS1_ShockInitiated : HS1_BaseStruct
	{
		/// <summary>
		/// Constructs and decodes an instance of HS1_ShockInitiated
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		public HS1_ShockInitiated(byte[] ev_data)
		{
			// Layout: two-byte voltage, then four-byte milliseconds.
			CheckDataLength(6, ev_data);
			int offset = 0;
			Voltage = BigEndian.ToUInt16(ev_data, ref offset);
			Milliseconds = BigEndian.ToInt32(ev_data, ref offset);
		}

		/// <summary>
		/// This is the voltage of the battery in the eGC.
		/// </summary>
		public readonly ushort Voltage;

		/// <summary>
		/// The milliseconds of the event
		/// </summary>
		public readonly int Milliseconds;	
	}
}
