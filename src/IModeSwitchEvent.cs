namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The device switched to another mode.
	/// </summary>
	public interface IModeSwitchEvent : IMonitorEvent
	{
		MonitorMode Mode { get; }
	}
}
