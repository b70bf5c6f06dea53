using System;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// The HS1_PsmDecision decodes the event named EVENT_PSM_DECISION in HS1.
	/// </summary>
	internal class HS1_PsmDecision : HS1_BaseStruct
	{
		/// <summary>
		/// Enumerates the values of failure reason.
		/// </summary>
		[Flags]
		public enum Reason
		{
			/// <summary>
			/// Data is too noise, Z_pre and Z_post converters are overloaded.
			/// </summary>
			PSM_ADC_OVERLOAD		= 0x00000001,
			/// <summary>
			/// Real Z levels are too big for the scaler.
			/// </summary>
			PSM_ZREAL_SCALER_OVERLOAD = 0x00000002,
			/// <summary>
			/// Signal from PAS ADC is overloaded.
			/// </summary>
			PAS_ADC_OVERLOAD		= 0x00000004,
			/// <summary>
			/// A gap in the incoming data, at least one bad conversion, but maybe not enough bad conversions to fail the pad.
			/// </summary>
			DATA_BREAK				= 0x00000008, 
			/// <summary>
			/// Pad Resistance readings (Z), they changed too quickly. These changes are outside the expected range(hand+pad).
			/// In addition, realtime Z readings are out of range during charge.
			/// </summary>
			RANGE_CHANGE			= 0x00000010
		}

		/// <summary>
		/// Constructs and decodes an instance of PsmDecision
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		public HS1_PsmDecision(byte[] ev_data)
		{
			// Layout: name (2), milliseconds (4), ohms (2), ratio/reason word (2), which makes 10
			// bytes. Milliseconds comes before ohms here, unlike the shock status record.
			CheckDataLength(10, ev_data);
			this.EventName = HS1_BaseStruct.DecodeEventName(ev_data);
			int offset = 2;
			this.Milliseconds = BigEndian.ToInt32(ev_data, ref offset);
			this.Ohms = BigEndian.ToInt16(ev_data, ref offset);
			// The same final word is stored both as the ratio value and as the reason flags. Which
			// one is meaningful depends on the event name.
			ushort t = BigEndian.ToUInt16(ev_data, ref offset);
			this.Ratio10 = t;
			// Reason is a [Flags] enum, so several bits can be set at once. For example, 0x0009 is
			// PSM_ADC_OVERLOAD together with DATA_BREAK.
			this.HizReason = (Reason)t;
		}

		/// <summary>
		/// The Event Name
		/// </summary>
		public readonly HS1EventTypes EventName;

		/// <summary>
		/// The higher 16 bits of the reason
		/// </summary>
		public readonly short Ohms;

		/// <summary>
		/// The milliseconds of the event
		/// </summary>
		public readonly int Milliseconds;	
	
		/// <summary>
		/// Ratiometric value * 10 to be used in IDR format (logs)
		/// </summary>
		public readonly int Ratio10;			// *10 ohms

		/// <summary>
		/// The cause of pad falied.
		/// </summary>
		public readonly Reason HizReason;
	}
}
