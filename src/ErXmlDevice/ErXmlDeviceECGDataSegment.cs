/*
 * Reads one ECG lead's waveform description from an ErXml waveform document and supplies the
 * fields the base segment class needs to read samples from a data file inside the incident case.
 * Either constructor fills the shared base fields: one from a raw XmlElement, one from the
 * deserialized waveFormListWaveForm object. Both end by mapping the lead name to a lead ID. The
 * base class opens the stream through DataStream when samples are requested, and IRenderingHints
 * derives a display scale from the segment's min/max range over a fixed 40 mm trace height.
 */
using System;
using System.IO;
using System.Xml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.ErXmlDevice
{
    // ErXml device-independent implementation of ECG wave form data segment
    internal class ErXmlDeviceECGDataSegment : ECGDataSegment, IRenderingHints
    {
        #region private fields
        /// <summary>
        /// Byte length of the sample data, taken from the document or derived from the sub-stream
        /// size; it is divided by BytesPerSample to give the sample count.
        /// </summary>
        private int mLength;
        private bool mCompressed;
        private string mFilename;
        private float mUnitPerMM = 1f;
        /// <summary>
        /// Lead name from the waveform "type" value; MapECGLead turns it into mLeadID.
        /// </summary>
        protected string mLeadName = string.Empty;
        #endregion private fields

        #region public implementation methods
        [Obsolete("Should migrate to use the ErXml waveformListWaveForm parsing", false)]
        public ErXmlDeviceECGDataSegment(IncidentCase incident_case, XmlElement elm) : base(incident_case) 
        {
            try 
            {
                // Segment fields are parsed only when an externalFile child with a non-empty
                // fileName exists; otherwise the check after the try block throws.
                XmlNode n_data_file = XmlUtil.FindChildElement(elm, "externalFile");
                if (n_data_file != null) 
                {
                    mFilename = ((XmlElement)n_data_file).GetAttribute("fileName");
                    if (mFilename.Length != 0) 
                    {
                        XmlParseUtil.ParseXmlAttribute(elm, "msecs", out mStartTime);
                        XmlParseUtil.ParseXmlAttribute(elm, "bitsPerSample", out mBitsPerSample, 16);
                        XmlParseUtil.ParseXmlAttribute(elm, "sampleRate", out mSampleRate, 500);
                        XmlParseUtil.ParseXmlAttribute(elm, "fileOffset", out mFileOffset, 0);
                        XmlParseUtil.ParseXmlAttribute(elm, "bigEndianFlag", out mBigEndian, true);
                        XmlParseUtil.ParseXmlAttribute(elm, "compressed", out mCompressed, false);
                        XmlParseUtil.ParseXmlAttribute(elm, "id", out mSegmentID, -1);
                        XmlParseUtil.ParseXmlAttribute(elm, "channelID", out mChannelID, 0);
                        // Without a "length" attribute the length is whatever the named sub-stream
                        // holds past the file offset, clamped at zero. For example, a 10000-byte
                        // stream at offset 24 gives 9976 bytes, which is 4988 samples at 16 bits.
                        if (! XmlParseUtil.ParseXmlAttribute(elm, "length", out mLength)) 
                        {
                            mLength = (int) mCase.SubDataStreamLength(mFilename) - mFileOffset;
                            if (mLength < 0) mLength = 0;
                        }
                        // Integer division drops any trailing partial sample.
                        mNSamples = mLength / BytesPerSample;
                        mLeadName = elm.GetAttribute("type");
                        XmlNode n_scale = XmlUtil.FindChildElement(elm, "scale");
                        if (n_scale != null) 
                        {
                            XmlElement scl = (XmlElement)n_scale;
                            XmlParseUtil.ParseXmlAttribute(scl, "scaleUnits", out mUnit, MeasurementUnit.mV);
                            XmlParseUtil.ParseXmlAttribute(scl, "lsbValue", out mLSBUnit, 1.0m);
                            XmlParseUtil.ParseXmlAttribute(scl, "scaleUnitsPerMM", out mUnitPerMM, 1.0f);
                            XmlParseUtil.ParseXmlAttribute(scl, "scaleMax", out mScaleMax, 1.0m);
                            XmlParseUtil.ParseXmlAttribute(scl, "scaleMin", out mScaleMin, 1.0m);
                            // Feature lines not used by code in this location
                        }
                    }
                }
            } catch (Exception ex) 
            {
                TraceLog.LogError("Unexpected error processing waveFrom exception: {1}", ex);
                // The parse failure is logged here and rethrown unchanged, so the caller sees the
                // original exception type.
                throw;
            }

            if (mFilename == null || mFilename.Length == 0) 
            {
                Exception ex = new LanmeBexException("wave data file name not specified");
                TraceLog.LogException(ex);
                throw ex;
            }

            // MapECGLead is virtual and called from the constructor, so a subclass override runs
            // before that subclass's own constructor body has set its fields.
            MapECGLead();
        }

        public ErXmlDeviceECGDataSegment(IncidentCase incident_case, waveFormListWaveForm wave_form) : base(incident_case)
        {
            // When there is no external file name, the data fields keep the base-class defaults
            // and only the lead mapping below runs; unlike the XmlElement constructor, nothing is
            // thrown.
            if (wave_form.externalFile != null && !string.IsNullOrEmpty(wave_form.externalFile.fileName))
            {
                mFilename = wave_form.externalFile.fileName;

                mStartTime = (int) wave_form.msecs;
                mBitsPerSample = wave_form.bitsPerSample;
                mSampleRate = wave_form.sampleRate;
                // The *Specified flags tell an absent optional value from an explicit zero or
                // false; absent values fall back to offset 0, big-endian and uncompressed.
                mFileOffset = (int) (wave_form.fileOffsetSpecified ? wave_form.fileOffset : 0L);
                mBigEndian = wave_form.bigEndianFlagSpecified ? wave_form.bigEndianFlag : true;
                mCompressed = wave_form.compressedSpecified ? wave_form.compressed : false;
                mSegmentID = wave_form.id;
                mChannelID = wave_form.channelID;

                if (wave_form.lengthSpecified)
                    mLength = (int) wave_form.length;
                else
                {
                    mLength = (int) mCase.SubDataStreamLength(mFilename) - mFileOffset;
                    if (mLength < 0)
                        mLength = 0;
                }

                mNSamples = mLength / BytesPerSample;
                mLeadName = wave_form.type;

                waveFormListWaveFormScale scale = wave_form.scale;
                if (scale != null)
                {
                    try
                    {
                        // Unit names are matched case-insensitively; a name outside
                        // MeasurementUnit falls back to millivolts instead of failing the whole
                        // segment.
                        mUnit = (MeasurementUnit) Enum.Parse(typeof(MeasurementUnit), scale.scaleUnits, true);
                    }
                    catch (Exception)
                    {
                        mUnit = MeasurementUnit.mV;
                    }
                    mLSBUnit = (decimal)scale.lsbValue;
                    mUnitPerMM = scale.scaleUnitsPerMMSpecified ? scale.scaleUnitsPerMM : 1.0f;
                    mScaleMax = (decimal)scale.scaleMax;
                    mScaleMin = (decimal)scale.scaleMin;

                    waveFormListWaveFormScaleFeatureLine[] flines = scale.featureLine;
                    // Feature lines are assigned only after every entry parses; one bad line type
                    // discards them all and leaves the base default empty array.
                    if (flines != null && flines.Length > 0)
                        try
                        {
                            System.Collections.ArrayList result = new System.Collections.ArrayList();
                            for (int i = 0; i < flines.Length;i++)
                            {
                                waveFormListWaveFormScaleFeatureLine fl = flines[i];

                                FeatureLineType type = (FeatureLineType)Enum.Parse(typeof (FeatureLineType), fl.lineType, true);
                                float v = fl.scaleValue;
                                result.Add(new FeatureLine(type, v));
                            }
    
                            mFeatureLines = (FeatureLine[]) result.ToArray(typeof (FeatureLine));
                        }
                        catch (Exception)
                        {
                            TraceLog.LogWarning("Error parsing feature line, ignoring them");
                        }
                }
            }
            MapECGLead();
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Copies only the fields this class adds; the base copy constructor carries the shared
        /// metadata and starts the clone with no open stream.
        /// </summary>
        protected ErXmlDeviceECGDataSegment(ErXmlDeviceECGDataSegment another) : base((ECGDataSegment)another) 
        {
            mLength = another.mLength;
            mUnitPerMM = another.mUnitPerMM;
            mCompressed = another.mCompressed;
            mFilename = another.mFilename;
            mLeadName = another.mLeadName;
        }

        #endregion

        #region protected implementation methods

        /// <summary>
        /// Unknown names are handled by ECGLeadLUT.Lookup; CloneWithoutUnknownLeads later drops
        /// segments whose lead ID is 0.
        /// </summary>
        protected virtual void MapECGLead()
        {
            mLeadID = ECGLeadLUT.Lookup(mLeadName);
        }

        #endregion protected implementation methods

        #region ECGDataSegment implementation
        protected override Stream DataStream 
        {
            // The case is asked for the named sub-stream on every get; the base class closes what
            // it receives after each read or copy.
            get { return mCase.SubDataStream(mFilename);}
        }
        #endregion ECGDataSegment implementation

        #region IRenderingHints implementation, mostly using device defaults
        public int Ymax_mm
        {
            // With ScaleMax 2 and ScaleMin -2, Yunit_per_mm is 4/40 = 0.1, so this gives
            // ceil(2/0.1) = 20 mm and Ymin_mm gives floor(-2/0.1) = -20 mm.
            get { return (int) Math.Ceiling((double)ScaleMax / Yunit_per_mm); }
        }

        public int Ymin_mm
        {
            get { return (int) Math.Floor((double)ScaleMin / Yunit_per_mm); }
        }

        public float Yunit_per_mm
        {
            // The full scale range is spread over the fixed Yheight_mm of 40 mm instead of using
            // the parsed scaleUnitsPerMM.
            get { return (float)((mScaleMax - mScaleMin) / Yheight_mm); }
        }

        public float Xmsec_per_mm
        {
            get { return 40f; }
        }

        public int Yheight_mm
        {
            get { return 40; }
        }
        
        public float Ymax
        {
            get { return (float) ScaleMax; }
        }

        public float Ymin
        {
            get { return (float) ScaleMin; }
        }

        public string Yunit
        {
            get { return Unit.ToString(); }
        }
        #endregion IRenderingHints

        #region IECGDataSegment_Internal implementation
        public override IECGDataSegment_Internal IntelligentClone() 
        {
            // The clone shares the case and file name but keeps its own stream position, so it can
            // be read independently of this segment.
            return new ErXmlDeviceECGDataSegment(this);
        }
        #endregion IECGDataSegment_Internal implementation

   }
}
