namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A respiratory rate reading.
	/// </summary>
	public interface IRespiratoryRate : IVital
	{
	}
}
