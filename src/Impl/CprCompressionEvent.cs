/*
 * CPR compression event built from a parsed event-list entry. It reads the leaning flag and a
 * delay time, then removes both from the inherited pass-through parameters so they are not echoed
 * verbatim. AdjustWithDelayTime moves the event earlier by the delay, using the epoch and offset
 * already stored through SetEventData, so it is meaningful only after that has been called.
 * Serialize writes leaning itself as 1 or 0.
 */
using System;
using System.Collections.Generic;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class CprCompressionEvent : CprEvent, ICprCompressionEvent
    {
        const string LeaningParamName="compLeaning";
        const string DelayTimeParamName = "compDelayTime";

        bool mLeaning;
        int? mDelayTime;

        public CprCompressionEvent(eventListEvt evt) : base(MonitorEventType.cprCompEvent, evt)
        {
            bool? leaning = evt.GetBooleanParam(LeaningParamName);
            // A missing leaning parameter (null) counts as not leaning.
            mLeaning = leaning.HasValue ? leaning.Value : false;
            mDelayTime = evt.GetIntegerParam(DelayTimeParamName);

            // Without these removals the base Serialize would also emit the raw values. Leaning
            // would then appear twice, once from here and once from the pass-through set.
            mPassThruParams.Remove(LeaningParamName);
            mPassThruParams.Remove(DelayTimeParamName);
        }

        #region ICprCompressionEvent Members

        public void AdjustWithDelayTime() 
        {
            if (mDelayTime.HasValue)
            {
                // For example, an offset of 5000 ms with a delay of 300 becomes 4700. With no
                // delay parameter, the time is left unchanged.
                int new_time = this.Milliseconds - mDelayTime.Value;
                // The epoch is kept, and only the offset is replaced.
                this.SetEventData(this.Epoch, new_time);
            }
        }

        public bool Leaning
        {
            get { return mLeaning; }
        }

        [Obsolete("Compression depth is not supported in FR3 and newer version of MRx.", true)]
        public IMeasurement Depth
        {
            get { return null; }
        }

        #endregion

        #region CprEvent Members

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            // Leaning is always written, as 0 when absent from the input.
            evt.Add(LeaningParamName, this.mLeaning ? 1 : 0);
        }

        #endregion
    }
}
