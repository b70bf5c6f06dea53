namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Patient information was entered.
	/// </summary>
	public interface IPatientInfoEvent : IMonitorEvent
	{
	}
}
