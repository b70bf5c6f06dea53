namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A trend sample made of a mean with its minimum and maximum.
	/// </summary>
	public interface ITrendingTriplet : ITrending
	{
	}
}
