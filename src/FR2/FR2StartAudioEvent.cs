using System;

using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.ErXml;
// internals:
// StartOfSegmentEvent
using Zentevik.LanmeBex.DataSDK.Impl;
// ByteBuffer
// BigEndianByteBuffer
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.FR2 {
    internal class FR2StartAudioEvent: StartOfSegmentEvent {
        /// <summary>
        /// The sample index is the raw EDBT value from the record.
        /// </summary>
        public FR2StartAudioEvent( byte[] ev_data, DateTime epoch, int t_adjustment): 
            base(MonitorEventType.startofAudio, SegmentDataType.AudioData, 0, FR2Event.EDBT(ev_data)) {
            int sec_offset;
            ByteBuffer bb = new BigEndianByteBuffer(ev_data);
            bb.GetValueAt(4, out sec_offset);   // number of seconds since power-on
            // the type-27 event includes an EDBT value (only valid on power-on).
            int edbt = FR2Event.EDBT(ev_data);
            // The time comes from the seconds field, so 10 gives 3350. AdjustTime later leaves
            // that time unchanged.
            if( edbt == 0) { // unit was "powered-off"
                int t = 5*sec_offset + 3300;
                SetEventData(epoch, t, ev_data);
                timeNotBasedOnEDBT = true;  // must be adjusted during merge process with the power-on event
            }
            else {
                // For example, an EDBT of 2000 gives 10000 plus t_adjustment.
                int t = 5*edbt;
                SetEventData(epoch, t + t_adjustment, ev_data);
                timeNotBasedOnEDBT = false;
            }
        }
        /// <summary>
        /// Rebases onto the power-cycle event's epoch. Its offset adjustment is added only to
        /// EDBT-based times.
        /// </summary>
        public void AdjustTime(FR2PowerCycleEvent use_ev) {
            DateTime epoch = use_ev.Epoch;
            int msec = this.Milliseconds;
            if( !timeNotBasedOnEDBT) {
                msec += use_ev.TimeOffsetAdjustment;
            }
            SetEventData( epoch, msec);
        }

        bool timeNotBasedOnEDBT;
    }
}
