namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the SpO2 measurement.
	/// </summary>
	public interface ISpO2StatusEvent : IMonitorEvent
	{
	}
}
