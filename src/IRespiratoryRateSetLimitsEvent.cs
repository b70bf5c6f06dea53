namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The respiratory rate alarm limits were set.
	/// </summary>
	public interface IRespiratoryRateSetLimitsEvent : ISetVitalLimitsEvent
	{
	}
}
