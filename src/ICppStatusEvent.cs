namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the cerebral perfusion pressure measurement.
	/// </summary>
	public interface ICppStatusEvent : IMonitorEvent
	{
	}
}
