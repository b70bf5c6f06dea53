/*
 * Alarm event for respiratory rate that holds the value, the limit crossed, and whether the value
 * exceeded it from above.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class RespiratoryRateAlarmEvent : VitalAlarmEvent, IRespiratoryRateAlarmEvent
	{
		internal RespiratoryRateAlarmEvent(RespiratoryRate val, IMeasurement limit, bool exceeded_above) :
			base(val, limit, exceeded_above) { }

		/// <summary>
		/// Copies the value's decimal and unit into a RespiratoryRate, then adds the surrounding
		/// measurements and BP3 readings.
		/// </summary>
		public static IMonitorEvent factory(IMeasurement val, IMeasurement limit, bool above_limit, 
			MeasurementCollection vs, BP3Collection bp3s)
		{
			RespiratoryRate r = new RespiratoryRate(val.DecimalValue, val.Unit);
			RespiratoryRateAlarmEvent a = new RespiratoryRateAlarmEvent(r, limit, above_limit);
			
			a.Add(vs);
			a.Add(bp3s);
			return a;
		}
	}
}
