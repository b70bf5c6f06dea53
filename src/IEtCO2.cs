namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A EtCO2 reading.
	/// </summary>
	public interface IEtCO2 : IVital
	{
	}
}
