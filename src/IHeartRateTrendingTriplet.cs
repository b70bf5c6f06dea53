namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A heart rate trend sample with its mean, minimum and maximum.
	/// </summary>
	public interface IHeartRateTrendingTriplet : IVitalTrendingTriplet
	{
	}
}
