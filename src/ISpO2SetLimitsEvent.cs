namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The SpO2 alarm limits were set.
	/// </summary>
	public interface ISpO2SetLimitsEvent : ISetVitalLimitsEvent
	{
	}
}
