/*
 * A pulse source event that keeps the source evt's params. They are copied into a pass-through set
 * at construction, and Serialize appends them after the base event output.
 */
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.ErXmlDevice;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    internal class MRxPulseSourceEvent : PulseStatusEvent
    {
        private SerializationPassThruEventParams mPassThru;

        public MRxPulseSourceEvent(MonitorEventType ev_type, eventListEvt evt)
            : base(ev_type)
        {
            // Null or empty params leave mPassThru null, so Serialize then writes only the base
            // event.
            if (evt.param != null && evt.param.Length != 0)
            {
                this.mPassThru = new SerializationPassThruEventParams();
                this.mPassThru.Add(evt.param);
            }
        }

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);

            if (mPassThru != null && mPassThru.Count != 0)
                evt.Add(mPassThru);
        }
    } // end of MRxPulseSourceEvent class
} // end of namespace Zentevik.LanmeBex.DataSDK.MRx
