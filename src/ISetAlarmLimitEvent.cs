namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// An alarm limit was set.
	/// </summary>
	public interface ISetAlarmLimitEvent : IMonitorEvent
	{
		IMeasurement Limit { get; }
	}
}
