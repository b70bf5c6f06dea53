namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A heart rate trend sample.
	/// </summary>
	public interface IHeartRateTrending : IVitalTrending
	{
	}
}
