/*
 * Monitor event subtype for ECG status, adding only the IECGStatusEvent interface.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
	class ECGStatusEvent : MonitorEvent, IECGStatusEvent
	{
		public ECGStatusEvent(MonitorEventType t) : base(t) { }

		protected ECGStatusEvent() : base() { }
	}
}
