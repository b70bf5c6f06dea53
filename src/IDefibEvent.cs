namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A defibrillator event, with the readings taken at the time.
	/// </summary>
	public interface IDefibEvent : IMonitorEvent, IVitalReadings
	{
	}
}
