/*
 * Proprietary pacing-channel segment of 16-bit samples read from a named file of the incident
 * case, measured in ohms on channel 1 and rendered as a 40 mm tall trace from -500 to +500. Unlike
 * the ECG segment, it takes its segment id in the constructor and its lead id from the lookup
 * table under "pci".
 */
using System.IO;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
    internal class SCPLitePCIDataSegment : ECGDataSegment, IRenderingHints
    {
        public SCPLitePCIDataSegment(int segment_id, SCPLiteIncidentCase incident_case, string pci_filename, int file_offset, int start_time, int n_samples, int sampling_rate, decimal lsb)
            : base(incident_case)
        {
            mStartTime = start_time;
            mLeadID = ECGLeadLUT.Lookup("pci");

            mSampleRate = sampling_rate;
            mFileOffset = file_offset;
            mNSamples = n_samples;
            mBitsPerSample = 16;
            mLSBUnit = lsb;
            mUnit = MeasurementUnit.ohms;
            mScaleMax = new decimal(500);
            mScaleMin = new decimal(-500);
            // ECG segments in this code use channel 0; pacing data is set to 1.
            mChannelID = 1; // SCP pacing channel id defined by us ...
            mSegmentID = segment_id;

            mFilename = pci_filename;
        }

        protected SCPLitePCIDataSegment(SCPLitePCIDataSegment another)
            : base(another)
        {
            // The filename is the only field this class adds, so it is copied here; the source is
            // also passed to the base constructor.
            mFilename = another.mFilename;
        }


        #region Object movement implementation

        public override bool IsProprietary
        {
            get
            {
                return true;
            }
        }

        protected override Stream DataStream
        {
            get
            {
                // The stream is fetched from the case by filename each time this property is read.
                return mCase.SubDataStream(mFilename);
            }
        }

        public override IECGDataSegment_Internal IntelligentClone()
        {
            return new SCPLitePCIDataSegment(this);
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
                // 1000 ohms across 40 mm gives 25 ohms per mm, so Ymax_mm is ceil(500/25) = 20 and
                // Ymin_mm is -20.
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
