namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A pacer event.
	/// </summary>
	public interface IPacerEvent : IMonitorEvent
	{
	}
}
