namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The EtCO2 alarm limits were set.
	/// </summary>
	public interface IEtCO2SetLimitsEvent : ISetVitalLimitsEvent
	{
	}
}
