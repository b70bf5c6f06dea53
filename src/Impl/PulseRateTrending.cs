/*
 * Pulse-rate trend sample made of an msec value and a pulse-rate measurement, which the factory
 * builds from a decimal value and unit.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PulseRateTrending : VitalTrending, IPulseRateTrending
	{
		public PulseRateTrending(int msec, PulseRateMeasurement v) : base(msec, v) {}

		public static PulseRateTrending factory(int msec, decimal v, MeasurementUnit u) { return new PulseRateTrending(msec, new PulseRateMeasurement(v, u) ); }
	}
}
