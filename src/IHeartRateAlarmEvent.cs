namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A heart rate alarm.
	/// </summary>
	public interface IHeartRateAlarmEvent : IVitalAlarmEvent
	{
	}
}
