/*
 * Reads an HS1 case's unfiltered pad ECG from the case's "d06" data stream. The sample data starts
 * at byte 42 and uses 16-bit samples at 200 Hz, with 0.0025 per least significant bit. The start
 * time and sample count come from an ECGDataFile header read at construction. Stored samples are
 * differences, so GetData rebuilds the actual values with a running sum that also counts every
 * sample before the requested offset. SerializeECGData writes those rebuilt values two bytes each
 * into a file named from the channel, segment, lead and start time.
 */
using System;
using System.Text;
using System.IO;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    internal class HS1UnfilteredECGDataSegment : ECGDataSegment, IRenderingHints
    {
        private string mFilename;

        internal HS1UnfilteredECGDataSegment(HS1IncidentCase incident_case, int seg_id)
            : this(incident_case, seg_id, incident_case.GetDataFilename("d06"))
        {
        }

        /// <summary>
        /// GetSegmentTiming runs last because it opens DataStream, which needs mFilename. Because
        /// it is virtual, an override in a subclass runs here before that subclass's constructor
        /// body.
        /// </summary>
        protected HS1UnfilteredECGDataSegment(IncidentCase incident_case, int seg_id, string data_file_name)
            : base (incident_case)
        {
            mBigEndian = true;
            mFilename = data_file_name;
            mFileOffset = 42;
            mSampleRate = 200;
            mLSBUnit = 0.0025m;
            mLeadID = ECGLeadLUT.Lookup("padsUnfiltered");
            mChannelID = (int)ECGChannels.Case;
            mSegmentID = seg_id;
            mBitsPerSample = 16;
            mScaleMax = 2;
            mScaleMin = -2;
            GetSegmentTiming();
        }

        /// <summary>
        /// The copy gets a new segment id and resets the lead and channel, while the file name
        /// comes from the protected copy constructor.
        /// </summary>
        public HS1UnfilteredECGDataSegment(HS1UnfilteredECGDataSegment another, int new_segment_id)
            : this(another)
        {
            mLeadID = ECGLeadLUT.Lookup("padsUnfiltered");
            mChannelID = (int)ECGChannels.Case;
            mSegmentID = new_segment_id;
        }

        protected HS1UnfilteredECGDataSegment(HS1UnfilteredECGDataSegment another)
            : base(another)
        {
            mFilename = another.mFilename;
        }

        public override bool IsProprietary
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Opens the data stream, lets ECGDataFile parse its header for the start time and sample
        /// count, and disposes the stream.
        /// </summary>
        protected virtual void GetSegmentTiming()
        {
            using (Stream s = DataStream)
            {
                ECGDataFile ecg = new ECGDataFile(s);
                mStartTime = ecg.StartTime;
                mNSamples = ecg.DataLength;
            }
        }

        protected override Stream DataStream
        {
            get { return mCase.SubDataStream(mFilename); }
        }

        /// <summary>
        /// Adds the sum of all earlier stored values to the first loaded one, then folds each value
        /// into the next. For example, with stored values [2,1,-1,4,0,3], offset 3 and count 3,
        /// preSum is 2 and the loaded [4,0,3] become [6,6,9].
        /// </summary>
        public override int GetData(int offset, int count, ref int[] data, int out_offset)
        {
            CheckGetDataArguments(offset, ref count, data, out_offset);
            int preSum = PreSum(offset);
            int n = loadData(offset, data, out_offset, count);
            data[out_offset] += preSum;
            for (int i = 1; i < n; ++i)
            {
                data[out_offset + 1] += data[out_offset];
                ++out_offset;
            }
            return n;
        }

        /// <summary>
        /// Loads every sample before data_start on each call, so the cost grows with the offset. An
        /// offset of 0 or less returns 0.
        /// </summary>
        private int PreSum(int data_start)
        {
            if (data_start <= 0)
            {
                return 0;
            }

            int preSum = 0;
            int[] prevData = new int[data_start];
            int count = loadData(0, prevData, 0, data_start);
            for (int i = 0; i < count; ++i)
            {
                preSum += prevData[i];
            }
            return preSum;
        }

        #region IECGDataSegment_Internal methods/properties

        public override IECGDataSegment_Internal IntelligentClone()
        {
            return new HS1UnfilteredECGDataSegment(this);
        }

        #endregion

        #region IRenderingHints Members

        /// <summary>
        /// With ScaleMax 2, ScaleMin -2 and a height of 40 mm, Yunit_per_mm is 0.1, so Ymax_mm is
        /// 20 and Ymin_mm is -20.
        /// </summary>
        public int Ymax_mm
        {
            get { return (int)Math.Ceiling((double)ScaleMax / Yunit_per_mm); }
        }

        public int Ymin_mm
        {
            get { return (int)Math.Floor((double)ScaleMin / Yunit_per_mm); }
        }

        public float Yunit_per_mm
        {
            get { return (float)((mScaleMax - mScaleMin) / Yheight_mm); }
        }

        /// <summary>
        /// A fixed horizontal scale of 40 ms per millimetre.
        /// </summary>
        public float Xmsec_per_mm
        {
            get { return (float)40; }
        }
        public int Yheight_mm
        {
            get { return (int)40; }
        }
        
        public float Ymax
        {
            get { return (float)ScaleMax; }
        }

        public float Ymin
        {
            get { return (float)ScaleMin; }
        }
        
        public string Yunit
        {
            get { return Unit.ToString(); }
        }

        #endregion

        /// <summary>
        /// Reports false, while the constructor sets mBigEndian to true.
        /// </summary>
        public override bool BigEndian
        {
            get { return false; }
        }

        /// <summary>
        /// Rebuilds every sample from 0 and keeps only the first two bytes that BitConverter gives
        /// for each int. On a little-endian machine those are the low bytes, so 300 is written as
        /// 0x2C, 0x01. Values outside the 16-bit range lose their upper bits. Returns the bytes
        /// written, or 0 with no file created when there is no data.
        /// </summary>
        protected override long SerializeECGData(IErXmlFileSet fileset, string file_extension, out string file_name)
        {
            int nData = 0;
            file_name = string.Format("{0}-{1}-{2}-{3}.{4}", mChannelID, mSegmentID, mLeadID, mStartTime, file_extension);
            int[] data = new int[mNSamples];
            nData = GetData(0, ref data);
            if (nData > 0)
            {
                int buf_sz = nData * 2;
                byte[] buf = new byte[buf_sz];
                int idx = 0;
                for (int i = 0; i < nData; ++i)
                {
                    byte[] be = BitConverter.GetBytes(data[i]);
                    buf[idx++] = be[0];
                    buf[idx++] = be[1];
                }
                using (Stream s = fileset.CreateFile(file_name))
                {
                    s.Write(buf, 0, buf_sz);
                }
                return buf_sz;
            }
            return 0;
        }

        /// <summary>
        /// Uses "pads" as the file extension.
        /// </summary>
        public override long SerializeECGData(IErXmlFileSet fileset, out string file_name)
        {
            return SerializeECGData(fileset, "pads", out file_name);
        }
    }
}
