namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A shock.
	/// </summary>
	public interface IShockEvent : IDefibEvent
	{
		IMeasurement Energy { get; }
		IMeasurement Impedance { get; }

		/// <summary>
		/// The number of the shock in the case.
		/// </summary>
		int ShockIndex { get; }

		bool ModeAED { get; }
	}
}
