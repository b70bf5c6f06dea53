using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Wfdb
{
	// A record representing one segment stored in a record
	internal class SegmentRecord : Record
	{
		/// <summary>
		/// Nullable: when null, the header line carries no base time and date.
		/// </summary>
		private DateTime? mEpoch;
		private TimeRange mInterval;
		private ECGDataSegmentCollection mECGs;

		/// <summary>
		/// Lead IDs are kept in first-seen order, which fixes the order of signal lines in the
		/// header.
		/// </summary>
		private IList<int> mLeads; // these are LUT IDs
		private int mSamplingRate;
		private int mNSamples;

		public SegmentRecord(string name, DateTime? epoch, TimeRange interval, ECGDataSegmentCollection ecgs)
			: base(name)
		{
			mEpoch = epoch;
			mInterval = interval;
			mECGs = ecgs;

			ProcessSegmentInfo();
		}

		public TimeRange Interval
		{
			get { return mInterval; }
		}

		public int NSamples
		{
			get { return mNSamples; }
		}


		/// <summary>
		/// Sampling rate is taken from the first segment only; with no segments it and the sample
		/// count stay 0.
		/// </summary>
		private void ProcessSegmentInfo()
		{
			ECGDataLeadCollection lds = new ECGDataLeadCollection(mECGs);
			mLeads = lds.Leads; // lead IDs here are ECGDataLeadXXX values

			if (mECGs.Count > 0)
			{
				mSamplingRate = mECGs[0].SampleRate;
				// Widened to long so rate times span cannot overflow before the divide; 500 Hz
				// over 10000 ms gives 5000 samples.
				mNSamples = (int)((long)(mSamplingRate) * ((long)(mInterval.EndMsec - mInterval.BeginMsec)) / 1000);
			}
		}

		protected override void SerializeInner(TextWriter w, IErXmlFileSet fs)
		{
			base.SerializeInner(w, fs);

			w.WriteLine("#");

			if (mEpoch != null)
			{
                // Base time is the epoch moved forward to the interval start, so each segment
                // record gets its own start time.
                DateTime dt = mEpoch.Value.AddMilliseconds(mInterval.BeginMsec);
				w.WriteLine("{0} {1} {2} {3} {4}", mName, mLeads.Count,
					mSamplingRate, mNSamples, dt.ToString("HH:mm:ss.fff dd/MM/yyyy", CultureInfo.InvariantCulture));
			}
			else
			{
				w.WriteLine("{0} {1} {2} {3}", mName, mLeads.Count, mSamplingRate, mNSamples);
			}

			w.WriteLine("#");
			w.WriteLine("# ECG signals:");

			int n_serialized = 0;
			for (int i1 = 0; i1 < mLeads.Count; ++i1)
			{
				if (SerializeSignal(mLeads[i1], w, fs))
				{
					++n_serialized;
				}
			}

			// Pads with placeholder signal lines so the header still lists as many signals as the
			// count written above.
			for (; n_serialized < mLeads.Count; ++n_serialized)
			{
				w.WriteLine("~ 0 0 0 0 0 0");
			}
		}

		/// <summary>
		/// Uses only a segment of this lead that covers the whole interval; returns false when none
		/// does.
		/// </summary>
		private bool SerializeSignal(int lead_id, TextWriter w_hea, IErXmlFileSet fs)
		{
			for (int i1 = 0; i1 < mECGs.Count; ++i1)
			{
				IECGDataSegment ecg = mECGs[i1];
				if (ecg.LeadID == lead_id && ecg.StartTime <= mInterval.BeginMsec && ecg.EndTime >= mInterval.EndMsec)
				{
					// Compute the g (gain) value here.
					// Need to convert bit-wise limited samples to samples units
					// So if a 16 bit channel has amplitudes either
					// +/- 32,768 then we don't need to rescale (either by
					// division or left shift) and the ampiltude conversion
					// stuff just has to deal with ecg.LSBUnit.
					// unless ecg.LSBUnit is 0.1
					// If 24 bit, we divide the scale-max and scale-min by 256
					// and call that the scale so we don't have to write the sample
					// bits to the dat file. But then we need to recompute the
					// physical conversion value to account for this.
					// The original value in uV per bit is 2.5/(2^24-1).
					// We need 2.5/(2^24-1)*(2^8) -- ie. left shift by 8, so
					// then we would multiple this modified g value by the dat
					// samples which are in [-32768 ... 32767]

					// First we compute the internal scaling shift, since this affects
					// the calculations here and in the individual sample conversion
					decimal full_amp = 0; // amp of 32767 sample
					decimal scale = ecg.LSBUnit;
					int bits_per_sample = ecg.BitsPerSample;
					int scaled_bits_shift = 0;
					if (bits_per_sample > 16)
					{
                        scaled_bits_shift = ComputeScalingShift(ecg.ScaleMax, ecg.ScaleMin);
						// Scale grows by the same power of two the samples are shifted down by, so
						// physical values stay unchanged.
						scale *= (1 << scaled_bits_shift);
					}

					// 32767 is true max in 16 bit system (amp = ADC-offset *gain). 
					// Simulating this 16-bit representation here.
					if (scale != 0)
					{
						// Gain is units per sample step; a zero scale leaves gain 0 instead of
						// dividing by zero.
						full_amp = 1.0m / scale;
					}

					string sample_name = ECGLeadLUT.LookupAsciiName(lead_id);
					string dat_name = mName + "." + sample_name;
					using (Stream st_dat = fs.CreateFile(dat_name))
					{
						CopyData(st_dat, ecg, mInterval.BeginMsec, mNSamples, scaled_bits_shift);
					}

					w_hea.WriteLine("{0} 16 {1}/{2} 0 0 0 0 0 {3}", dat_name, full_amp.ToString(CultureInfo.InvariantCulture), ecg.Unit, sample_name);

					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Writes little-endian 16-bit samples; stops early if the segment returns no more data, so
		/// the file may be shorter than n_samples.
		/// </summary>
		private static int CopyData(Stream s, IECGDataSegment ecg, int from_msec, int n_samples, int left_shift_bits)
		{
			const int block = 64 * 1024;
			int[] buff = new int[block];
			byte[] raw = new byte[2 * block];

			int from_delta = ECGDataSegment.SampleDelta(from_msec - ecg.StartTime, ecg.SampleRate);
			int n_copied = 0;
			while (n_samples > 0)
			{
				int n = Math.Min(n_samples, block);
				n = ecg.GetData(from_delta, n, ref buff, 0);
				if (n <= 0)
				{
					break;
				}
				for (int i1 = 0; i1 < n; ++i1)
				{
					int word = buff[i1];

					// Arithmetic shift keeps the sign of negative samples.
					word >>= left_shift_bits; // may shift 24 bits down to 16 bit range

					raw[2 * i1] = (byte)(word & 0xff);
					raw[2 * i1 + 1] = (byte)((word >> 8) & 0xff);
				}

				s.Write(raw, 0, 2 * n);

				n_copied += n;
				from_delta += n;
				n_samples -= n;
			}
			return n_copied;
		}

		private static int ComputeScalingShift(decimal scale_max, decimal scale_min)
		{
			int max_shift = ComputeScalingShift(scale_max);
			int min_shift = ComputeScalingShift(scale_min);
			// Larger shift of the two so both ends of the range fit in 16 bits.
			return Math.Max(max_shift, min_shift);
		}

		/// <summary>
		/// Counts halvings until v lies strictly inside the Int16 range; zero gives 0. Example:
		/// 100000 needs 2 halvings (25000).
		/// </summary>
		private static int ComputeScalingShift(decimal v)
		{
			int shift = 0;
			const int max = Int16.MaxValue;
			const int min = Int16.MinValue;
			if (v > 0)
			{
				while (v >= max)
				{
					v /= 2;
					++shift;
				}
			}
			else if (v < 0)
			{
				while (v <= min)
				{
					v /= 2;
					++shift;
				}
			}
			return shift;
		}
	}
}
