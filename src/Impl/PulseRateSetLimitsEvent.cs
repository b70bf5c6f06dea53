/*
 * Records new high and low pulse-rate alarm limits under the pulseAlarmSet type; its factory
 * returns the event typed as the base limits event.
 */
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PulseRateSetLimitsEvent : SetVitalLimitsEvent, IPulseRateSetLimitsEvent
	{
		public PulseRateSetLimitsEvent(Measurement hi_limit, Measurement low_limit) : 
					base(MonitorEventType.pulseAlarmSet, hi_limit, low_limit) { }
					
		internal static SetVitalLimitsEvent factory(Measurement hi, Measurement low) { return new PulseRateSetLimitsEvent(hi, low); }
	}
}
