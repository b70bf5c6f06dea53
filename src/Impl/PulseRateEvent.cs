/*
 * Pulse-rate vital event; the static factories accept int or decimal values and wrap them in a
 * pulse-rate measurement before building the event.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PulseRateEvent : VitalEvent, IPulseRateEvent
	{
		internal PulseRateEvent(decimal v, MeasurementUnit u) : base( new PulseRate(v, u) ) {}
		internal PulseRateEvent(PulseRateMeasurement m) : base( new PulseRate(m) ) {}
		
		internal static IMonitorEvent factory(int v, MeasurementUnit u) { return new PulseRateEvent( new PulseRateMeasurement((decimal)v, u) ); }
		internal static IMonitorEvent factory(decimal v, MeasurementUnit u) { return new PulseRateEvent( new PulseRateMeasurement(v, u) ); }
	}
}
