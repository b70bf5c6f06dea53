namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A pulse rate trend sample.
	/// </summary>
	public interface IPulseRateTrending : IVitalTrending
	{
	}
}
