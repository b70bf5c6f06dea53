namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A SpO2 trend sample.
	/// </summary>
	public interface ISpO2Trending : IVitalTrending
	{
	}
}
