/*
 * SpO2 trend point made of an msec value and an spo2 measurement, which the factory builds from a
 * value and unit.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class SpO2Trending : VitalTrending, ISpO2Trending
	{
		public SpO2Trending(int msec, SpO2Measurement v) : base(msec, v) {}

		public static SpO2Trending factory(int msec, decimal v, MeasurementUnit u) { return new SpO2Trending(msec, new SpO2Measurement(v, u) ); }
	}
}
