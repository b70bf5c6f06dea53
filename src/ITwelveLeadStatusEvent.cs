namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the 12-lead ECG.
	/// </summary>
	public interface ITwelveLeadStatusEvent : IMonitorEvent
	{
	}
}
