namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A pads cartridge event.
	/// </summary>
	public interface ICartridgeEvent : IMonitorEvent
	{
	}
}
