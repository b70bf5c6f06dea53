/*
 * Vital whose measurement is always typed cpp through CppMeasurement.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class Cpp : Vital, ICpp
    {
        internal Cpp(decimal v, MeasurementUnit u) : this(new CppMeasurement(v, u)) { }
        internal Cpp(CppMeasurement m) : base(m) { }
    }
}
