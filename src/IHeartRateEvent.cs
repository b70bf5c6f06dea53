namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A heart rate reading recorded as an event.
	/// </summary>
	public interface IHeartRateEvent : IVitalEvent, IHeartRate
	{
	}
}
