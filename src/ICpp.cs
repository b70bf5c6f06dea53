namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A cerebral perfusion pressure reading.
	/// </summary>
	public interface ICpp : IVital
	{
	}
}
