namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A vital sign trend sample with its mean, minimum and maximum.
	/// </summary>
	public interface IVitalTrendingTriplet : IVitalTrending, ITrendingTriplet
	{
		IMeasurement Mean { get; }
		IMeasurement Min { get; }
		IMeasurement Max { get; }
	}
}
