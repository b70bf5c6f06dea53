using Zentevik.LanmeBex.DataSDK.Impl;


namespace Zentevik.LanmeBex.DataSDK.MRx
{
    /// <summary>
    /// IntelliNet Status (device SR status) event.
    /// </summary>
    internal class MRxIntelliNetStatusEvent : Zentevik.LanmeBex.DataSDK.Impl.MonitorEvent, Zentevik.LanmeBex.DataSDK.IStatusEvent
    {
        /// <summary>
        /// Adds no state or behaviour of its own. The event type given by the caller is passed
        /// straight to MonitorEvent, and the IStatusEvent interface lets callers treat this event
        /// as a status event.
        /// </summary>
        public MRxIntelliNetStatusEvent(MonitorEventType ev_type)
            : base(ev_type) { }
    }
}
