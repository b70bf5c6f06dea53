/*
 * Respiratory-rate trend point built from an msec value and a respRate measurement; the factory
 * assembles that measurement from a decimal value and unit.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class RespiratoryRateTrending : VitalTrending, IRespiratoryRateTrending
	{
		public RespiratoryRateTrending(int msec, RespiratoryRateMeasurement v) : base(msec, v) {}

		public static RespiratoryRateTrending factory(int msec, decimal v, MeasurementUnit u) { return new RespiratoryRateTrending(msec, new RespiratoryRateMeasurement(v, u) ); }
	}
}
