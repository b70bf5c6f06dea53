namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A pulse rate alarm.
	/// </summary>
	public interface IPulseRateAlarmEvent : IVitalAlarmEvent
	{
	}
}
