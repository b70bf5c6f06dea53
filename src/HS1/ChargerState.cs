namespace Zentevik.LanmeBex.DataSDK.HS1
{
	using Impl;
	using Common;

	/// <summary>
	/// The HS1_ChargerState decodes event named EVENT_CHARGER_STATE in HS1.
	/// </summary>
	internal class HS1_ChargerState : HS1_BaseStruct
	{
		/// <summary>
		/// Constructs and decodes an instance of HS1_ChargerState
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		public HS1_ChargerState(byte[] ev_data)
		{
			// Layout: two-byte state then four-byte milliseconds, with no event name prefix, so
			// decoding starts at offset 0.
			CheckDataLength(6, ev_data);
			int offset = 0;
			State = (ChargerState)BigEndian.ToInt16(ev_data, ref offset);
			Milliseconds = BigEndian.ToInt32(ev_data, ref offset);
			// Every state stays internal except CHRG_ARMED, which is the only charger state shown
			// to the user as an event.
			IsInternal = true;
			switch(State)
			{
				case ChargerState.CHRG_READYTOCHARGE:
					// Ready-to-charge, startup, therapy, error and paused have no specific monitor
					// type, so they are reported as proprietary.
					TypeOfEvent = MonitorEventType.proprietary;
					break;
				case ChargerState.CHRG_CHARGERSTARTUP:
					TypeOfEvent = MonitorEventType.proprietary;
					break;
				case ChargerState.CHRG_PRECHARGING:
					TypeOfEvent = MonitorEventType.startPreCharge;
					break;
				case ChargerState.CHRG_PRECHARGED:
					TypeOfEvent = MonitorEventType.endPreCharge;
					break;
				case ChargerState.CHRG_CHARGING:
					TypeOfEvent = MonitorEventType.startFullCharge;
					break;
				case ChargerState.CHRG_FULLYCHARGED:
					TypeOfEvent = MonitorEventType.endFullCharge;
					break;                                              
				case ChargerState.CHRG_ARMED:
					TypeOfEvent = MonitorEventType.armed;
					IsInternal = false;
					break;
				case ChargerState.CHRG_THERAPY:
					TypeOfEvent = MonitorEventType.proprietary;
					break;
				case ChargerState.CHRG_DISCHARGING:
					TypeOfEvent = MonitorEventType.discharging;
					break;                                            
				case ChargerState.CHRG_ERROR:
					TypeOfEvent = MonitorEventType.proprietary;
					break;
				case ChargerState.CHRG_PAUSED:
					TypeOfEvent = MonitorEventType.proprietary;
					break;
				// Any value missing from the enum, including CHRG_UNKNOWN (99), maps to unknown.
				default:
					TypeOfEvent = MonitorEventType.unknown;
					break;
			}
		}

		/// <summary>
		/// This is the state of the charger.
		/// </summary>
		public readonly ChargerState State;

		/// <summary>
		/// This is the type of eGC monitor event associated with this structure
		/// </summary>
		public readonly MonitorEventType TypeOfEvent;

		/// <summary>
		/// This variable indicates if the event is a internal event. If this variable is true, the eGC
		/// decoder will generate CDRIncidentEvent always and event resolver will not resolve this event.
		/// This event will be always added to current incident as well.
		/// Defect [logger #357096]
		/// </summary>
		public readonly bool IsInternal;

		/// <summary>
		/// The milliseconds of the event
		/// </summary>
		public readonly int Milliseconds;	
	
		/// <summary>
		/// State of the internal charger
		/// </summary>
		public enum ChargerState : short
		{
			/// <summary>
			/// Ready to charge
			/// </summary>
			CHRG_READYTOCHARGE = 0,  
			/// <summary>
			/// Charger startup
			/// </summary>
			CHRG_CHARGERSTARTUP, 
			/// <summary>
			/// Prechargring
			/// </summary>
			CHRG_PRECHARGING,
			/// <summary>
			/// Precharged
			/// </summary>
			CHRG_PRECHARGED,
			/// <summary>
			/// Charging
			/// </summary>
			CHRG_CHARGING,
			/// <summary>
			/// Fully charged
			/// </summary>
			CHRG_FULLYCHARGED,
			/// <summary>
			/// Armedin
			/// </summary>
			CHRG_ARMED,
			/// <summary>
			/// Therapy in progress(B4 shock initiated)
			/// </summary>
			CHRG_THERAPY,
			/// <summary>
			/// Discharging
			/// </summary>
			CHRG_DISCHARGING,
			/// <summary>
			/// Error
			/// </summary>
			CHRG_ERROR,
			/// <summary>
			/// Paused (due to an command from the main processor (HLD or GECKO), new event introduced in R3.7.1 
			/// due to background recharge implementation.
			/// </summary>
			CHRG_PAUSED,
			/// <summary>
			/// Unknown state
			/// </summary>
			CHRG_UNKNOWN = 99
		}

	}
}
