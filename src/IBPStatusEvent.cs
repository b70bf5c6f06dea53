namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of a blood pressure measurement.
	/// </summary>
	public interface IBPStatusEvent : IMonitorEvent
	{
	}
}
