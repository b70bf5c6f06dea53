namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A SpO2 reading.
	/// </summary>
	public interface ISpO2 : IVital
	{
	}
}
