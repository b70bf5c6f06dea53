/*
 * Describes a 16-bit ECG waveform at 200 samples per second, stored in an FR2 case's ".d06"
 * member. Samples are read through the inherited ECGDataSegment machinery from DataStream,
 * starting at mFileOffset. The constructor binds the segment to the first ".d06" member of the
 * case, and the copy constructors carry that member name into clones and edited segments.
 * SerializeECGData writes the samples to an ErXml file set as a raw file of two bytes per sample.
 * The IRenderingHints properties give a fixed 40 mm grid over the -2 to 2 scale range.
 */
using System;
using System.IO;


using Zentevik.LanmeBex.DataSDK.ErXml;

using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.FR2
{
    internal class FR2UnfilteredECGDataSegment : ECGDataSegment, IRenderingHints
    {
        public readonly string ECGFilenameExtension = ".d06";

        private string mFilename = null;

        public FR2UnfilteredECGDataSegment(FR2IncidentCase incident_case, int segment_id, int start_msec, 
                                            int n_samples, int file_offset) : base(incident_case)
        {
            mBigEndian = true;

            mFileOffset = file_offset;
            mStartTime = start_msec;
            mSampleRate = 200;
            mNSamples = n_samples;
            mBitsPerSample = 16;
            mLeadID = ECGLeadLUT.Lookup("padsUnfiltered");
            // One count is 1/4000 of a unit, so a raw value of 8000 reaches ScaleMax of 2.0.
            mLSBUnit = 1 / 4000M;
            mScaleMax = 2.0M;
            mScaleMin = -2.0M;
            mChannelID = 4; // there is som indication of ecg sequence id in the HED filename
            mSegmentID = segment_id;

            // Only the first member with this extension is used. A case without one cannot build a
            // segment and the constructor throws, so mFilename is non-null on every instance made
            // here.
            string[] filenames = incident_case.GetMembersOfExtension(ECGFilenameExtension);
            if (filenames != null && filenames.Length > 0)
            {
                mFilename = filenames[0];
            }
            else
            {
                throw new FileNotFoundException(string.Format("FR2 ecg file {0} not found in case {1}", ECGFilenameExtension, incident_case.IncidentCaseId));
            }
        }
        /// <summary>
        /// Starts from a full copy of another, including its member name, then restores the
        /// unfiltered lead and channel and applies the new id, so a copy taken from a subclass
        /// instance that changed them still reports the unfiltered lead.
        /// </summary>
        public FR2UnfilteredECGDataSegment(FR2UnfilteredECGDataSegment another, int new_segment_id):this(another)
        {
            // new segments created from an in memory segment when editing
			mLeadID = ECGLeadLUT.Lookup("padsUnfiltered");
            mChannelID = 4; // there is som indication of ecg sequence id in the HED filename
            mSegmentID = new_segment_id;
        }
        /// <summary>
        /// Creates a new instance of FR2UnfilteredECGDataSegment which is a copy
        /// of the instance passed as argument. Needed for cloning.
        /// </summary>
        /// <param name="another">The instance to copy.</param>
        protected FR2UnfilteredECGDataSegment(FR2UnfilteredECGDataSegment another)
            : base(another)
        {
            // Clones read the same case member as the segment they were copied from.
            this.mFilename = another.mFilename;
        }
        public override bool IsProprietary
        {
            get { return true; }
        }
        protected override Stream DataStream
        {
            get 
            {
                // Returns null only when mFilename is null; otherwise each access asks the case
                // for a new sub-stream over the member.
                if (mFilename != null)
                {
                    return mCase.SubDataStream(mFilename);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Example with the fixed values: Yunit_per_mm is (2 - (-2)) / 40 = 0.1 units per mm, so
        /// Ymax_mm is ceil(2 / 0.1) = 20 and Ymin_mm is floor(-2 / 0.1) = -20. Ceiling and Floor
        /// round outward, so the millimetre range always covers ScaleMax and ScaleMin.
        /// </summary>
        public int Ymax_mm { get { return (int)Math.Ceiling((double)ScaleMax / Yunit_per_mm); } }
        public int Ymin_mm { get { return (int)Math.Floor((double)ScaleMin / Yunit_per_mm); } }
        public float Yunit_per_mm { get { return (float)((ScaleMax - ScaleMin) / Yheight_mm); } }
        public float Xmsec_per_mm { get { return 40f; } }
        public int Yheight_mm { get { return 40; } }  // Not certain on this number

        public float Ymax { get { return (float)ScaleMax; } }
        public float Ymin { get { return (float)ScaleMin; } }
        public string Yunit { get { return Unit.ToString(); } }

        public override IECGDataSegment_Internal IntelligentClone()
        {
            return new FR2UnfilteredECGDataSegment(this);
        }

        public override bool BigEndian { get { return false; } } // performance work around needed since HeDataParser assumed big-endian

        protected override long SerializeECGData(IErXmlFileSet fileset, string file_extension, out string file_name)
        {
            int count = 0;
            // Example: channel 4, segment 3, lead L, start 1500 ms and extension "pads" give
            // "4-3-L-1500.pads".
            file_name = string.Format("{0}-{1}-{2}-{3}.{4}", mChannelID, mSegmentID, mLeadID, mStartTime, file_extension);
            int[] values = new int[mNSamples];
            // The whole segment is read from sample 0. When nothing comes back, no file is created
            // and 0 is returned.
            count = GetData(0, ref values);
            if (count > 0)
            {
                int byteLen = count * 2;    // 16 bits (2 byte) per sample
                byte[] buf = new byte[byteLen];
                int bufOffset = 0;
                for (int i = 0; i < count; i++)
                {
                    // BitConverter returns the int's bytes in machine order; on a little-endian
                    // machine bytes[0] and bytes[1] are the low 16 bits, written low byte first.
                    byte[] bytes = BitConverter.GetBytes(values[i]);
                    // copy 16 bits
                    buf[bufOffset] = bytes[0];
                    bufOffset++;
                    buf[bufOffset] = bytes[1];
                    bufOffset++;
                }
                using (Stream f = fileset.CreateFile(file_name))
                {
                    f.Write(buf, 0, byteLen);
                }
                // The result is the number of bytes written; for example, 1000 samples give 2000
                // bytes.
                return byteLen;
            }
            else
                return 0;
        }
        public override long SerializeECGData(IErXmlFileSet fileset, out string file_name)
        {
            return SerializeECGData(fileset, "pads", out file_name);
        }
    }
}
