using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// 	This structure is only used if events include EVENT_BUTTON_PRESS and / or EVENT_BUTTON_RELEASE.
	/// </summary>
	internal class HS1_ButtonDecision : HS1_BaseStruct
	{
		/// <summary>
		/// The names of the buttons on HS1 device
		/// </summary>
		public enum HS1ButtonName : short
		{
			/// <summary>
			/// Button named Shock
			/// </summary>
			BUTTON_SHOCK = 0,
			/// <summary>
			/// Button named Blue
			/// </summary>
			BUTTON_BLUE = 1,
			/// <summary>
			/// Button named On/Off
			/// </summary>
			BUTTON_ON = 2,
			/// <summary>
			/// A buttion name identifies a button other three valid buttons.
			/// </summary>
			BUTTON_INVALID = 3
		}

		/// <summary>
		/// Constructs and decodes an instance of HS1_ButtonDecision
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		public HS1_ButtonDecision(byte[] ev_data)
		{
			// Layout: two-byte event name, then a two-byte button code.
			CheckDataLength(4, ev_data);
			EventName = HS1_BaseStruct.DecodeEventName(ev_data);
			// Skip the event name, which DecodeEventName reads from the first two bytes.
			int offset = 2;
			// A code outside 0..3 is still cast without any check, and falls through to the error
			// mapping below.
			ButtonName = (HS1ButtonName)BigEndian.ToInt16(ev_data, ref offset);

			// Only a press of the On/Off or Blue button is reported as a visible event.
			this.IsInternal = (EventName != HS1EventTypes.EVENT_BUTTON_PRESS) ||
								((ButtonName != HS1ButtonName.BUTTON_ON) && (ButtonName != HS1ButtonName.BUTTON_BLUE));
			
			// Only the timed press events and the four release events map to a button event type.
			// Other events, including EVENT_BUTTON_PRESS_DEFAULT_DOWN_TIME, become
			// MonitorEventType.error.
			switch (EventName)
			{
				case HS1EventTypes.EVENT_BUTTON_PRESS:
				case HS1EventTypes.EVENT_BUTTON_PRESS_1_SEC:
				case HS1EventTypes.EVENT_BUTTON_PRESS_2_SEC:
				case HS1EventTypes.EVENT_BUTTON_PRESS_4_SEC:
					switch (ButtonName)
					{
						case HS1ButtonName.BUTTON_SHOCK:
							TypeOfMonitorEvent = MonitorEventType.buttonPressShock;
							break;
						case HS1ButtonName.BUTTON_BLUE:
							TypeOfMonitorEvent = MonitorEventType.buttonPressInfo;
							break;
						case HS1ButtonName.BUTTON_ON:
							TypeOfMonitorEvent = MonitorEventType.buttonPressOnOff;
							break;
						default:
							TypeOfMonitorEvent = MonitorEventType.error;
							break;
					}
					break;
				case HS1EventTypes.EVENT_BUTTON_RELEASE_LESS_THAN_1_SEC:
				case HS1EventTypes.EVENT_BUTTON_RELEASE_LESS_THAN_2_SEC:
				case HS1EventTypes.EVENT_BUTTON_RELEASE_LESS_THAN_4_SEC:
				case HS1EventTypes.EVENT_BUTTON_RELEASE_MORE_THAN_4_SEC:
					switch (ButtonName)
					{
						case HS1ButtonName.BUTTON_SHOCK:
							TypeOfMonitorEvent = MonitorEventType.buttonReleaseShock;
							break;
						case HS1ButtonName.BUTTON_BLUE:
							TypeOfMonitorEvent = MonitorEventType.buttonReleaseInfo;
							break;
						case HS1ButtonName.BUTTON_ON:
							TypeOfMonitorEvent = MonitorEventType.buttonReleaseOnOff;
							break;
						default:
							TypeOfMonitorEvent = MonitorEventType.error;
							break;
					}
					break;
				default:
					TypeOfMonitorEvent = MonitorEventType.error;
					break;
			}

			// Duration is a whole-second bucket: a press held past 2 s, or a release after 2 to 4
			// s, gives 2. Both a plain press and a short release give 0.
			switch (EventName)
			{
				case HS1EventTypes.EVENT_BUTTON_PRESS:
				case HS1EventTypes.EVENT_BUTTON_PRESS_DEFAULT_DOWN_TIME:
				case HS1EventTypes.EVENT_BUTTON_RELEASE_LESS_THAN_1_SEC:
					Duration = 0;
					break;
				case HS1EventTypes.EVENT_BUTTON_PRESS_1_SEC:
				case HS1EventTypes.EVENT_BUTTON_RELEASE_LESS_THAN_2_SEC:
					Duration = 1;
					break;
				case HS1EventTypes.EVENT_BUTTON_PRESS_2_SEC:
				case HS1EventTypes.EVENT_BUTTON_RELEASE_LESS_THAN_4_SEC:
					Duration = 2;
					break;
				case HS1EventTypes.EVENT_BUTTON_PRESS_4_SEC:
				case HS1EventTypes.EVENT_BUTTON_RELEASE_MORE_THAN_4_SEC:
					Duration = 4;
					break;
				default:
					Duration = 0;
					break;
			}
		}

		/// <summary>
		/// The event name of the event.
		/// </summary>
		public readonly HS1EventTypes EventName;

		/// <summary>
		/// This represents which button is pressed or released.
		/// </summary>
		public readonly HS1ButtonName ButtonName;

		/// <summary>
		/// This is the type of the event.
		/// </summary>
		public readonly MonitorEventType TypeOfMonitorEvent;

		/// <summary>
		/// This variable indicates the duration of the event.
		/// </summary>
		public readonly int Duration;

		/// <summary>
		/// This variable indicates if the event is a internal event. If this variable is true, the eGC
		/// decoder will generate CDRIncidentEvent always and event resolver will not resolve this event.
		/// This event will be always added to current incident as well.
		/// </summary>
		public readonly bool IsInternal;
	}
}
