namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A charge of the defibrillator.
	/// </summary>
	public interface IChargeEvent : IDefibEvent
	{
		IMeasurement Energy { get; }
	}
}
