/*
 * SpO2 alarm limit change that carries high and low limits under spO2AlarmSet; the factory returns
 * it typed as the base limits event.
 */
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class SpO2SetLimitsEvent : SetVitalLimitsEvent, ISpO2SetLimitsEvent
	{
		public SpO2SetLimitsEvent(Measurement hi_limit, Measurement low_limit) : 
					base(MonitorEventType.spO2AlarmSet, hi_limit, low_limit) { }
					
		internal static SetVitalLimitsEvent factory(Measurement hi, Measurement low) { return new SpO2SetLimitsEvent(hi, low); }
	}
}
