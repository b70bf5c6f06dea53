/*
 * Respiratory-rate vital whose constructors always pass a respRate-typed measurement to the base.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class RespiratoryRate : Vital, IRespiratoryRate
	{
		internal RespiratoryRate(decimal v, MeasurementUnit u) : this( new RespiratoryRateMeasurement(v, u) ) { }
		internal RespiratoryRate(RespiratoryRateMeasurement m) : base(m) {}
	}
}
