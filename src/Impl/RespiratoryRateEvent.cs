/*
 * Respiratory-rate vital event; the int constructor and both factories convert values to decimal
 * and wrap them in a respRate measurement before passing them to the base event.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class RespiratoryRateEvent : VitalEvent, IRespiratoryRateEvent
	{
		internal RespiratoryRateEvent(int v, MeasurementUnit u) : base(new RespiratoryRate((decimal)v, u) ) {}
		internal RespiratoryRateEvent(RespiratoryRateMeasurement m) : base( new RespiratoryRate(m) ) {}
		
		internal static IMonitorEvent factory(int v, MeasurementUnit u) { return new RespiratoryRateEvent( new RespiratoryRateMeasurement((decimal)v, u) ); }
		internal static IMonitorEvent factory(decimal v, MeasurementUnit u) { return new RespiratoryRateEvent( new RespiratoryRateMeasurement(v, u) ); }
	}
}
