namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A SpO2 reading recorded as an event.
	/// </summary>
	public interface ISpO2Event : IVitalEvent, ISpO2
	{
	}
}
