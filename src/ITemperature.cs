namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A temperature reading.
	/// </summary>
	public interface ITemperature : IVital
	{
	}
}
