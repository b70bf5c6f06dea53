/*
 * Cpp trend sample. The factory wraps a raw value and unit as a CppMeasurement at the given
 * millisecond offset.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class CppTrending : VitalTrending, ICppTrending
    {
        public CppTrending(int msec, CppMeasurement v) : base(msec, v) { }

        #region ICppTrending Members

        public static CppTrending factory(int msec, decimal v, MeasurementUnit u)
        {
            return new CppTrending(msec, new CppMeasurement(v, u));
        }

        #endregion
    }
}
