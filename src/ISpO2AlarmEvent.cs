namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A SpO2 alarm.
	/// </summary>
	public interface ISpO2AlarmEvent : IVitalAlarmEvent
	{
	}
}
