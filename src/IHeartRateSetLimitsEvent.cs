namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The heart rate alarm limits were set.
	/// </summary>
	public interface IHeartRateSetLimitsEvent : ISetVitalLimitsEvent
	{
	}
}
