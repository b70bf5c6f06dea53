/*
 * Base for CPR events that keeps every raw parameter of the source entry in a pass-through set.
 * Subclasses remove the parameters they handle themselves. Serialize appends whatever remains,
 * after the base event fields.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class CprEvent : MonitorEvent, ICprEvent
    {
        protected SerializationPassThruEventParams mPassThruParams;


        public CprEvent(MonitorEventType ev_type, eventListEvt evt) : base(ev_type) 
        {
            mPassThruParams = new SerializationPassThruEventParams();
            mPassThruParams.Add(evt.param);
        }

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            // An empty set adds nothing, so pruned-out events emit no parameter block.
            if (mPassThruParams != null && mPassThruParams.Count != 0)
                evt.Add(mPassThruParams);
        }

    }
}
