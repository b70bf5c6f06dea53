namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A trend sample of a vital sign.
	/// </summary>
	public interface IVitalTrending : ITrending, IVital
	{
	}
}
