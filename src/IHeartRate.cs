namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A heart rate reading.
	/// </summary>
	public interface IHeartRate : IVital
	{
	}
}
