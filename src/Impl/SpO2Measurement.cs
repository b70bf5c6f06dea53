/*
 * Measurement pinned to the spo2 type, so only the decimal value and unit vary.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class SpO2Measurement : Measurement
	{
		public SpO2Measurement(decimal v, MeasurementUnit u) : base(v, u, MeasurementType.spo2) {} 
	}
}
