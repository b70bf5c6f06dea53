namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The alarm limits of a vital sign were set.
	/// </summary>
	public interface ISetVitalLimitsEvent : IMonitorEvent
	{
		IMeasurement LowLimit { get; }
		IMeasurement HighLimit { get; }
	}
}
