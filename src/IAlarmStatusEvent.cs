namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A change of the alarm settings or of the alarm sound.
	/// </summary>
	public interface IAlarmStatusEvent : IMonitorEvent
	{
	}
}
