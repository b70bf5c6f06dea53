/*
 * Measurement fixed to the respRate type, so callers supply only the decimal value and unit.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class RespiratoryRateMeasurement : Measurement
	{
		public RespiratoryRateMeasurement(decimal v, MeasurementUnit u) : base(v, u, MeasurementType.respRate) {}
	}
}
