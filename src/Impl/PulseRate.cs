/*
 * Pulse-rate vital; every constructor funnels into a pulse-rate-typed measurement, converting int
 * values to decimal.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PulseRate : Vital, IPulseRate
	{
		internal PulseRate(int v, MeasurementUnit u) : this( new PulseRateMeasurement((decimal)v, u) ) {}
		internal PulseRate(decimal v, MeasurementUnit u) : this ( new PulseRateMeasurement(v, u) ) {}
		internal PulseRate(PulseRateMeasurement m) : base(m) {}
	}
}
