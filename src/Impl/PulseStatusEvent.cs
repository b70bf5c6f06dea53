/*
 * Gives pulse status events their own type over MonitorEvent; the constructor only forwards the
 * event type and adds no state.
 */
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.ErXmlDevice;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    internal class PulseStatusEvent : MonitorEvent, IPulseStatusEvent
    {
        public PulseStatusEvent(MonitorEventType ev_type)
            : base(ev_type)
        { }
    }
}
