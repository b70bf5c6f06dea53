using Zentevik.LanmeBex.DataSDK;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// This event is used to represent any vendor specific event.
	/// </summary>
	/// <remarks>
	/// The type of vendor specific event can be a vendor specific internal event.
	/// This concept is to survive the situation that vendor adds more event names into
	/// this list in case this SDK isn't ready to add these event types.
	/// This class is supposed to be derived class to represent the detail event.
	/// </remarks>
	internal class ProprietaryEvent : MonitorEvent, IProprietaryEvent
	{
		/// <summary>
		/// Constructs the device specific event with its type.
		/// </summary>
		/// <param name="ev_type">The type of device specific event.</param>
		public ProprietaryEvent(MonitorEventType ev_type) : base(ev_type) {}

		/// <summary>
		/// Constructs the proprietary event with its type.
		/// </summary>
		public ProprietaryEvent() : this(MonitorEventType.proprietary) {}
	}
}
