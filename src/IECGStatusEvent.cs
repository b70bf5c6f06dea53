namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the ECG.
	/// </summary>
	public interface IECGStatusEvent : IMonitorEvent
	{
	}
}
