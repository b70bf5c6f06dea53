/*
 * Respiratory-rate alarm limit change whose high and low limits go to the base under the
 * awRRAlarmSet type; the factory returns it typed as the base limits event.
 */
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class RespiratoryRateSetLimitsEvent : SetVitalLimitsEvent, IRespiratoryRateSetLimitsEvent
	{
		public RespiratoryRateSetLimitsEvent(Measurement hi_limit, Measurement low_limit) : 
					base(MonitorEventType.awRRAlarmSet, hi_limit, low_limit) { }
					
		internal static SetVitalLimitsEvent factory(Measurement hi, Measurement low) { return new RespiratoryRateSetLimitsEvent(hi, low); }
	}
}
