namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A pulse rate reading recorded as an event.
	/// </summary>
	public interface IPulseRateEvent : IVitalEvent, IPulseRate
	{
	}
}
