/*
 * Models device data loaded from incident cases: vital waveform segments read from sub-streams of
 * a case, plus event, measurement and trending types for temperature, alarm limits, status and
 * time updates. VitalDataSegment takes its metadata from a waveForm element and its bytes from
 * IncidentCase.SubDataStream. It decodes packed 16-bit samples into scaled floats with a status
 * for each sample, and it can also copy its raw bytes into an ErXml file set. Cloning copies the
 * metadata but not any open stream, so each clone reads on its own. When serialized, the event
 * classes add their own parameters after the base event's.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    using System;
    using System.IO;
    using Zentevik.LanmeBex.DataSDK;
    using Zentevik.LanmeBex.DataSDK.Common;
    using Zentevik.LanmeBex.DataSDK.ErXml;
    using Zentevik.LanmeBex.DataSDK.ErXmlDevice;

    /// <summary>
    /// Raised when a loader meets data it does not handle. One constructor takes a free-text
    /// reason; the other names the device the data came from, which goes first in the message,
    /// followed by the loader.
    /// </summary>
    internal class UncongenialException : LanmeBexException
    {
        public UncongenialException(string loader_device_type, string msg)
            : base("{0}: not supported data - {1}", loader_device_type, msg)
        {
        }
        public UncongenialException(string loader_device_type, IDeviceInfo data_device_type)
            : base("Data from {0} is not supported by {1}", data_device_type, loader_device_type)
        {
        }
    }

    /// <summary>
    /// A vital waveform stored as raw samples inside one named sub-stream of an incident case,
    /// starting at a byte offset and spanning a known length in bytes.
    /// </summary>
    internal class VitalDataSegment : Disposable, IVitalDataSegment, IVitalDataSegment_Internal
    {
        /// <summary>
        /// Channel IDs below this value are shifted up by it, so channel 3 becomes 103, while 100
        /// or more is kept as is.
        /// </summary>
        private const int VitalChannelFloor = 100;

        #region IVitalDataSegment implementation

        public int StartTime
        {
            get { return mStartTime; }
        }
        public int EndTime
        {
            get
            {
                // A zero sample rate gives an empty span, so EndTime equals StartTime and
                // MSecDelta is not called with a zero rate.
                if (SampleRate == 0)
                {
                    return mStartTime;
                }
                return mStartTime + ECGDataSegment.MSecDelta(mNSamples, mSampleRate);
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
        public int SourceLeadID
        {
            get { return mLeadID; }
        }
        public decimal LSBUnit
        {
            get { return mLSBUnit; }
        }
        public MeasurementUnit Unit
        {
            get { return mUnit; }
        }
        public int SegmentID
        {
            get { return mSegmentID; }
        }
        #endregion

        /// <summary>
        /// Derived from the declared bit depth through ECGDataSegment.NBytesPerSample. loadData
        /// decodes only segments where this is 2.
        /// </summary>
        public int BytesPerSample
        {
            get { return ECGDataSegment.NBytesPerSample(mBitsPerSample); }
        }

        #region IVitalDataSegment_Internal implementation (IECGDataSegment_Internal)
        public bool BigEndian { get { return mBigEndian; } }
        public int ChannelID { get { return mChannelID; } }
        #endregion

        public VitalDataSegment(IncidentCase incident_case, waveFormListWaveForm wave_form)
        {                
            mCase = incident_case;

            // The sample bytes live in an external file of the case, so a segment without its name
            // cannot be read. The error is logged before it is thrown.
            if (wave_form.externalFile == null || string.IsNullOrEmpty(wave_form.externalFile.fileName))
            {
                var e = new LanmeBexException("vital wave data file name not specified");
                TraceLog.LogException(e);
                throw e;
            }
            mFilename       = wave_form.externalFile.fileName;
            mStartTime      = (int) wave_form.msecs;
            mBitsPerSample  = wave_form.bitsPerSample;
            mSampleRate     = wave_form.sampleRate;
            // An absent offset means the data starts at byte 0 of the file. An absent byte-order
            // flag means big-endian.
            mFileOffset     = (int)(wave_form.fileOffsetSpecified ? wave_form.fileOffset : 0);
            mBigEndian      = (wave_form.bigEndianFlagSpecified ? wave_form.bigEndianFlag : true);
            mSegmentID      = wave_form.id;
            mChannelID      = wave_form.channelID;
            if (mChannelID < VitalChannelFloor)
            {
                mChannelID += VitalChannelFloor;
            }

            // Without an explicit length, the segment runs from the offset to the end of the
            // sub-stream, clamped at zero. For example, a 1000-byte stream with offset 200 gives
            // 800 bytes, which at 2 bytes per sample is 400 samples.
            if (wave_form.lengthSpecified)
            {
                mLength = (int)wave_form.length;
            }
            else
            {
                mLength = (int)(mCase.SubDataStreamLength(mFilename)) - mFileOffset;
                if (mLength < 0)
                {
                    mLength = 0;
                }
            }

            // Integer division drops a trailing partial sample.
            mNSamples       = mLength / BytesPerSample;
            mLeadID         = ECGLeadLUT.Lookup(wave_form.type);

            waveFormListWaveFormScale scale = wave_form.scale;
            if (scale != null)
            {
                // Unit names are matched case-insensitively, and an unknown name falls back to
                // none rather than failing the segment. Without a scale element the unit stays
                // none and the LSB stays 1.0.
                try
                {
                    mUnit = (MeasurementUnit)Enum.Parse(typeof(MeasurementUnit), scale.scaleUnits, true);
                }
                catch (Exception)
                {
                    mUnit = MeasurementUnit.none;
                }
                mLSBUnit       = (decimal) scale.lsbValue;
            }
        }
        /// <summary>
        /// Copies all metadata but starts with no open stream and position 0, so the copy reads
        /// through its own stream and never shares read state with the source.
        /// </summary>
        public VitalDataSegment(VitalDataSegment another)
        {
            mCase               = another.mCase;
            mStartTime          = another.mStartTime;
            mSampleRate         = another.mSampleRate;
            mNSamples           = another.mNSamples;
            mBitsPerSample      = another.mBitsPerSample;
            mLeadID             = another.mLeadID;
            mLSBUnit            = another.mLSBUnit;
            mUnit               = another.mUnit;
            mChannelID          = another.mChannelID;
            mSegmentID          = another.mSegmentID;
            mBigEndian          = another.mBigEndian;
            mFileOffset         = another.mFileOffset;
            mCurrentPositionInSegment = 0;
            mFilename           = another.mFilename;
            mLength             = another.mLength;
            mDataStream         = null;
        }

        /// <summary>
        /// Only the lazily opened data stream is owned here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mDataStream != null)
            {
                mDataStream.Dispose();
                mDataStream = null;
            }
        }

        #region - Data Operation

        /// <summary>
        /// Allocates arrays of exactly count elements and fills them from index 0. The return value
        /// is the number of samples decoded, which is less than count when the data ends early.
        /// </summary>
        public int GetData(int offset, int count, out float[] data, out VitalSampleStatus[] data_status)
        {
            data        = new float[count];
            data_status = new VitalSampleStatus[count];
            return GetData(offset, count, ref data, ref data_status, 0);
        }

        /// <summary>
        /// Writes into the caller's arrays starting at out_offset, so each array must hold at least
        /// out_offset plus count elements.
        /// </summary>
        public int GetData(int offset, int count, ref float[] data, ref VitalSampleStatus[] data_status, int out_offset)
        {
            return loadData(offset, data, data_status, out_offset, count);
        }

        /// <summary>
        /// Reads as many samples as data can hold, so data_status must be at least as long as data.
        /// </summary>
        public int GetData(int offset, ref float[] data, ref VitalSampleStatus[] data_status)
        {
            return GetData(offset, data.Length, ref data, ref data_status, 0);
        }

        /// <summary>
        /// Opens a new stream on every access. loadData and CopyOut each close the stream they get.
        /// </summary>
        protected Stream DataStream
        {
            get
            {
                return mCase.SubDataStream(mFilename);
            }
        }

        /// <summary>
        /// Reads count samples starting at sample index offset, decodes them and stores them from
        /// out_offset on. The finally block closes and clears the stream before returning, so each
        /// call reopens the sub-stream and seeks to mFileOffset plus offset times BytesPerSample.
        /// </summary>
        protected int loadData(int offset, float[] data, VitalSampleStatus[] data_status, int out_offset, int count)
        {
            // A request behind the current read position cannot be served by reading forward, so
            // the stream is dropped and reopened from the start.
            if (mDataStream != null && offset < mCurrentPositionInSegment)
            {
                mDataStream.Close();
                mDataStream                 = null;
                mCurrentPositionInSegment   = 0;
            }
        
            try
            {
                if (mDataStream == null)
                {
                    mDataStream = DataStream;                    
                    int seek_offset = mFileOffset + BytesPerSample * offset;
                    IoUtil.Seek(mDataStream, seek_offset);
                    mCurrentPositionInSegment = offset;
                }

                // When DataStream gives no stream, nothing is read.
                if (mDataStream == null)
                {
                    return 0;
                }

                // Skips forward from the current position to the requested sample. Right after
                // opening, this distance is zero.
                IoUtil.Seek(mDataStream, BytesPerSample * (offset - mCurrentPositionInSegment) );
                mCurrentPositionInSegment = offset;

                byte[] raw_data     = new byte[BytesPerSample * count];
                int    to_read      = raw_data.Length;
                int    bytes_read   = 0;
                // Stream.Read may return fewer bytes than asked, so reading loops until the buffer
                // is full or the stream ends.
                while (to_read > 0)
                {
                    int r = mDataStream.Read(raw_data, bytes_read, to_read);
                    if (r <= 0)
                    {
                        // EOF
                        mDataStream.Close();
                        mDataStream = null;
                        break;
                    }

                    to_read      -= r;
                    bytes_read   += r;
                }

                if (bytes_read > 0)
                {
                    // Only whole samples count: 7 bytes read at 2 bytes per sample gives 3
                    // samples.
                    count = bytes_read / BytesPerSample;
                    mCurrentPositionInSegment += count;
                    ByteBuffer buffer;
                    if (mBigEndian)
                    {
                        buffer  = new BigEndianByteBuffer(raw_data);
                    }
                    else
                    {
                        buffer  = new LittleEndianByteBuffer(raw_data);
                    }
                    if (2 == BytesPerSample)
                    {
                        int i = 0;
                        for (int c = 0; c < count; out_offset++, c++)
                        {
                            ushort raw_value;
                            buffer.GetValueAt(i, out raw_value);
                            i += 2;
                            
                            // Each 16-bit word packs a 12-bit value in the low bits and a status
                            // nibble in the high bits: 0 is valid, 1 is questionable, and 2 or any
                            // other nibble is invalid. For example, 0x1234 gives value 0x234 = 564
                            // with status Questionable, which becomes 282 with an LSB of 0.5.
                            int value = (raw_value & 0x0FFF);

                            VitalSampleStatus status = VitalSampleStatus.Valid;
                            switch (raw_value & 0xF000)
                            {
                                case 0x0000:
                                    status = VitalSampleStatus.Valid;
                                    break;
                                case 0x1000:
                                    status = VitalSampleStatus.Questionable;
                                    break;
                                case 0x2000:
                                    status = VitalSampleStatus.Invalid;
                                    break;
                                default:
                                    status = VitalSampleStatus.Invalid;
                                    break;
                            }
                            // Scaling is done in decimal before narrowing to float.
                            data[out_offset]        = (float) ((decimal)value * mLSBUnit);
                            data_status[out_offset] = status;
                        }
                    }
                    else
                    {
                        // Other sample widths have no decoding here, so the call reports zero
                        // samples.
                        TraceLog.LogError("unexpected vital data size of {0} per sample, loadData failed", BytesPerSample);
                        return 0;
                    }

                    return count;
                }
                return 0;
            }
            finally
            {
                // Leaves no stream open between calls, whether reading succeeded, hit the end of
                // the data or threw.
                if (mDataStream != null)
                {
                    // Not to leave it opened.
                    mDataStream.Close();
                    mDataStream = null;
                }
            }
        }

        #endregion

        #region - Vital Stuff

        /// <summary>
        /// Builds a new collection of clones, one per element, and a null input gives an empty
        /// collection. Every element must implement IVitalDataSegment_Internal, or the cast throws.
        /// </summary>
        public static VitalDataSegmentCollection IntelligentClone(VitalDataSegmentCollection another)
        {
            VitalDataSegmentCollection vec = new VitalDataSegmentCollection();
            if (another != null)
            {
                IVitalDataSegment clone;
                foreach (IVitalDataSegment vs in another)
                {
                    clone = ((IVitalDataSegment_Internal) vs).IntelligentClone() as IVitalDataSegment;
                    vec.Add(clone);
                }
            }
            return vec;
        }

        #endregion

        #region - private Member

        private IncidentCase         mCase;
        private int                  mStartTime;
        private int                  mSampleRate;
        private int                  mNSamples;
        private int                  mBitsPerSample;
        private int                  mLeadID;
        private int                  mChannelID;
        private decimal              mLSBUnit           = 1.0m;
        private MeasurementUnit      mUnit              = MeasurementUnit.none;
        private int                  mSegmentID         = -1;
        private bool                 mBigEndian;   // false for little endian byte order
        private int                  mFileOffset;
        private string               mFilename;
        private int                  mLength;

        private Stream               mDataStream;
        private int                  mCurrentPositionInSegment;   // updated by loadData
        #endregion

        #region IVitalDataSegment_Internal Members

        /// <summary>
        /// Returns an independent copy through the copy constructor.
        /// </summary>
        public virtual IVitalDataSegment_Internal IntelligentClone()
        {
            return new VitalDataSegment(this);
        }

        public int BitsPerSample
        {
            get
            {
                return mBitsPerSample;
            }
        }

        public long SerializeData(IErXmlFileSet fileset, out string file_name)
        {
            // The extension records the bit depth, for example v16 for 16 bits per sample.
            string file_extension = String.Format("v{0}", mBitsPerSample);
            return SerializeData(fileset, file_extension, out file_name);
        }

        private long SerializeData(IErXmlFileSet fileset, string file_extension, out string file_name)
        {
            long count = 0;
            // The name is channel-segment-lead-start. For example, channel 103, segment 5, lead 2,
            // start 1000 msec and 16 bits give 103-5-2-1000.v16.
            file_name = string.Format("{0}-{1}-{2}-{3}.{4}", mChannelID, mSegmentID, mLeadID, mStartTime, file_extension);

            using (Stream s_out = fileset.CreateFile(file_name))
            {
                // Copies only the whole samples counted in NSamples, raw and undecoded, starting
                // at the segment's byte offset. Returns the number of bytes copied.
                long len = mNSamples * BytesPerSample;
                count = CopyOut(mFileOffset, len, s_out);
            }
            return count;
        }

        private int CopyOut(int offset, long count, Stream s_out)
        {
            // Uses its own stream from DataStream, separate from the one loadData keeps, and
            // disposes it here. A missing stream copies nothing.
            using (Stream s_in = DataStream)
            {
                return(s_in == null) ? 0 : (int) IoUtil.Copy(s_in, offset, s_out, count);
            }
        }
        #endregion
    }

    /// <summary>
    /// A trending point that carries a mean, a minimum and a maximum. The mean is the base class
    /// measurement, while min and max are held here.
    /// </summary>
    internal abstract class VitalTrendingTriplet : VitalTrending, IVitalTrendingTriplet
    {
        #region IVitalTrendTriplet implementaion

        public IMeasurement Mean { get { return this.mMeasurement; } }

        public IMeasurement Max
        {
            get { return mMaxMeasurement; }
        }

        public IMeasurement Min
        {
            get { return mMinMeasurement; }
        }
        #endregion


        protected VitalTrendingTriplet(int msec, Measurement mean, Measurement min, Measurement max)
            : base(msec, mean)
        {
            mMaxMeasurement = max;
            mMinMeasurement = min;
        }

        /// <summary>
        /// Same as the constructor above, but also passes a sample count to the base.
        /// </summary>
        protected VitalTrendingTriplet(int msec, Measurement mean, Measurement min, Measurement max, int n_samples)
            : base(msec, mean, n_samples)
        {
            mMaxMeasurement = max;
            mMinMeasurement = min;
        }

        protected IMeasurement mMaxMeasurement;
        protected IMeasurement mMinMeasurement;
    }

    /// <summary>
    /// Event that sets an alarm limit. The limit is required because both Serialize and
    /// FormatCaption dereference it.
    /// </summary>
    internal class SetAlarmLimitEvent : MonitorEvent, ISetAlarmLimitEvent
    {
        private IMeasurement mLimit;

        public SetAlarmLimitEvent(MonitorEventType ev_type, IMeasurement limit)
            : base(ev_type)
        {
            if (limit == null)
            {
                throw new ArgumentNullException("limit");
            }
            mLimit = limit;
        }

        /// <summary>
        /// Adds the limit after the base event's parameters.
        /// </summary>
        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            evt.Add(mLimit);
        }

        public override string FormatCaption()
        {
            return String.Format(CaptionFormatString, mLimit.ToShortString());
        }

        #region ISetAlarmLimitEvent Members

        public IMeasurement Limit
        {
            get { return mLimit; }
        }

        #endregion
    }

    internal class StatusEvent : MonitorEvent, IStatusEvent
    {
        public StatusEvent(MonitorEventType ev_type)
            : base(ev_type)
        {
        }
    }

    internal class AlarmStatusEvent : MonitorEvent, IAlarmStatusEvent
    {
        public AlarmStatusEvent(MonitorEventType t)
            : base(t)
        {
        }
    }

    internal class TemperatureMeasurement : Measurement
    {
        public TemperatureMeasurement(decimal v, MeasurementUnit u)
            : base(v, u, MeasurementType.temperature)
        {
        }
    }

    internal class Temperature : Vital, ITemperature
    {
        /// <summary>
        /// Wraps the value and unit in a TemperatureMeasurement, which tags them with the
        /// temperature measurement type.
        /// </summary>
        internal Temperature(decimal v, MeasurementUnit u)
            : this(new TemperatureMeasurement(v, u))
        {
        }

        internal Temperature(TemperatureMeasurement m)
            : base(m)
        {
        }
    }

    internal class TemperatureEvent : VitalEvent, ITemperatureEvent
    {
        /// <summary>
        /// The int value widens to decimal for the measurement.
        /// </summary>
        internal TemperatureEvent(int v, MeasurementUnit u)
            : base(new Temperature(v, u))
        {
        }

        internal TemperatureEvent(TemperatureMeasurement m)
            : base(new Temperature(m))
        {
        }

        internal static IMonitorEvent factory(int v, MeasurementUnit u)
        {
            return new TemperatureEvent(new TemperatureMeasurement(v, u));
        }

        internal static IMonitorEvent factory(decimal v, MeasurementUnit u)
        {
            return new TemperatureEvent(new TemperatureMeasurement(v, u));
        }
    }

    internal class TemperatureStatusEvent : MonitorEvent, ITemperatureStatusEvent
    {
        public TemperatureStatusEvent(MonitorEventType ev_type)
            : base(ev_type)
        {
        }
    }

    internal class TemperatureSetLimitsEvent : SetVitalLimitsEvent, ITemperatureSetLimitsEvent
    {
        /// <summary>
        /// The event type is fixed to tempAlarmSet, and the high limit comes before the low one.
        /// </summary>
        public TemperatureSetLimitsEvent(Measurement hi_limit, Measurement low_limit)
            : base(MonitorEventType.tempAlarmSet, hi_limit, low_limit)
        {
        }

        internal static SetVitalLimitsEvent factory(Measurement hi, Measurement low)
        {
            return new TemperatureSetLimitsEvent(hi, low);
        }
    }

    internal class TemperatureAlarmEvent : VitalAlarmEvent, ITemperatureAlarmEvent
    {
        private TemperatureSource   mSource;

        public TemperatureAlarmEvent(Temperature val, IMeasurement limit, bool exceeded_above)
            : base(val, limit, exceeded_above)
        {
        }

        #region - ErXml Serialization

        /// <summary>
        /// Copies only the value and unit of val into a new Temperature, then attaches the
        /// accompanying vs and bp3s collections to the alarm.
        /// </summary>
        public static IMonitorEvent factory(IMeasurement val, IMeasurement limit, bool above_limit, MeasurementCollection vs, BP3Collection bp3s)
        {
            Temperature event_value = new Temperature(val.DecimalValue, val.Unit);
            TemperatureAlarmEvent alarm = new TemperatureAlarmEvent(event_value, limit, above_limit );
            alarm.Add(vs);
            alarm.Add(bp3s);
            return alarm;
        }

        /// <summary>
        /// Stays at the enum default until set inside the assembly. Both the caption and the
        /// measLabel parameter use it.
        /// </summary>
        public TemperatureSource Source
        {
            get { return mSource; }
            internal set { mSource = value; }
        }

        public override string FormatCaption()
        {
            return String.Format(CaptionFormatString, mSource);
        }
        
        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            evt.Add(ErXmlParamType.measLabel, this.mSource);
        }
        #endregion
    }

    internal class TemperatureTrending : VitalTrending, ITemperatureTrending
    {
        public TemperatureTrending(int msec, TemperatureMeasurement v)
            : base(msec, v)
        {
        }

        #region - ErXml Serialization

        public static TemperatureTrending factory(int msec, decimal v, MeasurementUnit u)
        {
            return new TemperatureTrending(msec, new TemperatureMeasurement(v, u));
        }
        #endregion
    }

    internal class TimeUpdateEvent : MonitorEvent, ITimeUpdateEvent
    {
        private DateTime mCurrentTime;

        public TimeUpdateEvent(DateTime current_time) : base(MonitorEventType.timeUpdate)
        {
            mCurrentTime = current_time;
        }

        #region ITimeUpdateEvent Members

        public DateTime CurrentTime
        {
            get { return this.mCurrentTime; }
        }

        /// <summary>
        /// Writes the time under the dateTime key, after the base parameters.
        /// </summary>
        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            evt.Add("dateTime", mCurrentTime);
        }
        #endregion
    }
}
