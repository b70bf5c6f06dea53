/*
 * ECG lead segment backed by 16-bit samples in a named file of the incident case, with fixed
 * rendering hints for a 40 mm tall trace from -2 to +2. Splitting at a lead change clones the
 * segment and moves the clone's start, sample count and file offset past the split point. It then
 * truncates the original to the samples before that point.
 */
using System.IO;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
    internal class SCPLiteECGDataSegment : ECGDataSegment, IRenderingHints
    {
        public SCPLiteECGDataSegment(SCPLiteIncidentCase incident_case, string ecg_filename, int file_offset, int start_time, int n_samples, int sampling_rate, int lead_id, decimal lsb)
            : base(incident_case)
        {
            mStartTime = start_time;
            mLeadID = lead_id;
            mSampleRate = sampling_rate;
            mFileOffset = file_offset;
            mNSamples = n_samples;
            // Two bytes per sample; SplitByLeadChange relies on this when it advances the clone's
            // file offset.
            mBitsPerSample = 16;
            mLSBUnit = lsb;
            mChannelID = 0;
            //IX_0030 This must be +2mV...
            mScaleMax = 2.0M;
            //IX_0030 This must be -2mV...
            mScaleMin = -2.0M;
            mFilename = ecg_filename;
        }

        protected SCPLiteECGDataSegment(SCPLiteECGDataSegment another)
            : base(another)
        {
            // The filename is the only field this class adds, so it is copied here; the source is
            // also passed to the base constructor.
            mFilename = another.mFilename;
        }

        public void SetSegmentID(int segment_id)
        {
            mSegmentID = segment_id;
        }

        #region Object movement implementation

        protected override Stream DataStream
        {
            get
            {
                return mCase.SubDataStream(mFilename);
            }
        }

        public override IECGDataSegment_Internal IntelligentClone()
        {
            return new SCPLiteECGDataSegment(this);
        }

        public SCPLiteECGDataSegment SplitByLeadChange(int msec, int lead_id)
        {
            // A split point on either boundary or outside the segment returns null and leaves this
            // segment unchanged.
            if (msec <= StartTime || msec >= EndTime)
                return null;

            SCPLiteECGDataSegment temp = (SCPLiteECGDataSegment)IntelligentClone();
            // Example: with a start of 1000 ms and a split at 1500 ms, suppose SampleDelta yields
            // 250 for the 500 ms. A 1000-sample segment then becomes a clone of 750 samples that
            // starts 500 bytes further into the file, and this segment keeps 250.
            int sample_delta = this.SampleDelta(msec - StartTime);

            temp.mStartTime = msec;
            temp.mNSamples -= sample_delta;
            temp.mFileOffset += sample_delta * 2;//bytes per sample ...
            temp.mLeadID = lead_id;

            //adjust this ...
            mNSamples = sample_delta;
            return temp;
        }

        #endregion


        #region Implementation of IRenderingHints
        public int Ymax_mm
        {
            get
            {
                return (int)System.Math.Ceiling((double)ScaleMax / Yunit_per_mm);
            }
        }
        public int Ymin_mm
        {
            get
            {
                return (int)System.Math.Floor((double)ScaleMin / Yunit_per_mm);
            }
        }
        public float Yunit_per_mm
        {
            get
            {
                //4mV / 40mm, for 0.1mV per mm
                return (float)((mScaleMax - mScaleMin) / (decimal)(float)Yheight_mm);
            }
        }
        public float Xmsec_per_mm
        {
            get
            {
                return 40.0f;
            }
        }
        public int Yheight_mm
        {
            get
            {
                return 40;
            }
        }
        public float Ymax
        {
            get
            {
                return (float)ScaleMax;
            }
        }
        public float Ymin
        {
            get
            {
                return (float)ScaleMin;
            }
        }

        public string Yunit
        {
            get
            {
                return Unit.ToString();
            }
        }
        #endregion

        private string mFilename;
    }
}
