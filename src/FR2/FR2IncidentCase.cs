/*
 * Loads an FR2 incident case from a hic. It reads the first .s01 member for the case id, epoch and
 * device info, and rejects data from any other device. The base loader then runs, and the
 * pediatric-pads flag is taken from ancillary data. Events are decoded from the first .d23 member,
 * reading that flag when decoding runs. ECG and audio segments are both built from the event list:
 * each start event is paired with an ending time found from power-cycle events. Trendings and
 * vital segments always come back empty.
 */
using System;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Impl;
// internals
// IncidentCaseHicBased
// TrendingCollection
using Zentevik.LanmeBex.DataSDK.Common;
// internals
// ByteBuffer
// BigEndianByteBuffer

namespace Zentevik.LanmeBex.DataSDK.FR2
{
    internal class FR2IncidentCase: IncidentCaseHicBased, IFR2IncidentCase {

        /// <summary>
        /// Runs the FR2 loading right after the base constructor, so an unreadable or foreign case
        /// makes the constructor throw.
        /// </summary>
        public FR2IncidentCase(string hic_file_name): base(hic_file_name) {
            LoadCaseInformation();
        }
        /// <summary>
        /// Copy constructor used by IntelligentClone; the base copies the shared case state, and
        /// only the pediatric flag is FR2-specific.
        /// </summary>
        private FR2IncidentCase(FR2IncidentCase another): base((IncidentCaseHicBased) another) {
            mWithPediatricPads = another.mWithPediatricPads;
        }

        protected override void LoadCaseInformation() {
            // loads of defaults and validation
            string[] s01_files = GetMembersOfExtension(FR2IncidentCase.IncidentFileExtension);
            // A null result means the hic has no .s01 member, and the case is rejected as
            // uncongenial with the hic file name in the message.
            if( s01_files == null) {
                string msg = String.Format("No FR2 Incident Information file in {0}", Filename);
                throw new UncongenialException("FR2", msg);
            }
            // Only the first .s01 member is read, and its stream is disposed once the four fields
            // below have been copied out.
            using(Stream isr_stream = SubDataStream(s01_files[0])) {
                FR2IncidentInformation isr = new FR2IncidentInformation(isr_stream);
                if( !FR2DeviceInfo.IsOfDevice(isr.DeviceInfo)) {
                    throw new UncongenialException("FR2", isr.DeviceInfo);
                }
                mInternalCaseId = isr.IncidentID;
                mEpoch = isr.IncidentTimestamp;
                // The epoch comes from the device clock, so it is marked DeviceInternal rather
                // than as a wall-clock time.
                mEpochType = TimestampType.DeviceInternal;
                mDeviceInfo = isr.DeviceInfo;
            }
            // The base loader runs after the FR2 fields are set; mWithPediatricPads stays null
            // when there is no ancillary data.
            base.LoadCaseInformation();
            if( mAncillaryData != null) {
                mWithPediatricPads = mAncillaryData.WithPediatricPads;
            }
        }

        /// <summary>
        /// Never returns null: a missing .d23 member and a decoding exception both produce an empty
        /// collection, and a decoding exception is also logged as an error.
        /// </summary>
        protected override MonitorEventCollection loadEvents() {
            string[] event_file_names = GetMembersOfExtension(EventFileExtension);
            if( event_file_names != null && event_file_names.Length != 0) {
                try {
                    using (Stream ev_stream = SubDataStream(event_file_names[0])) {
                        return decodeEvents(ev_stream);
                    }
                }
                catch (Exception ex) {
                    TraceLog.LogError("Error decoding event data file {0} for incident case {1}, Exception {2}",
                        event_file_names[0], mCaseId, ex);
                }
                return new MonitorEventCollection();
            }
            else {
                TraceLog.LogVerbose("No event File for case {0}", mCaseId);
                return new MonitorEventCollection();
            }
        }
        private MonitorEventCollection decodeEvents(Stream ev_stream){
            // A null (unknown) pediatric flag is decoded as adult pads.
            FR2Event codec = new FR2Event(mWithPediatricPads ?? false);
            return codec.DecodeEvents(ev_stream);
        }
        protected override TrendingCollection loadTrendings() {
            return new TrendingCollection();
        }
        /// <summary>
        /// One ECG segment per FR2StartECGEvent, skipped when no later end time or no earlier
        /// power-cycle event exists. The index passed is segs.Count, so indices stay contiguous
        /// when starts are skipped.
        /// </summary>
        protected override ECGDataSegmentCollection loadECGDataSegments() {
            ECGDataSegmentCollection segs = new ECGDataSegmentCollection();
            MonitorEventCollection ecg_start_events = Events.Select(IsECGStartEvent);
            foreach(FR2StartECGEvent start_ev in ecg_start_events) {
                int start = start_ev.Milliseconds;
                bool definite;
                int end = FindSegmentEndingTime( start, out definite);
                // FindSegmentEndingTime returns Int32.MinValue when it finds no end, which fails
                // this test and drops the start event.
                if( end > start) {
                    // need to know where/when ECG data starts and ends
                    FR2PowerCycleEvent power_on_ev = FindPreceedingPowerOnEvent(start);
                    if( power_on_ev != null) {
                        int ecg_file_offset = power_on_ev.EcgFileOffset;
                        // Example: start 2000 ms, end 12000 ms gives (12000-2000)/5 = 2000
                        // samples; a span under 5 ms gives 0 and no segment.
                        int count = (end - start) / 5;  // be generous in counting
                        if( count != 0) {
                            try {
                                // Any exception while building a segment is swallowed, and that
                                // start event simply yields no segment.
                                FR2ECGDataSegment ecg_segment = new FR2ECGDataSegment(this, segs.Count, start, count, ecg_file_offset);
                                segs.Add(ecg_segment);
                            }
                            catch(Exception) { }
                        }
                    }
                }
            }
            return segs;
        }
        protected override VitalDataSegmentCollection loadVitalDataSegments() {
            return new VitalDataSegmentCollection();    // not yet
        }

        /// <summary>
        /// Casts Events to PowerCycleEventCollection, so Events must be that type. The ending event
        /// is the first power-cycle event after start_time, or else the last event of all. Only
        /// power-off or battery-pulled sets definite. A restart ends at the event just before it,
        /// and any other type ends at its own time.
        /// </summary>
        private int FindSegmentEndingTime(int start_time, out bool definite) {
            int endAt = Int32.MinValue;
            definite = false;
            PowerCycleEventCollection powerCycleEvts = (PowerCycleEventCollection) Events;
            int idx = powerCycleEvts.FirstAfter( start_time);
            IMonitorEvent ending_ev = null;
            if( idx != -1) {
                ending_ev = powerCycleEvts[idx];
            }
            else {
                // With no later power-cycle event, the last event in the whole list serves as the
                // end.
                ending_ev = Events[Events.Count-1];
            }
            if( ending_ev.TypeOfEvent == MonitorEventType.powerCycleOff || ending_ev.TypeOfEvent == MonitorEventType.batteryPulled) {
                endAt = ending_ev.Milliseconds;
                definite = true;
            }
            else {
                TraceLog.LogWarning("FR2 segment starting at {0} ending event is {1} at {2} on case {3}", 
                    start_time, ending_ev.TypeOfEvent, ending_ev.Milliseconds, mCaseId);
                if( ending_ev.TypeOfEvent == MonitorEventType.powerCycleRestart) {
                    // take the previous event
                    int i = Events.LastBefore(ending_ev.Milliseconds);
                    if( i != -1) {
                        endAt = Events[i].Milliseconds;
                    }
                }
                else {
                    endAt = ending_ev.Milliseconds;
                }
            }
            return endAt;
        }

        /// <summary>
        /// Audio data for all segments is read from one running offset. While every earlier segment
        /// ended definitely, each offset is rounded up to a 512-byte boundary. An exception stops
        /// the loop but keeps the segments already added, and overlaps are then trimmed.
        /// </summary>
        protected override AudioDataSegmentCollection loadAudioSegments() {
            AudioDataSegmentCollection segs = new AudioDataSegmentCollection();
            MonitorEventCollection audio_start_events = Events.Select( MonitorEventType.startofAudio);
            int read_offset = 0;
            bool set_time_based_on_file_offset = true;
            try {
                foreach(IMonitorEvent audio_start_ev in audio_start_events){
                    int audio_start_time = audio_start_ev.Milliseconds;
                    bool definite;
                    int audio_end_time = FindSegmentEndingTime( audio_start_time, out definite);
                    if( audio_end_time > audio_start_time) {
                        // need to know where/when audio data starts and ends (may be derived from event data)      
                        int segment_read_offset;
                        if( set_time_based_on_file_offset) {
                            // Rounds up to the next multiple of 512: read_offset 1000 gives blocks
                            // 2 and offset 1024, while 1024 stays 1024.
                            int blocks = (read_offset + 512 - 1) / 512;
                            segment_read_offset = blocks * 512;
                        }
                        else {
                            segment_read_offset = read_offset;
                        }
                        FR2AudioDataSegment audio_segment = new FR2AudioDataSegment(this, segs.Count, audio_start_time, audio_end_time, segment_read_offset);
                        segs.Add( audio_segment);
                        // The next segment starts reading right after this segment's data.
                        read_offset = segment_read_offset + audio_segment.DataLength;
                        // Applies from the next segment on; once one end is not definite, later
                        // offsets are no longer rounded.
                        set_time_based_on_file_offset &= definite;
                    }
                }
            }
            catch (FileNotFoundException) {
                TraceLog.LogVerbose("FR2 audio file not found in case with internal id {0}", mInternalCaseId);
            }
            catch (Exception ex) {
                TraceLog.LogWarning("FR2 audio processing error in case with internal id {0}, exception: {1}", mInternalCaseId, ex);
            }
            // trim overlaps
            for(int i=1; i<segs.Count; i++) {
                FR2AudioDataSegment a = (FR2AudioDataSegment)segs[i];
                FR2AudioDataSegment b = (FR2AudioDataSegment)segs[i-1];
                b.TrimOverlap(a);
            }
            return segs;
        }

        /// <summary>
        /// Used as the selector for ECG start events; subclasses of FR2StartECGEvent also match.
        /// </summary>
        private static bool IsECGStartEvent(IMonitorEvent ev) {
            return typeof(FR2StartECGEvent).IsInstanceOfType(ev);
        }
        private FR2PowerCycleEvent FindPreceedingPowerOnEvent(IMonitorEvent ev) {
            return FindPreceedingPowerOnEvent(ev.Milliseconds);
        }
        /// <summary>
        /// Returns the latest FR2PowerCycleEvent strictly before msec, or null. It checks the
        /// class, not whether the event type is power-on. On equal times the first one met is kept,
        /// because the comparison is strict.
        /// </summary>
        private FR2PowerCycleEvent FindPreceedingPowerOnEvent(int msec) {
            PowerCycleEventCollection powerCycleEvts = (PowerCycleEventCollection)Events;
            FR2PowerCycleEvent result = null;
            foreach(IPowerCycleEvent power_cycle_ev in powerCycleEvts) {
                if( power_cycle_ev.Milliseconds < msec) {
                    FR2PowerCycleEvent pwr_ev = power_cycle_ev as FR2PowerCycleEvent;
                    if( pwr_ev != null ) {
                        if( result == null) {
                            result = pwr_ev;
                        }
                        else if( power_cycle_ev.Milliseconds > result.Milliseconds) {
                            result = pwr_ev;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Predicate holder: matches events after the given start time that are either power-cycle
        /// events or ECG start events.
        /// </summary>
        private class ECGEndingEventsSelector {
            private int ecg_start_time;
            public ECGEndingEventsSelector(IMonitorEvent start_ev) {
                ecg_start_time = start_ev.Milliseconds;
            }
            public bool predicate( IMonitorEvent ev) {
                return ev.Milliseconds > ecg_start_time && (typeof(IPowerCycleEvent).IsInstanceOfType(ev) || IsECGStartEvent(ev));
            }
        }

        /// <summary>
        /// Null means unknown; LoadCaseInformation sets it from ancillary data, and event decoding
        /// treats null as false.
        /// </summary>
        public System.Nullable<bool> WithPediatricPads {
            get { return mWithPediatricPads;}
            set { mWithPediatricPads = value;}
        }
        private System.Nullable<bool> mWithPediatricPads = null;

        public override IncidentCase IntelligentClone() {
            FR2IncidentCase clone = new FR2IncidentCase(this);
            return clone;
        }

        /// <summary>
        /// Member extensions passed to GetMembersOfExtension: .d23 for event data, .s01 for
        /// incident information.
        /// </summary>
        private static readonly string EventFileExtension = ".d23";

        public static readonly string IncidentFileExtension = ".s01";
    }
}
