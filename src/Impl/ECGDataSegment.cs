/*
 * Holds the metadata of one ECG waveform segment and reads its raw samples from a stream that a
 * subclass supplies through DataStream. Samples are decoded as 16- or 32-bit values in the
 * segment's byte order. GetData validates the request and clamps it to the sample count, then
 * loadData opens the stream, skips the file offset and earlier samples, reads, and decodes into an
 * int array. Sample indexes and milliseconds are converted through the sample rate. The class also
 * clones segment collections, copies or serializes the raw bytes, and lets loaders override the
 * start time and sample count.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    // Common implementation of an ECG wave form data segment whose samples are read from a data stream
    internal abstract class ECGDataSegment : Disposable, IECGDataSegment, IECGDataSegment_Internal
    {
        #region protected / private fields
        protected IncidentCase mCase;
        protected int mStartTime;
        protected int mSampleRate;
        /// <summary>
        /// Number of samples the segment holds; GetData requests are clamped to it, and EndTime
        /// derives from it.
        /// </summary>
        protected int mNSamples;
        protected int mBitsPerSample;
        protected int mLeadID;
        protected int mChannelID;
        protected bool mBigEndian;
        /// <summary>
        /// Byte offset of the first sample within DataStream.
        /// </summary>
        protected int mFileOffset;
        protected decimal mLSBUnit = 1.0m;
        protected decimal mScaleMax = 2m;
        protected decimal mScaleMin = -2m;
        protected MeasurementUnit mUnit = MeasurementUnit.mV;
        protected int mSegmentID = -1;
        protected FeatureLine[] mFeatureLines = new FeatureLine[0];

        /// <summary>
        /// Stream and sample index it is positioned at during a loadData call; only loadData and
        /// Dispose touch them.
        /// </summary>
        private Stream mDataStream;
        private int mCurrentPositionInSegment;
        #endregion

        #region abstract members
        protected abstract Stream DataStream
        {
            get;
        }

        public abstract IECGDataSegment_Internal IntelligentClone();
        #endregion

        #region constructors
        protected ECGDataSegment(IncidentCase incident_case)
        {
            mCase = incident_case;
        }

        protected ECGDataSegment(ECGDataSegment another)
        {
            mCase = another.mCase;
            mStartTime = another.mStartTime;
            mSampleRate = another.mSampleRate;
            mNSamples = another.mNSamples;
            mBitsPerSample = another.mBitsPerSample;
            mLeadID = another.mLeadID;
            mLSBUnit = another.mLSBUnit;
            mScaleMax = another.mScaleMax;
            mScaleMin = another.mScaleMin;
            mUnit = another.mUnit;
            mChannelID = another.mChannelID;
            mSegmentID = another.mSegmentID;
            mBigEndian = another.mBigEndian;
            mFileOffset = another.mFileOffset;
            mCurrentPositionInSegment = 0;
            mDataStream = null;
            // The feature line array is duplicated so assigning an element in the clone does not
            // change the original.
            mFeatureLines = new FeatureLine[another.mFeatureLines.Length];
            another.mFeatureLines.CopyTo(mFeatureLines, 0);
        }
        #endregion

        #region Disposable implementation
        protected override void Dispose(bool disposing)
        {
            // Closes a stream still held when disposed explicitly; the finalizer path leaves it
            // alone.
            if (disposing && mDataStream != null)
            {
                mDataStream.Close();
                mDataStream = null;
            }
        }
        #endregion

        #region IECGDataSegment implementation
        public int StartTime
        {
            get { return mStartTime; }
        }

        public int EndTime
        {
            get
            {
                // A zero rate would divide by zero in MSecDelta. Otherwise, for example, start
                // 1000 ms with 5000 samples at 500 Hz ends at 1000 + 10000 = 11000 ms.
                if (SampleRate == 0) return mStartTime;
                return mStartTime + MSecDelta(mNSamples);
            }
        }

        public int SampleRate
        {
            get { return mSampleRate; }
        }

        public int NSamples
        {
            get { return mNSamples; }
        }

        public int LeadID
        {
            get { return mLeadID; }
        }

        public int BitsPerSample
        {
            get { return mBitsPerSample; }
        }

        public MeasurementUnit Unit
        {
            get { return mUnit; }
        }

        public Decimal LSBUnit
        {
            get { return mLSBUnit; }
        }

        public Decimal ScaleMax
        {
            get { return mScaleMax; }
        }

        public Decimal ScaleMin
        {
            get { return mScaleMin; }
        }

        public int ChannelID
        {
            get { return mChannelID; }
        }

        public int SegmentID
        {
            get { return mSegmentID; }
        }

        public int BytesPerSample
        {
            get { return NBytesPerSample(mBitsPerSample); }
        }

        public int SampleOffset(int msec)
        {
            // For example, 3000 ms in a segment starting at 1000 ms at 500 Hz gives sample 1000.
            return SampleDelta(msec - mStartTime);
        }

        public int GetData(int offset, int count, out int[] data)
        {
            // The array has the requested length even when fewer samples are read; the return
            // value says how many entries were filled.
            data = new int[count];
            return GetData(offset, count, ref data, 0);
        }

        public virtual int GetData(int offset, int count, ref int[] data, int out_offset)
        {
            CheckGetDataArguments(offset, ref count, data, out_offset);
            return loadData(offset, data, out_offset, count);
        }

        public int GetData(int offset, ref int[] data)
        {
            // Fills the whole array from index 0, subject to the same clamping.
            return GetData(offset, data.Length, ref data, 0);
        }

        public DateTime Epoch
        {
            get { return mCase.Epoch; }
        }
        #endregion IECGDataSegment implementation

        #region sample / time conversion
        protected int SampleDelta(int delta_msec)
        {
            return SampleDelta(delta_msec, mSampleRate);
        }

        protected int MSecDelta(int delta_sample)
        {
            return MSecDelta(delta_sample, mSampleRate);
        }

        public static int SampleDelta(int delta_msec, int sample_rate)
        {
            // Widening to long keeps the product in range: 5,000,000 ms at 500 Hz is 2.5e9 before
            // division. The result truncates toward zero, so 3 ms at 500 Hz gives 1 sample.
            return (int)((long)delta_msec * sample_rate / 1000L);
        }

        public static int MSecDelta(int delta_sample, int sample_rate)
        {
            // Throws for a zero sample rate, which EndTime checks for first.
            return (int)(1000L * delta_sample / sample_rate);
        }

        public static int NBytesPerSample(int bits_per_sample)
        {
            // Rounds up to whole bytes: 12 bits gives 2, 24 bits gives 3. loadData decodes only 2
            // and 4.
            return (bits_per_sample + 7) / 8;
        }
        #endregion

        #region data loading
        protected void CheckGetDataArguments(int offset, ref int count, int[] data, int out_offset)
        {
            if (offset < 0)
            {
                Exception ex = new ArgumentOutOfRangeException("offset must >= 0");
                TraceLog.LogException(ex);
                throw ex;
            }
            if (count < 0)
            {
                Exception ex = new ArgumentOutOfRangeException("count must >= 0");
                TraceLog.LogException(ex);
                throw ex;
            }
            if (data == null)
            {
                Exception ex = new ArgumentNullException("output data buffer is null");
                TraceLog.LogException(ex);
                throw ex;
            }
            if (out_offset < 0)
            {
                Exception ex = new ArgumentOutOfRangeException("output offset must >= 0");
                TraceLog.LogException(ex);
                throw ex;
            }
            // The count is reduced in place. With 1000 samples, offset 950 and count 100 it
            // becomes 50; an offset past the end gives 0. The buffer check below uses this reduced
            // count.
            int available = mNSamples - offset;
            if (count > available) count = Math.Max(available, 0);
            if (out_offset + count > data.Length)
            {
                Exception ex = new ArgumentOutOfRangeException("otuput data will overrun the buffer");
                TraceLog.LogException(ex);
                throw ex;
            }
        }

        protected int loadData(int offset, int[] data, int out_offset, int count)
        {
            // A request before the current position reopens the stream, because moving forward is
            // done only by reading and discarding bytes.
            if (mDataStream != null && offset < mCurrentPositionInSegment)
            {
                mDataStream.Close();
                mDataStream = null;
                mCurrentPositionInSegment = 0;
            }
            try
            {
                if (mDataStream == null)
                {
                    mDataStream = DataStream;
                    // A new stream is positioned at the file offset plus the sample offset; for
                    // example, offset 24 and sample 100 at 2 bytes skip 224 bytes.
                    SkipForward(mFileOffset + BytesPerSample * offset);
                    mCurrentPositionInSegment = offset;
                }
                // The subclass may return a null stream, which yields zero samples.
                if (mDataStream == null) return 0;

                SkipForward(BytesPerSample * (offset - mCurrentPositionInSegment));
                mCurrentPositionInSegment = offset;

                byte[] raw = new byte[BytesPerSample * count];
                int remaining = raw.Length;
                int total_read = 0;
                while (remaining > 0)
                {
                    // Stream.Read may return fewer bytes than asked, so the loop repeats until the
                    // buffer is full or the stream ends.
                    int n_read = mDataStream.Read(raw, total_read, remaining);
                    if (n_read <= 0)
                    {
                        mDataStream.Close();
                        mDataStream = null;
                        break;
                    }
                    remaining -= n_read;
                    total_read += n_read;
                }

                if (total_read <= 0) return 0;

                // Bytes of a trailing partial sample are dropped; 151 bytes at 2 bytes per sample
                // give 75 samples.
                count = total_read / BytesPerSample;
                mCurrentPositionInSegment += count;

                ByteBuffer buffer;
                if (mBigEndian)
                    buffer = new BigEndianByteBuffer(raw);
                else
                    buffer = new LittleEndianByteBuffer(raw);

                if (BytesPerSample == 2)
                {
                    short short_value;
                    int position = 0;
                    for (int i = 0; i < count; i++)
                    {
                        data[out_offset++] = buffer.GetValueAt(position, out short_value);
                        position += 2;
                    }
                }
                else if (BytesPerSample == 4)
                {
                    int int_value;
                    int position = 0;
                    for (int i = 0; i < count; i++)
                    {
                        data[out_offset++] = buffer.GetValueAt(position, out int_value);
                        position += 4;
                    }
                }
                else
                {
                    // Only 2- and 4-byte samples are decoded; other sizes log an error and return
                    // 0, even though bytes were read.
                    TraceLog.LogError("unexpected ECG data size of {0} per sample, loadData failed", BytesPerSample);
                    return 0;
                }
                return count;
            }
            finally
            {
                // Any stream still open is closed here, so each call opens the stream again and
                // skips from the start.
                if (mDataStream != null)
                {
                    mDataStream.Close();
                    mDataStream = null;
                }
            }
        }

        private void SkipForward(int n_bytes)
        {
            SkipForward(mDataStream, n_bytes);
        }

        private void SkipForward(Stream s, int n_bytes)
        {
            // A null stream or zero bytes is a no-op; a negative count never enters the loop.
            if (s == null) return;
            if (n_bytes == 0) return;

            // Skipping is done by reading into a 1 KB scratch buffer, and stops early if the
            // stream ends.
            byte[] skip_buffer = new byte[1024];
            while (n_bytes > 0)
            {
                int n_read;
                if (n_bytes > skip_buffer.Length)
                    n_read = s.Read(skip_buffer, 0, skip_buffer.Length);
                else
                    n_read = s.Read(skip_buffer, 0, n_bytes);
                n_bytes -= n_read;
                if (n_read == 0) return;
            }
        }
        #endregion

        #region cloning
        public static ECGDataSegmentCollection IntelligentClone(ECGDataSegmentCollection another)
        {
            ECGDataSegmentCollection result = new ECGDataSegmentCollection();
            // A null collection gives an empty one. Each element must implement
            // IECGDataSegment_Internal, or the explicit cast throws.
            if (another != null)
            {
                foreach (IECGDataSegment segment in another)
                {
                    IECGDataSegment clone = ((IECGDataSegment_Internal)segment).IntelligentClone() as IECGDataSegment;
                    result.Add(clone);
                }
            }
            return result;
        }

        public static ECGDataSegmentCollection CloneWithoutUnknownLeads(ECGDataSegmentCollection another)
        {
            ECGDataSegmentCollection result = new ECGDataSegmentCollection();
            if (another != null)
            {
                foreach (IECGDataSegment segment in another)
                {
                    // Lead ID 0 marks an unknown lead, so those segments are left out of the copy.
                    if (segment.LeadID != 0)
                    {
                        IECGDataSegment clone = ((IECGDataSegment_Internal)segment).IntelligentClone() as IECGDataSegment;
                        result.Add(clone);
                    }
                }
            }
            return result;
        }
        #endregion

        #region copy out / serialization
        internal int CopyOut(Stream s_out)
        {
            using (Stream s_in = DataStream)
            {
                if (s_in != null)
                {
                    int offset = mFileOffset;
                    // Asks IoUtil.Copy for the segment's full sample bytes, starting at the file
                    // offset; the input stream is disposed when done.
                    int count = NSamples * BytesPerSample;
                    return (int)IoUtil.Copy(s_in, offset, s_out, count);
                }
                return 0;
            }
        }

        internal int CopyOut(int offset, long count, Stream s_out)
        {
            using (Stream s_in = DataStream)
            {
                if (s_in != null)
                {
                    return (int)IoUtil.Copy(s_in, offset, s_out, count);
                }
                return 0;
            }
        }

        public virtual long SerializeECGData(IErXmlFileSet fileset, out string file_name)
        {
            // The extension records the sample width, for example "b16" for 16-bit data.
            string file_extension = string.Format("b{0}", mBitsPerSample);
            return SerializeECGData(fileset, file_extension, out file_name);
        }

        protected virtual long SerializeECGData(IErXmlFileSet fileset, string file_extension, out string file_name)
        {
            long written = 0L;
            // For example, channel 1, segment 3, lead 2 and start 1500 give "1-3-2-1500.b16".
            file_name = string.Format("{0}-{1}-{2}-{3}.{4}", mChannelID, mSegmentID, mLeadID, mStartTime, file_extension);
            using (Stream s_out = fileset.CreateFile(file_name))
            {
                long count = mNSamples * BytesPerSample;
                written = CopyOut(mFileOffset, count, s_out);
            }
            return written;
        }
        #endregion

        #region IECGDataSegment_Internal implementation
        public virtual bool BigEndian
        {
            get { return mBigEndian; }
        }

        public virtual bool IsProprietary
        {
            get { return false; }
        }

        public virtual FeatureLine[] FeatureLines
        {
            get { return mFeatureLines; }
            // Null becomes an empty array, so FeatureLines never returns null.
            set { mFeatureLines = value ?? new FeatureLine[0]; }
        }

        public virtual int OverrideStartTime(int new_start_time)
        {
            int old_start_time = mStartTime;
            // Returns the previous start time; EndTime and SampleOffset shift with the new value.
            mStartTime = new_start_time;
            return old_start_time;
        }

        public virtual int OverrideNSamples(int sample_count)
        {
            int old_sample_count = mNSamples;
            // Changes only the count that GetData clamps against and EndTime uses; the stream
            // itself is not checked.
            mNSamples = sample_count;
            return old_sample_count;
        }
        #endregion IECGDataSegment_Internal implementation
    }
}
