/*
 * Decodes a pad-status record into an ECG status event. The reported pad state maps to pads-on,
 * erratic, off, marginal, on-liner or case-closed. Any other state becomes an internal psmDecision
 * event. The measured ohms are always kept, along with a ratio for most states. Range-switch
 * states also record which impedance range was entered, and SelectZRangeChangeEvent picks those
 * events out.
 */
using System;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class PsmDecisionEvent : ECGStatusEvent
	{
		Measurement mOhms;
		ZRangeType? mZRange = null;
		int? mRatio = null;

		public PsmDecisionEvent(RecordHeader cdr_header, DateTime epoch, byte[] ev_data)
		{
			HS1_PsmDecision psm = new HS1_PsmDecision(ev_data);
			cdr_header.SetMsecs(psm.Milliseconds);

			// The record's milliseconds go into the header before the type is chosen.
			switch (psm.EventName)
			{
				case HS1EventTypes.EVENT_PADS_ON_PATIENT_TOM_PADS_ON:
					SetEventType(MonitorEventType.padsOn);
					break;
				case HS1EventTypes.EVENT_PADS_ERRATIC_SOME:
					// Fall thru
				case HS1EventTypes.EVENT_PADS_ERRATIC_LOTS:
					SetEventType(MonitorEventType.padsErratic);
					break;
				case HS1EventTypes.EVENT_PADS_IN_AIR_TOM_PADS_OFF:
					SetEventType(MonitorEventType.padsOff);
					break;
				case HS1EventTypes.EVENT_PADS_SHORTED_TOM_PADS_LO:
					// Fall thru
				case HS1EventTypes.EVENT_PADS_ALMOST_ON_PATIENT_TOM_PADS_HI:
					SetEventType(MonitorEventType.padsMarginal);
					break;
				case HS1EventTypes.EVENT_PADS_ON_LINER:
					SetEventType(MonitorEventType.padsOnLiner);
					IsInternalEvent = true;		// This is an internal event
					break;
				case HS1EventTypes.EVENT_PADS_CASE_CLOSED:
					SetEventType(MonitorEventType.padsCaseClosed);
					IsInternalEvent = true;		// This is an internal event
					break;
				// Range-switch states are not listed above, so they land here as internal
				// psmDecision events; the second switch then sets their range.
				default:
					SetEventType(MonitorEventType.psmDecision);
					IsInternalEvent = true;
					break;
			}

			mOhms = new Measurement((int)psm.Ohms,
				MeasurementUnit.ohms, MeasurementType.ptImpedance);
			// The ratio is kept for every state except the switch to the high range.
			if (psm.EventName != HS1EventTypes.EVENT_SWITCH_TO_HIZ_RANGE)
				mRatio = psm.Ratio10;

			switch (psm.EventName)
			{
				case HS1EventTypes.EVENT_SWITCH_TO_HIZ_RANGE:
					mZRange = ZRangeType.Hi;
					break;
				case HS1EventTypes.EVENT_SWITCH_TO_MIDZ_RANGE:
					mZRange = ZRangeType.Mid;
					break;
				case HS1EventTypes.EVENT_SWITCH_TO_LOZ_RANGE:
					mZRange = ZRangeType.Low;
					break;
				default:
					break;
			}
		}

		public ZRangeType? ZRange
		{
			get { return mZRange; }
		}

		/// <summary>
		/// Matches only psmDecision events that carry a range. For example, a switch to the low
		/// range is typed psmDecision with range Low, so it is selected; a pads-on event is not.
		/// </summary>
		public static bool SelectZRangeChangeEvent(IMonitorEvent ev)
		{
			if (ev.TypeOfEvent == MonitorEventType.psmDecision)
			{
				PsmDecisionEvent e = ev as PsmDecisionEvent;
				return (e != null && e.mZRange.HasValue);
			}
			return false;
		}
	}
}
