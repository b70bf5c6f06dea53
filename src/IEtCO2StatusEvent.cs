namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A status change of the EtCO2 measurement.
	/// </summary>
	public interface IEtCO2StatusEvent : IMonitorEvent
	{
	}
}
