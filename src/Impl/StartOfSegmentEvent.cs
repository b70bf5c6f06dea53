/*
 * Event marking where a data segment begins, carrying its data type, lead id and sample index. The
 * index can be shifted later with AdjustSampleIndex. Serialize adds data type and sample index
 * after the base fields, and adds the lead name from ECGLeadLUT only when the lead id is positive.
 */
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.ErXml;
// internals:
// MonitorEvent

namespace Zentevik.LanmeBex.DataSDK.Impl {
    /// <summary>
    /// Best suited to data segments that are hic dependent, e.g. audio data and event data
    /// </summary>
    internal class StartOfSegmentEvent: MonitorEvent, IStartOfSegmentEvent {
        /// <summary>
        /// Uses the generic startofSegment event type.
        /// </summary>
        public StartOfSegmentEvent(SegmentDataType t, int lead_id, int sample_idx): this(MonitorEventType.startofSegment, t, lead_id, sample_idx) {
            mDataType = t;
            mLeadID = lead_id;
            mSampleIndex = sample_idx;
        }
        public StartOfSegmentEvent(MonitorEventType t_ev, SegmentDataType t, int lead_id, int sample_idx): base(t_ev) {
            mDataType = t;
            mLeadID = lead_id;
            mSampleIndex = sample_idx;
        }
        /// <summary>
        /// Shifts the index in place and returns the new value; for example, 100 with delta -20
        /// gives 80.
        /// </summary>
        public int AdjustSampleIndex(int delta) {
            mSampleIndex += delta;
            return mSampleIndex;
        }

        public SegmentDataType DataType { get { return mDataType;}}
        public int LeadID { get { return mLeadID;}}
        public int SampleIndex { get { return mSampleIndex;}}

        public override void Serialize(IEvt evt) {
            base.Serialize(evt);
            evt.Add<SegmentDataType>("dataType", mDataType);
            // A lead id of zero or less writes no lead element.
            if( mLeadID > 0) {
                evt.Add<string>("ecgLead", ECGLeadLUT.Lookup(mLeadID));
            }
            evt.Add<int>("sampleIndex", mSampleIndex);
        }

        private SegmentDataType mDataType;
        private int mLeadID;
        private int mSampleIndex;
    }
}
