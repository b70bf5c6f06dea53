/*
 * SpO2 vital event; the int constructor and the factories accept int or decimal values and always
 * build an spo2 measurement before the base event.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class SpO2Event : VitalEvent, ISpO2Event
	{
		internal SpO2Event(int v, MeasurementUnit u) : base( new SpO2((decimal)v, u) ) {}
		internal SpO2Event(SpO2Measurement m) : base( new SpO2(m) ) {}
		
		internal static IMonitorEvent factory(int val, MeasurementUnit u) { return new SpO2Event( new SpO2Measurement((decimal)val, u) ); }
		internal static IMonitorEvent factory(decimal val, MeasurementUnit u) { return new SpO2Event( new SpO2Measurement(val, u) ); }
	}
}
