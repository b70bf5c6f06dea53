namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A device-specific event.
	/// </summary>
	public interface IProprietaryEvent : IMonitorEvent
	{
	}
}
