namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A blood pressure reading recorded as an event.
	/// </summary>
	public interface IBP3Event : IBP3, IMonitorEvent
	{
	}
}
