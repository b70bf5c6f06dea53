/*
 * SpO2 alarm event holding value, limit and direction; its factory rebuilds the value as SpO2 from
 * decimal and unit, then adds the extra measurements and BP3 readings.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class SpO2AlarmEvent : VitalAlarmEvent, ISpO2AlarmEvent
	{
		internal SpO2AlarmEvent(SpO2 val, IMeasurement limit, bool exceeded_above) :
			base(val, limit, exceeded_above) { }

		public static IMonitorEvent factory(IMeasurement val, IMeasurement limit, bool above_limit, 
			MeasurementCollection vs, BP3Collection bp3s)
		{
			SpO2 s = new SpO2(val.DecimalValue, val.Unit);
			SpO2AlarmEvent a = new SpO2AlarmEvent(s, limit, above_limit);
			
			a.Add(vs);
			a.Add(bp3s);
			return a;
		}
	}
}
