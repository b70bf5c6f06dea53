namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The device was switched on, off or restarted.
	/// </summary>
	public interface IPowerCycleEvent : IMonitorEvent
	{
	}
}
