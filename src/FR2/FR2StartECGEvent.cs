// internals:
// StartOfSegmentEvent
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.FR2 {
    internal class FR2StartECGEvent: StartOfSegmentEvent {
        /// <summary>
        /// The fixed lead id 128 is passed, and the sample index is the EDBT value read from the
        /// raw event bytes.
        /// </summary>
        public FR2StartECGEvent( byte[] ev_data): base(MonitorEventType.ecgStart, SegmentDataType.ECGData, 128, FR2Event.EDBT(ev_data)) {
        }
    }
}
