using System;
using System.Collections.Generic;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ECGRendering;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// Represents agregate of one or more IECGDataSegment's.
	/// </summary>
	/// <remarks>
	/// This class is intended to be used by PostProcessing algorithm(s).
	/// It is defined as for internal use only.
	/// One shortcomming of this class is that the ChannelID, SegmentID methods
	/// ignore the actual channel(s), and return the IDs of the first segment of 
	/// the first collection (beyond the client's control), perhaps an empty
	/// string.  Then they presume the caller wants to make outputs referring
	/// to this segment.  This is not likely the desired use at this time.
	/// 
	/// </remarks>
	internal class ECGStitchedSegment : Disposable, IECGDataSegment, IECGDataSegment_Internal
	{
		#region public members

		/// <summary>
		/// Start time of first datum.
		/// </summary>
		public int StartTime
		{
			// This and the other pass-through properties reflect only the first section; mSections
			// is never empty after construction.
			get { return mSections.First.Value.Segment.StartTime; }
		}

		/// <summary>
		///Trailing time boundary, .  Equal to one sample period beyond the
		///last datum
		/// </summary>
		public int EndTime
		{
			get
			{
				if (SampleRate == 0)
				{
					return StartTime;
				}
				// mNSamples includes any bridge samples added at the joins, so the end time covers
				// the full stitched length.
				return StartTime + ECGDataSegment.MSecDelta(mNSamples, SampleRate);
			}
		}

		/// <summary>
		/// Requested sampling rate.
		/// </summary>
		public int SampleRate
		{
			get { return mSections.First.Value.Segment.SampleRate;}
		}

		public int NSamples
		{
			get { return mNSamples; }
		}

		public int LeadID
		{
			get { return mSections.First.Value.Segment.LeadID; }
		}

		public int BitsPerSample
		{
			get { return mSections.First.Value.Segment.BitsPerSample; }
		}

		/// <summary>
		/// Allowed value for units is MeasurementUnit.uV or MeasurementUnit.mV
		/// </summary>
		public MeasurementUnit Unit
		{
			get { return mSections.First.Value.Segment.Unit; }
		}

		public decimal LSBUnit
		{
			get { return mSections.First.Value.Segment.LSBUnit; }
		}

		public decimal ScaleMax
		{
			get { return mSections.First.Value.Segment.ScaleMax; }
		}

		public decimal ScaleMin
		{
			get { return mSections.First.Value.Segment.ScaleMin; }
		}

		public int ChannelID
		{
			get { return mSections.First.Value.Segment.ChannelID; }
		}

		public int SegmentID
		{
			get { return mSections.First.Value.Segment.SegmentID; }
		}

		public int GetData(
			int offset,
			int count,
			out int[] data)
		{
			throw new NotImplementedException();
		}

		public int GetData(int offset, int count, ref int[] data, int out_offset)
		{
			throw new NotImplementedException();
		}

		public int GetData(int offset, ref int[] data)
		{
			throw new NotImplementedException();
		}

		#endregion

		#region IECGDataSegment_Internal impementation

		public bool BigEndian
		{
			get { return ((IECGDataSegment_Internal)mSections.First.Value.Segment).BigEndian; }
		}

		public bool IsProprietary
		{
			get { return ((IECGDataSegment_Internal)mSections.First.Value.Segment).IsProprietary; }
		}

		public FeatureLine[] FeatureLines
		{
			get { return ((IECGDataSegment_Internal)mSections.First.Value.Segment).FeatureLines; }
			// Applies the same feature lines to every constituent segment, while the getter reads
			// only the first one.
			set
			{
				var curr = mSections.First;
				while (curr != null)
				{
					var ecgs2 = curr.Value.Segment as IECGDataSegment_Internal;
					if (ecgs2 != null)
					{
						ecgs2.FeatureLines = value;
					}
					curr = curr.Next;
				}
			}
		}

		/// <summary>
		/// Only the first section's start time is shifted; later sections keep their own start
		/// times.
		/// </summary>
		public virtual int OverrideStartTime(int new_start_time)
		{
			if (mSections.First != null)
			{
				Section sect = mSections.First.Value;
				if (sect != null)
				{
					IECGDataSegment_Internal i = sect.Segment as IECGDataSegment_Internal;
					if (i != null)
					{
						// delegate back to constituent segment
						return i.OverrideStartTime(new_start_time);
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Not applicable to the stitched segment.
		/// </summary>
		/// <param name="sample_count">ignored</param>
		/// <returns>Achieved sample count</returns>
		public virtual int OverrideNSamples(int sample_count)
		{
			throw new NotSupportedException("Sample count cannot be changed in a stitched segment");
		}

		public IECGDataSegment_Internal IntelligentClone()
		{
			throw new NotImplementedException("no cloning of stitched segment");
		}

		#endregion

		#region serialization

		public virtual long SerializeECGData(IErXmlFileSet fileset, out string file_name)
		{
			file_name = string.Format("{0}-{1}-{2}-{3}.b{4}", 
						ChannelID, SegmentID, LeadID, StartTime, BitsPerSample);
			// Rounds up to whole bytes; for example, 12 bits gives 2 bytes per sample.
			int bytes_per_sample = (BitsPerSample + 7) / 8;
			long ret_val = 0;

			using (System.IO.Stream stream = fileset.CreateFile(file_name))
			{
				for (var sec = mSections.First; sec != null; sec = sec.Next)
				{
					Section s = sec.Value;
					var ecgs = s.Segment as ECGDataSegment;

					// A head bridge repeats this segment's first sample, filling a one-sample gap
					// before it.
					if (s.ExtendHead)
					{
						int nbytes = ecgs.CopyOut(0, bytes_per_sample, stream);
						ret_val += nbytes;
					}

					// main data
					ret_val += ecgs.CopyOut(stream);

					// possibly construct one extra data point
					if (s.ExtendTail)
					{
						// A tail bridge repeats the last sample of the segment.
						int offset = bytes_per_sample * (ecgs.NSamples - 1);
						int nbytes = ecgs.CopyOut(offset, bytes_per_sample, stream);
						ret_val += nbytes;
					}
				}
			}

			return ret_val;
		}

		#endregion

		#region internals

		/// <summary>
		/// Test if segments can be merged or not.
		/// Criterion is based on segment start times, SampleRate and gap times.
		/// Segments can be merged regardless of their cyclenumber.
		/// </summary>
		/// <param name="first">a ECG segment</param>
		/// <param name="second">the segment which will be considered to merge with the first segment</param>
		/// <returns>True if the segments can be merged, false otherwise</returns>
		public static bool Stitchable(IECGDataSegment first, IECGDataSegment second)
		{
			// Segments must be in start-time order; a segment that starts earlier never follows
			// one that starts later.
			if (first.StartTime > second.StartTime)
			{
				return false;
			}

			if (first.SampleRate != second.SampleRate)
			{
				return false;
			}

			int gap = GapSampleDelta(second.StartTime - first.EndTime, first.SampleRate);
			// Gaps of up to two whole samples can be bridged; overlaps give a negative gap and are
			// also accepted and later trimmed.
			return gap <= 2;
		}

		public static ECGDataSegmentCollection Stitch(
			ECGDataSegmentCollection ecgs,
			bool stitch_research_leads)
		{
			int[] research_leads = new int[] 
			{
				ECGLeadLUT.Lookup("chestForce"),
				ECGLeadLUT.Lookup("chestAccel"),
				ECGLeadLUT.Lookup("comp"),
				ECGLeadLUT.Lookup("vent")
			};

			ECGDataSegmentCollection stitched = new ECGDataSegmentCollection();
			ECGDataSegmentCollection other = new ECGDataSegmentCollection();
			ECGDataSegmentStartTimeComparer comp = new ECGDataSegmentStartTimeComparer();

			var chan = new ECGDataChannelCollection(ecgs);
			for (int c = 0; c < chan.Count; ++c)
			{
				var leads = new ECGDataLeadCollection(chan.GetSegments(c));
				for (int l = 0; l < leads.Count; ++l)
				{
					var s = leads.GetSegments(l);
					int lead_id = leads.GetLeadID(l);

					// research leads are not stitched unless so configured.
					if (!stitch_research_leads
						&& Array.IndexOf(research_leads, lead_id) != -1)
					{
						other.Add(s);
						continue;
					}

					// Sort by start time, because the loop only ever tries to join neighbours.
					s.Sort(comp);

					for (int i = 0; i < s.Count;)
					{
						IECGDataSegment curr = s[i];

						// no following segs
						if (i == s.Count - 1)
						{
							other.Add(curr);
							++i;
							continue;
						}

						IECGDataSegment next = s[i + 1];
						// cast on next segment to assist in timing adjustment
						IECGDataSegment_Internal next_int = next as IECGDataSegment_Internal;

						// before merging, update the end time of main segment into the
						// following segment, quantized to sample intervals.
						int new_start_time = SnapToSample(curr.StartTime, next.StartTime, curr.SampleRate);
						// The next segment's start is snapped speculatively; the old value is kept
						// so the change can be undone if the join fails.
						int old_start_time = next_int.OverrideStartTime(new_start_time);

						if (Stitchable(curr, next))
						{
							ECGStitchedSegment stitch = new ECGStitchedSegment(curr, next);
							i += 2;	// past initials

							for (; i < s.Count; ++i)
							{
								IECGDataSegment sc = s[i];
								IECGDataSegment_Internal sci = sc as IECGDataSegment_Internal;
								// Snap against the growing stitched start, so every section stays
								// on one sample grid.
								int new_sc_time = SnapToSample(stitch.StartTime, sc.StartTime, stitch.SampleRate);
								int old_sc_time = sci.OverrideStartTime(new_sc_time);
								if (!stitch.TryAppend(sc))
								{
									// Undo the snap on the first segment that cannot be joined and
									// stop; the outer loop starts again from that segment.
									sci.OverrideStartTime(old_sc_time);
									break;
								}
							}
							stitched.Add(stitch);
						}
						else
						{
							// restore next_int timing adjust
							next_int.OverrideStartTime(old_start_time);
							other.Add(curr);
							++i;
						}
					}
				}
			}

			// final inclusions to returned array
			// do not need to deep copy, since we are only passing refs within the return
			if (stitched.Count != 0)
			{
				// Unstitched segments are returned together with stitched ones; they are combined
				// and sorted again by start time.
				stitched.Add(other);
				stitched.Sort(comp);
				return stitched;
			}

			other.Sort(comp);
			return other;
		}

		/// <summary>
		/// Snap new timestamp to evenly reflect sample period.
		/// Creates a time that expands to exactly an even number of sample
		/// intervals, which is much better supported by ECG applications.
		/// This becomes a quantized adjustment of a timestamp rather
		/// than the genericADT-based adjustments by discrete msec units.
		/// </summary>
		/// <param name="t0">Timestamp of earlier segment</param>
		/// <param name="t">Original timestamp of later segment</param>
		/// <param name="sampling_rate">Sampling rate, for quantization</param>
		/// <returns>New timestamp, snapped to some quantized unit</returns>
		public static int SnapToSample(
			int t0,
			int t,
			int sampling_rate)
		{
			// ((ms_delta/1000) * sample/s + .5) = sample delta, after rounding.
			// Note how adding .5 is appropriately inside the roundoff
			int nsamp = (int)(
				(((((long)(t - t0)) * ((long)sampling_rate)) + 500L) / 1000L));

			return t0 + ECGDataSegment.MSecDelta(nsamp, sampling_rate);
		}

		#endregion

		#region Helper Class -- Section

		private class Section
		{
			#region ctor

			public Section(IECGDataSegment seg)
			{
				var seg_int = seg as IECGDataSegment_Internal;
				if (seg_int != null)
				{
					// Each section owns its own clone, so trimming or flag changes never touch the
					// caller's segments.
					IECGDataSegment newseg = seg_int.IntelligentClone() as IECGDataSegment;
					if (newseg != null)
					{
						mSegment = newseg;
						return;
					}
					throw new ArgumentException("ECG segment cannot be cloned");
				}

				throw new ArgumentException("ECG segment is of class ECGDataSegment");
			}

			#endregion

			#region data accessors

			public IECGDataSegment Segment
			{
				get { return mSegment; }
				set { mSegment = value; }
			}

			/// <summary>
			/// Modifier for appended segment interpretation
			/// </summary>
			public bool ExtendHead
			{
				get { return mExtendHead; }
				set { mExtendHead = value; }
			}

			public bool ExtendTail
			{
				get { return mExtendTail; }
				set { mExtendTail = value; }
			}

			#endregion

			#region Stitching tools

			/// <summary>
			/// Test if the next segment is stitchable to its tail.
			/// Semantics of time values for the stitched segments will
			/// be properly quantized to conform to nomimal sampling
			/// intervals of ECG.
			/// </summary>
			/// <param name="seg">The next candidate segment</param>
			/// <returns>
			///	null if not stitchable, otherwise a candidate appendage segment.
			///	Storage considerations:
			///		Inclusion of head flag means this object is to be expanded with a single sample before
			///		sample 0.
			///		Inclusion of tail flag means this object is to be expanded with a single sample
			///		after its last sample.
			/// </returns>
			public Section Stitchable(IECGDataSegment seg)
			{
				Section ret_val = null;
				if (ECGStitchedSegment.Stitchable(mSegment, seg))
				{
					// depending on the gap delta, we may return a return flag to cause segment bridging
					int gap = GapSampleDelta(seg.StartTime - mSegment.EndTime, mSegment.SampleRate);
					ret_val = new Section(seg);

					// A two-sample gap is bridged with one repeated sample on each side of the
					// join.
					if (gap == 2)
					{
						// skip a sample, insert a neutral sample
						mExtendTail = true;
						ret_val.mExtendHead = true;
					}
					else if (gap == 1)
					{
						mExtendTail = true;
					}
					else if (gap < 0)
					{
						// An overlap trims the earlier segment by the overlapping samples, but
						// never below zero.
						int new_nsamples = Math.Max(0, mSegment.NSamples + gap);
						IECGDataSegment_Internal iecgds2 = (IECGDataSegment_Internal)mSegment;
						iecgds2.OverrideNSamples(new_nsamples);
						if (new_nsamples == 0)
						{
							// the segments are adjacent in virtual sense.  Still have
							// to zero one flag or the other.
							ret_val.mExtendHead = this.mExtendHead;
							this.mExtendHead = false;
						}
					}
				}
				return ret_val;
			}
			#endregion

			#region data

			private IECGDataSegment mSegment;
			private bool mExtendHead = false;
			private bool mExtendTail = false;
			#endregion
		}

		#endregion

		#region ctor

		/// <summary>
		/// Restricted accessor -- use static Stitch factory.
		/// </summary>
		/// <param name="first"></param>
		/// <param name="second"></param>
		private ECGStitchedSegment(IECGDataSegment first, IECGDataSegment second)
		{
			if (Stitchable(first, second))
			{
				mSections.AddFirst(new Section(first));
				// Builds the sample count through TryAppend; the constructor throws instead of
				// producing a stitched segment with only one section.
				if (!TryAppend(second))
				{
					throw new InvalidOperationException("ECG segments are not stitchable");
				}
				UpdateSampleCount();
			}
			else
			{
				throw new InvalidOperationException("ECG segments are not stitchable");
			}
		}

		#endregion

		#region data

		int mNSamples = 0;
		private LinkedList<Section> mSections = new LinkedList<Section>();
		#endregion

		#region protected/private members

		/// <summary>
		/// Dispose referenced ECG data segments.  It is possible
		/// that their enclosing sets are owned externally.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				for (var curr = mSections.First; curr != null; curr = curr.Next)
				{
					(curr.Value.Segment as IDisposable)?.Dispose();

					// Clears the node value so the disposed segments are no longer reachable.
					curr.Value = null;
				}
				mSections.Clear();
			}
		}

		/// <summary>
		/// Test if the next segment is stitchable to its tail, and if so,
		/// stitch.
		/// </summary>
		/// <param name="next_seg">The next candidate segment</param>
		/// <remarks>Semantics for boundary conditions require the very end
		/// segment to contribute a bridge sample past its end.</remarks>
		public bool TryAppend(IECGDataSegment next_seg)
		{
			LinkedListNode<Section> last = mSections.Last;
			if (last != null)
			{
				Section seg = last.Value;
				if (seg != null)
				{
					Section s = seg.Stitchable(next_seg);
					if (s != null)
					{
						mSections.AddLast(s);
						// this sample count must be updated each time a section
						// is added
						UpdateSampleCount();
						return true;
					}
				}
			}
			return false;
		}

		private void UpdateSampleCount()
		{
			// save the value, so the members on which this routine
			// is predicated do not affect the results being computed by
			// this iteration.
			int new_total = 0;
			// Total = sum of section samples plus one for each head or tail bridge sample.
			// Example: 100 samples with a tail bridge followed by 50 samples gives 151.
			for (var curr = mSections.First; curr != null; curr = curr.Next)
			{
				Section s = curr.Value;
				new_total += s.Segment.NSamples;
				if (s.ExtendHead)
				{
					++new_total;
				}
				if (s.ExtendTail)
				{
					++new_total;
				}
			}
			mNSamples = new_total;
		}

		#endregion

		#region static utilities

		/// <summary>
		/// Given a time difference in msec, determine the number of samples
		/// indicated, according to nominal sampling rate.
		/// </summary>
		/// <param name="delta_msec">The msec delta to interpret</param>
		/// <param name="sampling_rate">Rate in samples/second</param>
		/// <returns>Sample count per rate (remainder discarded).</returns>
		public static int GapSampleDelta(int delta_msec, int sampling_rate)
		{
			// Uses Math.Floor, so a negative delta rounds toward more overlap; for example, -1 ms
			// at 500 Hz gives -1.
			double d = delta_msec / 1000.0 * sampling_rate;
			int nsamp = (int)Math.Floor(d);
			return nsamp;
		}

		#endregion
	}
}
