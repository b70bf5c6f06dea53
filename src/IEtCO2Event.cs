namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A EtCO2 reading recorded as an event.
	/// </summary>
	public interface IEtCO2Event : IVitalEvent, IEtCO2
	{
	}
}
