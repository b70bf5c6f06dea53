namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A rhythm analysis event.
	/// </summary>
	public interface IAnalysisEvent : IMonitorEvent, IVitalReadings
	{
	}
}
