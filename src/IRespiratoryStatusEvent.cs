namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the respiration measurement.
	/// </summary>
	public interface IRespiratoryStatusEvent : IMonitorEvent
	{
	}
}
