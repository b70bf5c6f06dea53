namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A temperature trend sample.
	/// </summary>
	public interface ITemperatureTrending : IVitalTrending
	{
	}
}
