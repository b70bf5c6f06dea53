namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A print, with the readings taken at the time.
	/// </summary>
	public interface IPrintEvent : IMonitorEvent, IVitalReadings
	{
	}
}
