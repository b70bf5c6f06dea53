namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the temperature measurement.
	/// </summary>
	public interface ITemperatureStatusEvent : IMonitorEvent
	{
	}
}
