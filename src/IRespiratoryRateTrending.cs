namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A respiratory rate trend sample.
	/// </summary>
	public interface IRespiratoryRateTrending : IVitalTrending
	{
	}
}
