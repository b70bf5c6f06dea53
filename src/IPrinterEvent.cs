namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the printer.
	/// </summary>
	public interface IPrinterEvent : IMonitorEvent
	{
	}
}
