namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A temperature reading recorded as an event.
	/// </summary>
	public interface ITemperatureEvent : IVitalEvent, ITemperature
	{
	}
}
