/*
 * Alarm for a cpp value crossing a limit. The factory rebuilds the incoming value as a Cpp, then
 * attaches related measurements and BP3 readings.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class CppAlarmEvent : VitalAlarmEvent, ICppAlarmEvent
    {
        internal CppAlarmEvent(Cpp val, IMeasurement limit, bool exceeded_above)
            : base(val, limit, exceeded_above) { }

        #region ICppAlarmEvent Members

        public static IMonitorEvent factory(IMeasurement val, IMeasurement limit, bool above_limit, MeasurementCollection vs, BP3Collection bp3s)
        {
            // Only the value and unit are kept, so the result is typed cpp whatever type val
            // carried.
            Cpp v = new Cpp(val.DecimalValue, val.Unit);
            CppAlarmEvent vae = new CppAlarmEvent(v, limit, above_limit);
            vae.Add(vs);
            vae.Add(bp3s);
            return vae;
        }

        #endregion
    }
}
