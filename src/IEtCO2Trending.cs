namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A EtCO2 trend sample.
	/// </summary>
	public interface IEtCO2Trending : IVitalTrending
	{
	}
}
