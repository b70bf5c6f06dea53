/*
 * Cpp status event with no data beyond its event type.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class CppStatusEvent : MonitorEvent, ICppStatusEvent
    {
        public CppStatusEvent(MonitorEventType ev_type) : base(ev_type) { }
    }
}
