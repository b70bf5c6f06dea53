using System;
using System.Text; // StringBuilder, Encoding

using System.IO;

using Zentevik.LanmeBex.DataSDK.ErXml;

using Zentevik.LanmeBex.DataSDK;

using Zentevik.LanmeBex.DataSDK.Impl;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ECGRendering;
using Zentevik.LanmeBex.DataSDK.Hic;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    /// <summary>
    /// Zero-filled cO2 waveform segment used to cover a gap after an auto-zero event; its samples
    /// are never read from a file.
    /// </summary>
    internal class MRxZeroCO2Segment : ECGDataSegment
    {
        private bool mProprietary;

        public MRxZeroCO2Segment( int seg_id, int start_time, int end_time, ECGDataSegment parent_co2_seg ) 
            : base( parent_co2_seg )
			{
				// Only a cO2 parent gives the lead, sample rate and sample size this segment
				// copies, so any other lead is rejected.
				if( parent_co2_seg.LeadID != sCO2LeadId )
                    throw new ArgumentException("MRxZeroCO2Segment parent segment is not of lead cO2");
			    mProprietary = parent_co2_seg.IsProprietary;
                mSegmentID = seg_id;
                mStartTime = start_time;
                // Length is the time span turned into samples at the parent's sample rate.
                mNSamples = SampleDelta( end_time - start_time, mSampleRate );
                mFileOffset = 0;       // data segments are in a collection for their associated data file
            }
        /// <summary>
        /// Creates a new instance of MRxZeroCO2Segment which is a copy of the instance passed as argument.
        /// </summary>
        /// <param name="another">The instance to copy.</param>
        private MRxZeroCO2Segment(MRxZeroCO2Segment another)
            : base((ECGDataSegment) another)
        {
            this.mProprietary = another.mProprietary;
        }

        public override bool IsProprietary
        {
                get { return mProprietary; }
        }
        public override IECGDataSegment_Internal IntelligentClone()
        {
            return new MRxZeroCO2Segment( this );
        }
        protected override Stream DataStream
		{
				get
				{
						// Returns a read-only stream of zero bytes sized to the sample count, so
						// reading the segment gives a flat trace.
						int n = BytesPerSample * NSamples;
					    byte[] buf = new Byte[n];
					    Array.Clear( buf, 0, buf.Length );
					    MemoryStream stream = new MemoryStream( buf, false );
					    return stream;
				}
		}
        protected static readonly int sCO2LeadId = ECGLeadLUT.Lookup( "cO2" );

        /// <summary>
        /// Returns only the new zero segments to be added; the given collection is left unchanged,
        /// and the result is empty when there are no auto-zero events or fewer than two cO2
        /// segments.
        /// </summary>
        public static ECGDataSegmentCollection CreateCO2ZeroSections( ECGDataSegmentCollection segs, MonitorEventCollection evs )
        {
            ECGDataSegmentCollection new_segs = new ECGDataSegmentCollection();
            MonitorEventCollection zero_events = evs.Select( new MonitorEventType[] { MonitorEventType.cO2AutoZero } );
            if( zero_events.Count != 0 )
            {
                // Starting new ids at the count of existing segments keeps them clear of ids 0 to
                // Count-1.
                int seg_id = segs.Count; // over allocate a little bit;
                // find co2 segment(s)
                ECGDataLeadCollection leads = new ECGDataLeadCollection( segs );
                ECGDataSegmentCollection co2_segs = leads.GetLeadSegments( ECGLeadLUT.Lookup("cO2") );
                if( co2_segs.Count > 1 )
                {
                    co2_segs.Sort( new ECGDataSegmentStartTimeComparer() ); // probably already ordered but just in case
                    for( int i = 0; i < co2_segs.Count - 1; ++i )
                    {
                        // end this segment
                        int part1_end_time = co2_segs[i].EndTime;
                        // is there a zero auto cal event at the end time of this segment
                        int range_begin, range_end; // inclusive range times (already in msec so no need to convert to records)
                        // An auto-zero event within 200 ms either side of the segment end counts
                        // as the cause of the gap.
                        int n = zero_events.ClosedRange( part1_end_time - 200, part1_end_time + 200, out range_begin, out range_end );
                        if( n != 0 )
                        {
                            // zero cal event found so create the zero filled part of the segment up to the sample time of the next segment ...
                            int part2_n_msec = co2_segs[i + 1].StartTime - part1_end_time;
                            // Only gaps shorter than 11 s are filled; overlaps, touching segments
                            // and longer gaps are left alone.
                            if( part2_n_msec > 0 && part2_n_msec < 11000 )
                            {
                                // the co2 segment is missing some data so insert fabricated data now
                                TraceLog.LogVerbose( "Inserting CO2 waveform zero section at {0}ms, length {1}ms",
                                                        part1_end_time, part2_n_msec );
                                ECGDataSegment p = co2_segs[i] as ECGDataSegment;   // any co2 segment will do, ie [0] is irrelevent
                                MRxZeroCO2Segment part2 = new MRxZeroCO2Segment( seg_id++, part1_end_time, part1_end_time + part2_n_msec, p );
                                new_segs.Add( part2 );
                            }
                        }
                    }
                }
            }
            return new_segs;
        }
    }
}
