using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;
// internals:
// NewUseEvent
// MeasurementUnit

namespace Zentevik.LanmeBex.DataSDK.FR2 {
    /// <summary>
    /// Power on when the power is on, it will create a second new use event.
    /// If the unit is power on long enough the operator may open/close the chest, which creates a third "new use"
    /// </summary>
    internal class FR2NewUseEvent: FR2PowerCycleEvent {
        /// <summary>
        /// Reads the raw record with the values at offsets 8 and 12.
        /// </summary>
        public FR2NewUseEvent(byte[] ev_data): base(MonitorEventType.powerCycleOn, ev_data, 8, 12) {
            // Adjustment in ms is 3300 plus 5 per tick of difference. For example, a counter of
            // 1000 with an EDBT0 of 400 gives 6300.
            mOffsetAdjustment = 3300 + 5*(mDelayLoopCounter - mEDBT0);
        }

        public override int TimeOffsetAdjustment { get { return mOffsetAdjustment;}}

        private int mOffsetAdjustment;
    }
}
