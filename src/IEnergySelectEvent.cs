namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A shock energy was selected.
	/// </summary>
	public interface IEnergySelectEvent : IDefibEvent
	{
		IMeasurement Energy { get; }
	}
}
