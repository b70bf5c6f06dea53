/*
 * SpO2 vital whose constructors always end with an spo2-typed measurement.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class SpO2 : Vital, ISpO2
	{
		internal SpO2(decimal v, MeasurementUnit u) : this(new SpO2Measurement(v, u)) { }
		internal SpO2(SpO2Measurement m) : base(m) {}
	}
}
