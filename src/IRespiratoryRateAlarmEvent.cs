namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A respiratory rate alarm.
	/// </summary>
	public interface IRespiratoryRateAlarmEvent : IVitalAlarmEvent
	{
	}
}
