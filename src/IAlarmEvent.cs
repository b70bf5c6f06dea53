namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// An alarm, with the readings taken when it was raised.
	/// </summary>
	public interface IAlarmEvent : IMonitorEvent, IVitalReadings
	{
	}
}
