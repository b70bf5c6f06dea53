namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The pacer is pacing.
	/// </summary>
	public interface IPacerActiveEvent : IPacerEvent
	{
		bool DemandMode { get; }

		/// <summary>
		/// Pulses per minute.
		/// </summary>
		int Rate { get; }

		decimal Current { get; }
	}
}
