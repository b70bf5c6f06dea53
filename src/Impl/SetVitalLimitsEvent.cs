/*
 * Event recording a new high and low limit for a vital. The caption passes the low limit as {0}
 * and the high limit as {1}. Serialize writes the base fields, then the high limit, then the low.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class SetVitalLimitsEvent : MonitorEvent, ISetVitalLimitsEvent
    {
        Measurement mHighLimit;
        Measurement mLowLimit;
        public SetVitalLimitsEvent(MonitorEventType t, Measurement hi_limit, Measurement low_limit) : base(t)
        {
            mHighLimit = hi_limit;
            mLowLimit = low_limit;
        }

        #region ISetVitalLimitsEvent Members

        public IMeasurement LowLimit
        {
            get { return mLowLimit; }
        }

        public IMeasurement HighLimit
        {
            get { return mHighLimit; }
        }

        #endregion

        public override string FormatCaption()
        {
            // Both limits must be non-null by the time the caption is built, since each is
            // dereferenced here.
            string str = string.Format(CaptionFormatString, mLowLimit.ToShortString(), mHighLimit.ToShortString());
            return str;
        }

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            // High is written before low, the reverse of the caption order.
            evt.Add(mHighLimit);
            evt.Add(mLowLimit);
        }
    }
}
