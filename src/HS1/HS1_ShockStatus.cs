using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// The HS1_ShockStatus decodes event named EVENT_USE_SHOCK_STATUS in HS1.
	/// </summary>
	internal class HS1_ShockStatus : HS1_BaseStruct
	{
		/// <summary>
		/// Constructs and decodes an instance of HS1_ShockStatus
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		public HS1_ShockStatus(byte[] ev_data)
		{
			// Layout: name (2), error code (2), impedance (2), milliseconds (4), which makes 10
			// bytes, all big-endian.
			CheckDataLength(10, ev_data);
			EventName = HS1_BaseStruct.DecodeEventName(ev_data);
			int offset = 2;
			ErrorCode = BigEndian.ToUInt16(ev_data, ref offset);
			Impedance = BigEndian.ToUInt16(ev_data, ref offset);
			Milliseconds = BigEndian.ToInt32(ev_data, ref offset);
		}

		/// <summary>
		/// This is the EventName of the event.
		/// </summary>
		public readonly HS1EventTypes EventName;

		/// <summary>
		/// The milliseconds of the event
		/// </summary>
		public readonly int Milliseconds;	

		/// <summary>
		/// This is the impedance used to calculate this therapy.
		/// </summary>
		public readonly ushort Impedance;	

		/// <summary>
		/// Summary code for the shock (enum in grec_ecgp_event.h).
		/// </summary>
		public readonly ushort ErrorCode;		
	}
}
