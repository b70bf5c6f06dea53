/*
 * Measurement whose type is fixed to pulseRate, so callers supply only the value and unit.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PulseRateMeasurement : Measurement
	{
		public PulseRateMeasurement(decimal v, MeasurementUnit u) : base(v, u, MeasurementType.pulseRate) {}
	}
}
