namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A cerebral perfusion pressure trend sample.
	/// </summary>
	public interface ICppTrending : IVitalTrending
	{
	}
}
