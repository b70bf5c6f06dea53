namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A pads cartridge was installed.
	/// </summary>
	public interface ICartridgeInstallEvent : IMonitorEvent
	{
		bool IsPediatric { get; }
	}
}
