namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the device.
	/// </summary>
	public interface IStatusEvent : IMonitorEvent
	{
	}
}
