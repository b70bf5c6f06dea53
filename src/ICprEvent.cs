namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A CPR event.
	/// </summary>
	public interface ICprEvent : IMonitorEvent
	{
	}
}
