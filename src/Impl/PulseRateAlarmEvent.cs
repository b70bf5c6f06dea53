/*
 * Alarm event that pairs a pulse-rate value with the limit that was crossed and the direction of
 * the crossing.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PulseRateAlarmEvent : VitalAlarmEvent, IPulseRateAlarmEvent
	{
		public PulseRateAlarmEvent(PulseRate val, IMeasurement limit, bool exceeded_above) :
			base(val, limit, exceeded_above) { }

		/// <summary>
		/// Rebuilds the value as a PulseRate from its decimal value and unit, then attaches the
		/// accompanying measurements and BP3 readings.
		/// </summary>
		public static IMonitorEvent factory(IMeasurement val, IMeasurement limit, bool above_limit, 
			MeasurementCollection vs, BP3Collection bp3s)
		{
			PulseRate p = new PulseRate(val.DecimalValue, val.Unit);
			PulseRateAlarmEvent a = new PulseRateAlarmEvent(p, limit, above_limit);
			
			a.Add(vs);
			a.Add(bp3s);
			return a;
		}
	}
}
