namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A pulse rate reading.
	/// </summary>
	public interface IPulseRate : IVital
	{
	}
}
