namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A respiratory rate reading recorded as an event.
	/// </summary>
	public interface IRespiratoryRateEvent : IVitalEvent, IRespiratoryRate
	{
	}
}
