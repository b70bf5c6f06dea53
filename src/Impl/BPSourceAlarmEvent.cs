/*
 * Alarm event that carries only which blood-pressure source it concerns, not a value. Serialize
 * appends that source as "measLabel" after the base fields.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class BPSourceAlarmEvent : AlarmEvent, IBPSourceAlarmEvent
    {
        /// <summary>
        /// The default is always replaced by the constructor argument.
        /// </summary>
        BPSource mSource = BPSource.unspecific;

        public BPSourceAlarmEvent(Zentevik.LanmeBex.DataSDK.MonitorEventType ev_type, BPSource bp_source)
            : base(ev_type)
        {
            mSource = bp_source;
        }

        #region IBPSourceEvent Members

        public BPSource Source
        {
            get { return mSource; }
        }

        public override void Serialize(ErXml.IEvt evt)
        {
            base.Serialize(evt);
            evt.Add("measLabel", BPUtility.ToString(mSource));
        }


        #endregion
    }
}
