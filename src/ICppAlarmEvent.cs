namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A cerebral perfusion pressure alarm.
	/// </summary>
	public interface ICppAlarmEvent : IVitalAlarmEvent
	{
	}
}
