using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// The HS1_CartridgeDecision decodes the event named EVENT_CART_DECISION in HS1.
	/// </summary>
	/// Cater for tri-cartridge in HS1
	internal class HS1_CartridgeDecision : HS1_BaseStruct
	{
		/// <summary>
		/// Constructs and decodes an instance of HS1_CartridgeDecision
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		public HS1_CartridgeDecision(byte[] ev_data)
		{
			// Layout: two-byte event name, then a two-byte cartridge code.
			CheckDataLength(4, ev_data);
			
			EventName	= HS1_BaseStruct.DecodeEventName(ev_data);
			int offset	= 2;
            ushort t	= BigEndian.ToUInt16(ev_data, ref offset);
			Cartridge	= (CartridgeType) t;
			// A cartridge code of 0 means the lid is open, judged from the raw value and not from
			// an enum name.
			IsLidOpen = t == 0;

			switch(Cartridge)
			{
				case CartridgeType.CARTRIDGE_ADULT:
				case CartridgeType.CARTRIDGE_TRAINER_ADULT:
				case CartridgeType.CARTRIDGE_PARTIAL_ADULT:
					IsValidCartridge = true;
					IsPediatric = false;
					break;
				case CartridgeType.CARTRIDGE_PED:
				case CartridgeType.CARTRIDGE_TRAINER_PED:
				case CartridgeType.CARTRIDGE_PARTIAL_PED:
				case CartridgeType.CARTRIDGE_PEDS_KEY:
				case CartridgeType.CARTRIDGE_TRAIN_AND_PED:
					IsValidCartridge = true;
					IsPediatric = true;
					break;
				// Any other code, including 0 for an open lid, counts as not a valid cartridge and
				// not pediatric.
				default:
					IsValidCartridge = false;
					IsPediatric = false;
					break;
			}
		}
	

		/// <summary>
		/// This is the EventName of the event.
		/// </summary>
		public readonly HS1EventTypes EventName;

		/// <summary>
		/// Cartridge type, loaded now
		/// </summary>
		public readonly CartridgeType Cartridge;

		/// <summary>
		/// Is now lid open
		/// </summary>
		public readonly bool IsLidOpen;

		/// <summary>
		/// Is the cartridge (if any), valid
		/// </summary>
		public readonly bool IsValidCartridge;

		/// <summary>
		///  Is this HS1 loaded with a pediatric cartridge currently.
		/// </summary>
		public readonly bool IsPediatric;
	}
}
