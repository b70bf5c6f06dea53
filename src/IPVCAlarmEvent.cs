namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A PVC alarm.
	/// </summary>
	public interface IPVCAlarmEvent : IArrhythmiaEvent
	{
		int PVCRate { get; }
		int PVCLimit { get; }
	}
}
