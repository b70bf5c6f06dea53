/*
 * Carries an MRx status event's param entries through to output. The constructor copies any params
 * of the source evt into a pass-through set, and Serialize writes the base event first and then
 * appends that set.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.ErXmlDevice;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    internal class MRxPcdtStatusEvent : MonitorEvent, IStatusEvent
    {
        private SerializationPassThruEventParams mPassThruParams;

        public MRxPcdtStatusEvent(MonitorEventType ev_type, eventListEvt evt)
            : base(ev_type)
        {
            eventListEvtParam[] parameters = evt.param;
            // With a null or empty param array, mPassThruParams stays null and Serialize adds
            // nothing beyond the base fields.
            if (parameters != null && parameters.Length != 0)
            {
                mPassThruParams = new SerializationPassThruEventParams();
                mPassThruParams.Add(parameters);
            }
        }

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);

            if (mPassThruParams != null && mPassThruParams.Count != 0)
                evt.Add(mPassThruParams);
        }

    } // end of MRxPcdtStatusEvent

} // end of namespace Zentevik.LanmeBex.DataSDK.MRx
