namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// An arrhythmia alarm.
	/// </summary>
	public interface IArrhythmiaEvent : IAlarmEvent
	{
	}
}
