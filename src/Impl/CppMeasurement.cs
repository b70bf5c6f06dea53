/*
 * Measurement preset to the cpp type, so callers give only value and unit.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class CppMeasurement : Measurement
    {
        public CppMeasurement(decimal v, MeasurementUnit u) : base(v, u, MeasurementType.cpp) { }
    }
}
