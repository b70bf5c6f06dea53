namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A vital sign reading recorded as an event.
	/// </summary>
	public interface IVitalEvent : IVital, IMonitorEvent
	{
	}
}
