namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A blood pressure alarm.
	/// </summary>
	public interface IBP3AlarmEvent : IVitalAlarmEvent, IBP3
	{
		/// <summary>
		/// Which of the three pressures raised the alarm.
		/// </summary>
		BPType AlarmedBPType { get; }
	}
}
