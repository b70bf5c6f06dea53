namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the CPR sensor or feedback.
	/// </summary>
	public interface ICprStatusEvent : IMonitorEvent
	{
	}
}
