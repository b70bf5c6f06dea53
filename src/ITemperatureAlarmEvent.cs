namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A temperature alarm.
	/// </summary>
	public interface ITemperatureAlarmEvent : IVitalAlarmEvent
	{
		/// <summary>
		/// The measurement site of the alarmed temperature.
		/// </summary>
		TemperatureSource Source { get; }
	}
}
