/*
 * Monitor event carrying one cpp value. Both factories wrap the number and unit in a
 * CppMeasurement and then a Cpp.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class CppEvent : VitalEvent, ICppEvent
    {
        internal CppEvent(decimal v, MeasurementUnit u) : base(new Cpp(v, u)) { }
        internal CppEvent(CppMeasurement m) : base(new Cpp(m)) { }
        #region IPatientEvent Members

        internal static IMonitorEvent factory(int v, MeasurementUnit u)
        {
            // The int overload widens to decimal, so 80 becomes 80m with no loss.
            return new CppEvent(new CppMeasurement((decimal)v, u));
        }
        internal static IMonitorEvent factory(decimal v, MeasurementUnit u)
        {
            return new CppEvent(new CppMeasurement(v, u));
        }

        #endregion
    }
}
