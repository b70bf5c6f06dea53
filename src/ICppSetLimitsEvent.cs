namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The cerebral perfusion pressure alarm limits were set.
	/// </summary>
	public interface ICppSetLimitsEvent : ISetVitalLimitsEvent
	{
	}
}
