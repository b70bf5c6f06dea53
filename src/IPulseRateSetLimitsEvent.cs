namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The pulse rate alarm limits were set.
	/// </summary>
	public interface IPulseRateSetLimitsEvent : ISetVitalLimitsEvent
	{
	}
}
