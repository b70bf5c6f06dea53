namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A EtCO2 alarm.
	/// </summary>
	public interface IEtCO2AlarmEvent : IVitalAlarmEvent
	{
	}
}
