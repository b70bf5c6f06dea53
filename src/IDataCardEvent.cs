namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A data card event.
	/// </summary>
	public interface IDataCardEvent : IMonitorEvent
	{
	}
}
