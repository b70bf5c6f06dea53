namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A cerebral perfusion pressure reading recorded as an event.
	/// </summary>
	public interface ICppEvent : IVitalEvent, ICpp
	{
	}
}
