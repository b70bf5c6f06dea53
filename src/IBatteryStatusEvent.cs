namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the battery.
	/// </summary>
	public interface IBatteryStatusEvent : IMonitorEvent
	{
	}
}
