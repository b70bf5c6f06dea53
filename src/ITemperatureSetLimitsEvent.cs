namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The temperature alarm limits were set.
	/// </summary>
	public interface ITemperatureSetLimitsEvent : ISetVitalLimitsEvent
	{
	}
}
