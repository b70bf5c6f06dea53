/*
 * Payload decoders for power-on and charger disarm records, each reading fields at fixed
 * big-endian offsets.
 */
namespace Zentevik.LanmeBex.DataSDK.HS1
{
	using System;
	using Zentevik.LanmeBex.DataSDK.Common;


	internal class HS1_PowerOn: HS1_BaseStruct
	{
		public readonly HS1EventTypes EventName;
		public readonly Byte LastFault;

		/// <summary>
		/// Needs exactly 3 bytes: a 2-byte event code, then the fault byte.
		/// </summary>
		public HS1_PowerOn (Byte[] ev_data)
		{
			CheckDataLength (3, ev_data);
			EventName = DecodeEventName (ev_data);
			LastFault = ev_data[2];
		}
	}

	internal class HS1_ChargerDisarmType
	{
		public readonly int? DisarmTime = null;

		/// <summary>
		/// Accepts 2 bytes, leaving the time null, or 4 bytes read as a big-endian int; any other
		/// length throws.
		/// </summary>
		public HS1_ChargerDisarmType (byte [] ev_data)
		{
			if (ev_data.Length == 2)
			{
				// Missing elapsed time of disarm is OK.
				DisarmTime = null;
			}
			else if (ev_data.Length == 4)
			{
				DisarmTime = BigEndian.ToInt32 (ev_data);
			}
			else
			{
				throw new ArgumentException ("ChargerDisarmTime data length not 2 or 4");
			}
		}
	}
}
