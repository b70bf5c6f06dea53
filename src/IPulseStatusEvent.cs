namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the pulse measurement.
	/// </summary>
	public interface IPulseStatusEvent : IMonitorEvent
	{
	}
}
