using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Wfdb
{
	/// <summary>
	/// Multi-segment record, which breaks up the ECGs into segments on common time line,
	/// gaps between segments are filled with 0, so that the neighbor ECGs still line up
	/// in the time axis.
	/// </summary>
	internal class MultiSegmentsRecord : Record
	{
		/// <summary>
		/// Construct a multi-segment
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="sampling_rate">sampling rate</param>
		/// <param name="ecgs">ECGs</param>
		/// <param name="time_range">time of interest</param>
		/// <param name="epoch">epoch</param>
		public MultiSegmentsRecord(string name,
		                           int sampling_rate,
		                           ECGDataSegmentCollection ecgs,
		                           TimeRange time_range,
		                           DateTime? epoch):
		base(name)
		{
			if(sampling_rate <= 0)
				throw new ArgumentOutOfRangeException("sampling_rate must > 0");
			
			if(ecgs == null)
				throw new ArgumentNullException("ecgs");
			
			if(ecgs.Count == 0)
				throw new ArgumentException("ecg segment collection is empty");
			
			if(time_range == null)
				throw new ArgumentNullException("time_range");

			if(time_range.BeginMsec == time_range.EndMsec)
				throw new ArgumentException(" empty time_range");
			
			mSamplingRate = sampling_rate;
			mInterval = time_range;
			mEpoch = epoch;
			mECGs = ecgs;
			
			Segmentize();
		}
		
		private void Segmentize()
		{
			// Leads are grouped by lead ID. The first segment of each lead becomes the layout
			// segment, which defines the signal order and gains.
			ECGDataLeadCollection lc = new ECGDataLeadCollection(mECGs);
			mNLeads = lc.Count;
			
			// layout segment
			ECGDataSegmentCollection layout_ecgs = new ECGDataSegmentCollection();
			for(int i = 0; i < lc.Count; i++)
			{
				ECGDataSegmentCollection leads = lc.GetSegments(i);
				layout_ecgs.Add(leads[0]);
			}
			mLayoutSegment = new LayoutSegmentRecord(Name + "_0", layout_ecgs);

            // Regulararizes ECG segments into sample-aligned segments.
            //
            int t = mInterval.BeginMsec;  // working time
            // Each pass either writes the span up to the nearest data end or new start, or skips
            // ahead to the next start. Segment boundaries therefore fall wherever any lead starts
            // or stops.
            while (t < mInterval.EndMsec)
            {
                List<Pair<int, int>> lwd;  // leads with data
                lwd = GetLeadsWithData(lc, t);
                
                List<Pair<int, int>> lwn;  // leads without data
                lwn = GetLeadsWithNoData(lc, t, lwd);
                
                // if no data on all leads, move ahead to the next piece of data
                //
                if (lwd.Count == 0)
                {
                    // When no lead has data at time t and none has a later start, tt is
                    // Int32.MaxValue, and that ends the loop.
                    int tt = EarliestTime(lwn);
                    t = tt;
                }
                else
                {
                    // candidate ends
                    //
                    int tim_end_data = EarliestTime(lwd);

                    int tim_end_empty = EarliestTime(lwn);
                    // The span ends at the first point where any lead's data state changes.
                    // Example: one lead has data until 5000 and another starts at 3000, so the
                    // span ends at 3000.
                    int tim_seg_end = Math.Min(Math.Min(tim_end_data, tim_end_empty), mInterval.EndMsec);

                    TimeRange interval = new TimeRange(t, tim_seg_end);

                    string name = String.Format("{0}_{1}", mName, (mSegments.Count + 1));

                    SegmentRecord ecg_in = new SegmentRecord(name, mEpoch, interval, mECGs);

                    // we don't want to output the segment if it has no samples!
                    //
                    if (ecg_in.NSamples > 0)
                    {
                        mSegments.Add(ecg_in);
                    }

                    t = tim_seg_end;    // next segment start time
                }
            }
        }
		
		/// <summary>
		/// Returns (lead ID, next start time after t) for each lead with no data at t, or
		/// Int32.MaxValue if nothing starts later.
		/// </summary>
		private static List<Pair<int, int>> GetLeadsWithNoData(ECGDataLeadCollection leads, int t,
		                                              List<Pair<int, int>> leads_with_data)
		{
			List<Pair<int, int>> lwn = new List<Pair<int, int>>(); // leads with no data
			
			// get remaining leads to be serialized
            //
            for (int i = 0; i < leads.Count; i++)
            {
                int lead_id = leads.GetLeadID(i);
                bool is_with_data = false;  // lead with data version?
                for (int j = 0; j < leads_with_data.Count && !is_with_data; j++ )
                {
                    if (lead_id == leads_with_data[j].First)
                    {
                        is_with_data = true;
                    }
                }
                
                if (!is_with_data)
                {
                    // find earliest next start sample
                    //
                    int next_start = Int32.MaxValue;    // will never display after the end of time!

                    ECGDataSegmentCollection ecg_segs = leads.GetSegments(i);
                    for (int x = 0; x < ecg_segs.Count; x++ )
                    {
                        IECGDataSegment eds = ecg_segs[x];

                        // find earliest next start time
                        //
                        if (eds.StartTime > t)
                        {
                            next_start = Math.Min(next_start, eds.StartTime);
                        }
                    }

                    // add to empty lead collection
                    //
                    Pair<int, int> lead_eot = new Pair<int, int>(lead_id, next_start);
                    lwn.Add(lead_eot);
                }
            }

			return lwn;
		}
		
		private static List<Pair<int, int>> GetLeadsWithData(ECGDataLeadCollection leads, int t)
		{
			List<Pair<int, int>> lwd = new List<Pair<int, int>>(); // leads with data
			
			for(int i = 0; i < leads.Count; i++)
			{
				ECGDataSegmentCollection ecg_segs = leads.GetSegments(i);
				
				for(int x = 0; x < ecg_segs.Count; x++)
				{
					IECGDataSegment eds = ecg_segs[x];

					// Segment ranges are half-open, [StartTime, EndTime). Only the first matching
					// segment per lead is used.
					if(eds.StartTime <= t && eds.EndTime > t)
					{
						Pair<int, int> item = new Pair<int, int>(eds.LeadID, eds.EndTime);
						lwd.Add(item);
						break;
					}
				}
			}

			return lwd;
		}
		
		/// <summary>
		/// An empty list gives Int32.MaxValue, and callers rely on that as "no bound".
		/// </summary>
		private static int EarliestTime(IList<Pair<int, int>> lead_times)
		{
            int min_time = Int32.MaxValue;

            for (int i = 0; i < lead_times.Count; i++)
			{
                min_time = Math.Min(min_time, lead_times[i].Second);
            }
            return min_time;
		}

        protected override void SerializeInner(TextWriter w, IErXmlFileSet fs)
        {
			base.SerializeInner(w, fs);
			
            // The sort has to come before both passes, because gap sizes depend on start-time
            // order.
            mSegments.Sort(new SegmentRecordStartTimeComparer());
            long nSamples = 0;
            int t_compare = mInterval.BeginMsec;    // time to compare
            // This first pass only counts samples and segments for the header line, and it must
            // match the gap logic of the writing pass below.
            int n_segments = mSegments.Count + 1;   // include layout segment
            for(int i = 0; i < mSegments.Count; i++)
		    {
                SegmentRecord seg = mSegments[i];
                
                // - add the appropriate number of 0 samples 
                // for the gap between segments
                //
                if (seg.Interval.BeginMsec > t_compare)
                {
                    long gap = GapSamples(t_compare, seg.Interval.BeginMsec);
                    if(gap != 0)
                    {
                        nSamples += gap;
                        n_segments += 1;    // add for 0 filler segment
                    }
                }

                nSamples += seg.NSamples;
                t_compare = seg.Interval.EndMsec;
            }

		    w.WriteLine("#");
		    if(mEpoch != null)
		    {
                DateTime start = mEpoch.Value.AddMilliseconds(mInterval.BeginMsec);

			    w.WriteLine("{0}/{1} {2} {3} {4} {5}", 
						    mName, n_segments, mNLeads, mSamplingRate, nSamples, start.ToString("HH:mm:ss.fff dd/MM/yyyy", CultureInfo.InvariantCulture));
		    }
		    else
		    {
			    w.WriteLine("{0}/{1} {2} {3} {4}", mName, n_segments, mNLeads, mSamplingRate, nSamples);
            }

		    w.WriteLine("# Segments, segment 0 is the layout segment");

		    // serialize layout segment 
		    mLayoutSegment.Serialize(fs);
		    // Layout segment 0 is written with length 0, and the data segments follow it.
		    w.WriteLine("{0} 0", mLayoutSegment.Name);
            
            // - serialize segments, inserting 0 value filler segments in gaps                        
            //
            t_compare = mInterval.BeginMsec;
            for(int i = 0; i < mSegments.Count; i++)
		    {
                SegmentRecord seg = mSegments[i];
    	        
                // - write the appropriate number of 0 samples 
                // for the gap between segments
                //
                if (seg.Interval.BeginMsec > t_compare)
                {
                    long gap = GapSamples(t_compare, seg.Interval.BeginMsec);
                    if(gap != 0)
                    {
				        // A "~" entry is a gap of null samples, with no header file of its own.
				        w.WriteLine("~ {0}", gap);
                    }
                }
                
                // - write the samples.  We use seg.Name , not seg.Base.Name data segments named with
			    // _1, _2 etc. by convention
			    seg.Serialize(fs);
			    w.WriteLine("{0} {1}", seg.Name, seg.NSamples);
			    
                t_compare = seg.Interval.EndMsec;
		    }
	    }

        public long GapSamples(int previous_end_msec, int next_start_msec)
        {
            long gap = 0;
            int width = next_start_msec - previous_end_msec;

            if (width > 0)
            {
                // scale width by capture frequency
                //
                gap = (long) Math.Round((decimal) mSamplingRate * width/1000);
            }
            
            return gap;
        }

        protected int mSamplingRate;
		
		protected TimeRange mInterval;  // msec begin & end
		
		protected ECGDataSegmentCollection mECGs;
		
		LayoutSegmentRecord mLayoutSegment;
		
		int mNLeads;
		
		protected DateTime? mEpoch = null;
		
		private List<SegmentRecord> mSegments = new List<SegmentRecord>();
	}
}
