namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A pacer alarm.
	/// </summary>
	public interface IPacerAlarmEvent : IAlarmEvent
	{
	}
}
