namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A blood pressure trend sample.
	/// </summary>
	public interface IBP3Trending : IBP3, ITrending
	{
	}
}
