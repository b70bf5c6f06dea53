/*
 * Holds device configuration settings for three variants, and the file that carries them. The
 * abstract base writes and reads nine 16-bit big-endian settings (18 bytes). Each subclass appends
 * its own fields after calling the base: HS1Configuration comes to 22 bytes, FRxConfiguration
 * (which extends HS1Configuration) to 26, and G5Configuration to 28. The data file writes its file
 * header, a device info record, a record header whose size is the configuration's DataSize, and
 * then the configuration; when reading back, that size alone picks the subclass. Serialize and
 * Deserialize must therefore keep the same field order at every level.
 */
using System;
using System.IO;
using System.Text;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
  /// <summary>
  /// Base of every configuration variant. It holds the shared settings and their defaults, and
  /// leaves DataSize to each subclass so that the record header states the right payload length.
  /// </summary>
  abstract class HS1ConfigurationBase
  {
    private SpeakerVolumeType mSpeakerVolume;
    private Boolean mPstOut;
    private Boolean mEcgOut;
    private ShockSeriesType mShockSeries;
    private ShockSeriesIntervalType mShockSeriesInterval;
    private EmsPromptType mPromptEms;
    private PauseType mPauseType;
    private PauseIntervalType mProtocolPause;
    private PauseIntervalType mNsaPause;

    /// <summary>
    /// Must equal the number of bytes Serialize writes for the concrete type. The data file stores
    /// this value in its record header and uses it to choose the type when reading.
    /// </summary>
    internal abstract UInt16 DataSize { get; }

    /// <summary>
    /// These defaults apply to every new configuration. Parsing constructors run this too, then
    /// overwrite each field.
    /// </summary>
    protected HS1ConfigurationBase()
    {
      mSpeakerVolume = SpeakerVolumeType.VOL_1;
      mPstOut = false;
      mEcgOut = false;
      mShockSeries = ShockSeriesType.SHOCK_SERIES_1;
      mShockSeriesInterval = ShockSeriesIntervalType.SHOCK_INTERVAL_1;
      mPromptEms = EmsPromptType.EMS_PROMPT_NONE;
      mPauseType = PauseType.PROTOCOL_SMART_NSA;
      mProtocolPause = PauseIntervalType.PAUSE_INTERVAL_05;
      mNsaPause = PauseIntervalType.PAUSE_INTERVAL_05;
    }

    /// <summary>
    /// Writes nine 2-byte big-endian values, 18 bytes in all, in the order Deserialize expects;
    /// booleans go out as 1 or 0.
    /// </summary>
    public virtual void Serialize(Stream s)
    {
      s.Write(BigEndian.GetBytes((Int16)mSpeakerVolume), 0, 2);
      s.Write(BigEndian.GetBytes(mPstOut ? (Int16)1 : (Int16)0), 0, 2);
      s.Write(BigEndian.GetBytes(mEcgOut ? (Int16)1 : (Int16)0), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mShockSeries), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mShockSeriesInterval), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mPromptEms), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mPauseType), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mProtocolPause), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mNsaPause), 0, 2);
    } // Serialize

    /// <summary>
    /// Returns the full payload including subclass fields, because the virtual Serialize(Stream)
    /// call dispatches to the most-derived override.
    /// </summary>
    public Byte[] Serialize()
    {
      Byte[] serializedData;

      using (MemoryStream output = new MemoryStream())
      {
        Serialize(output);

        // GetBuffer returns the stream's internal array, which can be longer than the data.
        // Shrinking Capacity to Length first makes the returned array exactly the written size,
        // for example 22 bytes for an HS1Configuration.
        output.Capacity = (Int32)output.Length;
        serializedData = output.GetBuffer();
      }
      return serializedData;
    }

    /// <summary>
    /// Reads the same nine values at 2 bytes each and leaves offset 18 bytes further on. Callers
    /// using the whole-buffer constructors check the length first.
    /// </summary>
    protected virtual void Deserialize(byte[] buf, ref int offset)
    {
      mSpeakerVolume = (SpeakerVolumeType)SerializationUtil.DeserializeEnum(typeof(SpeakerVolumeType), buf, ref offset);
      // Any nonzero value reads as true, so a stored 2 also counts as on.
      mPstOut = BigEndian.ToInt16(buf, ref offset) != 0 ? true : false;
      mEcgOut = BigEndian.ToInt16(buf, ref offset) != 0 ? true : false;
      mShockSeries = (ShockSeriesType)SerializationUtil.DeserializeEnum(typeof(ShockSeriesType), buf, ref offset);
      mShockSeriesInterval = (ShockSeriesIntervalType)SerializationUtil.DeserializeEnum(typeof(ShockSeriesIntervalType), buf, ref offset);
      mPromptEms = (EmsPromptType)SerializationUtil.DeserializeEnum(typeof(EmsPromptType), buf, ref offset);
      mPauseType = (PauseType)SerializationUtil.DeserializeEnum(typeof(PauseType), buf, ref offset);
      mProtocolPause = (PauseIntervalType)SerializationUtil.DeserializeEnum(typeof(PauseIntervalType), buf, ref offset);
      mNsaPause = (PauseIntervalType)SerializationUtil.DeserializeEnum(typeof(PauseIntervalType), buf, ref offset);
    }

    #region Properties
    public Boolean PstOut
    {
      get
      {
        return mPstOut;
      }
      set
      {
        mPstOut = value;
      }
    }

    public Boolean EcgOut
    {
      get
      {
        return mEcgOut;
      }
      set
      {
        mEcgOut = value;
      }
    }

    public SpeakerVolumeType SpeakerVolume
    {
      get
      {
        return mSpeakerVolume;
      }
      set
      {
        // The enum setters throw ArgumentException for values outside the declared members. The
        // two boolean settings accept any value.
        if (!Enum.IsDefined(typeof(SpeakerVolumeType), value))
        {
          throw new ArgumentException(string.Format("value not in enum SpeakerVolumeType"));
        }
        mSpeakerVolume = value;
      }
    }

    public ShockSeriesType ShockSeries
    {
      get
      {
        return mShockSeries;
      }
      set
      {
        if (!Enum.IsDefined(typeof(ShockSeriesType), value))
        {
          throw new ArgumentException(string.Format("value not in enum ShockSeriesType"));
        }
        mShockSeries = value;
      }
    }

    public ShockSeriesIntervalType ShockSeriesInterval
    {
      get
      {
        return mShockSeriesInterval;
      }
      set
      {
        if (!Enum.IsDefined(typeof(ShockSeriesIntervalType), value))
        {
          throw new ArgumentException(string.Format("value not in enum ShockSeriesIntervalType"));
        }
        mShockSeriesInterval = value;
      }
    }

    public EmsPromptType PromptEms
    {
      get
      {
        return mPromptEms;
      }
      set
      {
        if (!Enum.IsDefined(typeof(EmsPromptType), value))
        {
          throw new ArgumentException(string.Format("value not in enum EmsPromptType"));
        }
        mPromptEms = value;
      }
    }

    public PauseType PauseType
    {
      get
      {
        return mPauseType;
      }
      set
      {
        if (!Enum.IsDefined(typeof(PauseType), value))
        {
          throw new ArgumentException(string.Format("value not in enum PauseType"));
        }
        mPauseType = value;
      }
    }

    public PauseIntervalType ProtocolPause
    {
      get
      {
        return mProtocolPause;
      }
      set
      {
        if (!Enum.IsDefined(typeof(PauseIntervalType), value))
        {
          throw new ArgumentException(string.Format("value not in enum PauseIntervalType"));
        }
        mProtocolPause = value;
      }
    }

    public PauseIntervalType NsaPause
    {
      get
      {
        return mNsaPause;
      }
      set
      {
        if (!Enum.IsDefined(typeof(PauseIntervalType), value))
        {
          throw new ArgumentException(string.Format("value not in enum PauseIntervalType"));
        }
        mNsaPause = value;
      }
    }
    #endregion
  }


  /// <summary>
  /// Adds two CPR settings after the shared fields, giving 18 + 2 + 2 = 22 bytes.
  /// </summary>
  class HS1Configuration : HS1ConfigurationBase
  {
    internal const UInt16 DATA_SIZE = 22;

    private CprPromptType mCprPrompt;
    private CprCompressionRateType mCprCompressRate;

    /// <summary>
    /// CPR defaults are set after the base defaults. The FRxConfiguration constructors chain here,
    /// so they get these defaults as well.
    /// </summary>
    public HS1Configuration() : base()
    {
      mCprPrompt = CprPromptType.CPR_LONG;
      mCprCompressRate= CprCompressionRateType.CPR_COMPRESSION_RATE_100;
    }

    /// <summary>
    /// Construct a HS1Configuration object from a byte array.
    /// </summary>
    /// <param name="data">The array of bytes from which to construct
    /// a HS1Configuration object.</param>
    public HS1Configuration(byte[] data) : base()
    {
      if (data == null)
      {
        throw new ArgumentNullException("data");
      }
      // Only a minimum length is checked. Parsing starts at index 0, and any bytes past the first
      // 22 are ignored.
      if (data.Length < DATA_SIZE)
      {
        throw new ArgumentException("data buffer too small");
      }
      int offset = 0;
      Deserialize(data, ref offset);
    }

    /// <summary>
    /// Construct a HS1Configuration object from a Stream.
    /// </summary>
    /// <param name="s">The Stream from which to construct a
    /// HS1Configuration object.</param>
    public HS1Configuration(Stream s) : base()
    {
      if (s == null)
      {
        throw new ArgumentNullException("stream");
      }
      byte[] data = new byte[DATA_SIZE];
      // Relies on a single Read call. If that call returns fewer than 22 bytes, nothing is parsed
      // and EndOfStreamException reports both counts.
      Int32 bytesRead = s.Read(data, 0, data.Length);
      if (bytesRead != data.Length)
      {
        throw new System.IO.EndOfStreamException
               (string.Format("Got {0} bytes while trying to read {1} bytes",
                              bytesRead, data.Length));
      }
      Int32 offset = 0;
      Deserialize(data, ref offset);
    }

    /// <summary>
    /// Lets the data file parse in place inside a larger buffer; the caller's offset ends just past
    /// the 22 bytes.
    /// </summary>
    internal HS1Configuration(byte[] buf, ref int offset)
    {
      Deserialize(buf, ref offset);
    }

    public override void Serialize(Stream s)
    {
      base.Serialize(s);
      // These two values follow the base fields, mirroring Deserialize, which reads them after
      // base.Deserialize.
      s.Write(BigEndian.GetBytes((Int16)mCprPrompt), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mCprCompressRate), 0, 2);
    }

    protected override void Deserialize(byte[] buf, ref int offset)
    {
      base.Deserialize(buf, ref offset);
      // Read in the same order Serialize writes them: prompt, then compression rate.
      mCprPrompt = (CprPromptType)SerializationUtil.DeserializeEnum(typeof(CprPromptType), buf, ref offset);
      mCprCompressRate = (CprCompressionRateType)SerializationUtil.DeserializeEnum(typeof(CprCompressionRateType), buf, ref offset);
    }

    internal override UInt16 DataSize
    {
      get
      {
        return HS1Configuration.DATA_SIZE;
      }
    }

    public CprPromptType CprPrompt
    {
      get
      {
        return mCprPrompt;
      }
      set
      {
        if (!Enum.IsDefined(typeof(CprPromptType), value))
        {
          throw new ArgumentException(string.Format("value not in enum CprPromptType"));
        }
        mCprPrompt = value;
      }
    }

    public CprCompressionRateType CprCompressRate
    {
      get
      {
        return mCprCompressRate;
      }
      set
      {
        if (!Enum.IsDefined(typeof(CprCompressionRateType), value))
        {
          throw new ArgumentException(string.Format("value not in enum CprCompressionRateType"));
        }
        mCprCompressRate = value;
      }
    }
  }


  /// <summary>
  /// The configuration file layout, used in the same order for reading and writing: file header,
  /// device info record, record header, then the configuration payload.
  /// </summary>
  class HS1ConfigurationDataFile : FileHeader
  {
    public new const string FileID = "dat";

    private DeviceInfoRecord mDeviceInfoRecord;
    private RecordHeader mRecordHeader; // pointer to System Info Record, including its length
    private HS1ConfigurationBase mConfiguration;

    public HS1ConfigurationDataFile(HS1ConfigurationBase config)
      : base(FileID)
    {
      mDeviceInfoRecord = new DeviceInfoRecord();
      // The record header takes its size from the configuration, which is what lets the reading
      // constructor rebuild the same subclass. For example, a G5Configuration gives 28 and is read
      // back as a G5Configuration.
      mRecordHeader = new RecordHeader(CdrSystemEventType.SystemConfigurationData, config.DataSize);

      // Stored by reference rather than copied, so property changes made on the passed object
      // later still show up in Serialize.
      mConfiguration = config;
    }

    public HS1ConfigurationDataFile(byte[] buf, ref int offset) : base(buf, ref offset)
    {
      // By this point the base constructor has moved offset past the 36-byte file header. The
      // device info record and the record header are consumed next, leaving offset at the start of
      // the configuration payload.
      mDeviceInfoRecord = new DeviceInfoRecord(buf, ref offset);
      mRecordHeader = new RecordHeader(buf, ref offset);

      // The payload size alone decides the type: 22 builds HS1Configuration, 26 builds
      // FRxConfiguration, and 28 builds G5Configuration. Any other size throws, with offset just
      // past the record header.
      if (mRecordHeader.DataSize == HS1Configuration.DATA_SIZE)
      {
        mConfiguration = new HS1Configuration(buf, ref offset);
      }
      else if(mRecordHeader.DataSize == FRxConfiguration.DATA_SIZE)
      {
        mConfiguration = new FRxConfiguration(buf, ref offset);
      }
      else if (mRecordHeader.DataSize == G5Configuration.DATA_SIZE)
      {
        mConfiguration = new G5Configuration(buf, ref offset);
      }
      else
      {
        throw new DeserializationException("DataSize not of HS1, FRx or G5 configuration", buf, offset);
      }
    }
    
    /// <summary>
    /// Writes in the same order the reading constructor consumes, so the output parses back into
    /// the same structure.
    /// </summary>
    public override void Serialize(Stream s)
    {
      base.Serialize(s);
      mDeviceInfoRecord.Serialize(s);
      mRecordHeader.Serialize(s);
      mConfiguration.Serialize(s);
    }

    #region Properties

    public DeviceInfoRecord DeviceInfo
    {
      get
      {
        return mDeviceInfoRecord;
      }
    }

    public HS1ConfigurationBase ConfigurationData
    {
      get
      {
        return mConfiguration;
      }
    }
    #endregion
  }

  /// <summary>
  /// Extends HS1Configuration with adult and pediatric ventilation prompts, giving 22 + 2 + 2 = 26
  /// bytes.
  /// </summary>
  class FRxConfiguration : HS1Configuration
  {
    internal new const UInt16 DATA_SIZE = 26;

    private CprVentPromptType mCprAdultVentilationPrompt = CprVentPromptType.CPR_PROMPT_NO_VENT;
    private CprVentPromptType mCprPedsVentilationPrompt = CprVentPromptType.CPR_PROMPT_NO_VENT;

    /// <summary>
    /// All defaults come from the field initializers and the implicit parameterless
    /// HS1Configuration constructor.
    /// </summary>
    public FRxConfiguration()
    {
    }

    public FRxConfiguration(byte[] data)
    {
      if (data == null)
      {
        throw new ArgumentNullException("data");
      }
      // Checked against 26 here. HS1Configuration's 22-byte check does not run, because these
      // constructors chain to the parameterless base constructor.
      if (data.Length < DATA_SIZE)
      {
        throw new ArgumentException("data buffer too small");
      }
      int offset = 0;
      // Calls the FRx override, which first runs the HS1 and base levels. The 26 bytes are
      // therefore read as base fields, then CPR fields, then ventilation prompts.
      Deserialize(data, ref offset);
    }

    public FRxConfiguration (Stream s)
    {
      if (s == null)
      {
        throw new ArgumentNullException("stream");
      }

      byte[] data = new byte[DATA_SIZE];
      Int32 bytesRead = s.Read(data, 0, data.Length);
      if (bytesRead != data.Length)
      {
          throw new System.IO.EndOfStreamException
                 (string.Format("Got {0} bytes while trying to read {1} bytes", 
                                bytesRead, data.Length));
      }

      Int32 offset = 0;
      Deserialize(data, ref offset);
    }

    internal FRxConfiguration(byte[] buf, ref int offset)
    {
      Deserialize(buf, ref offset);
    }

    /// <summary>
    /// Appends 4 bytes to the HS1 layout, in the order Deserialize reads them.
    /// </summary>
    public override void Serialize(Stream s)
    {
      base.Serialize(s);
      s.Write(BigEndian.GetBytes((Int16)mCprAdultVentilationPrompt), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mCprPedsVentilationPrompt), 0, 2);
    }

    protected override void Deserialize(byte[] buf, ref int offset)
    {
      base.Deserialize(buf, ref offset);
      // Both prompts use the same enum type, so their order here must match Serialize: adult
      // first, then pediatric.
      mCprAdultVentilationPrompt = (CprVentPromptType)SerializationUtil.DeserializeEnum(typeof(CprVentPromptType), buf, ref offset);
      mCprPedsVentilationPrompt = (CprVentPromptType)SerializationUtil.DeserializeEnum(typeof(CprVentPromptType), buf, ref offset);
    }

    internal override UInt16 DataSize
    {
      get
      {
        return FRxConfiguration.DATA_SIZE;
      }
    }

    public CprVentPromptType CprAdultVentilationPrompt
    {
      get
      {
        return mCprAdultVentilationPrompt;
      }
      set
      {
        if (!Enum.IsDefined(typeof(CprVentPromptType), value))
        {
          throw new ArgumentException(string.Format("value not in enum CprVentPromptType"));
        }
        mCprAdultVentilationPrompt = value;
      }
    }

    public CprVentPromptType CprPedsVentilationPrompt
    {
      get
      {
        return mCprPedsVentilationPrompt;
      }
      set
      {
        if (!Enum.IsDefined(typeof(CprVentPromptType), value))
        {
          throw new ArgumentException(string.Format("value not in enum CprVentPromptType"));
        }
        mCprPedsVentilationPrompt = value;
      }
    }

  }

  /// <summary>
  /// Derives directly from the base, not from HS1Configuration, so it has no CPR prompt or
  /// compression rate fields. It appends five 2-byte values instead: 18 + 10 = 28 bytes.
  /// </summary>
  class G5Configuration : HS1ConfigurationBase
  {
    internal const UInt16 DATA_SIZE = 28;

    /// <summary>
    /// Field initializers set these defaults before the base constructor's defaults are applied.
    /// </summary>
    private Boolean mCprCoachingOn = true;
    private CprCompressionRatioType mCprRatio = CprCompressionRatioType.CPR_RATIO_1;
    private CprVentPromptType mCprAdultVentilationPrompt = CprVentPromptType.CPR_PROMPT_NO_VENT;
    private CprVentPromptType mCprPedsVentilationPrompt = CprVentPromptType.CPR_PROMPT_NO_VENT;
    private Boolean mShortCprIntroPrompt = true;

    public G5Configuration()
    {
    }

    public G5Configuration(byte[] data)
    {
      if (data == null)
      {
        throw new ArgumentNullException("data");
      }
      if (data.Length < DATA_SIZE)
      {
        throw new ArgumentException("data buffer too small");
      }
      int offset = 0;
      Deserialize(data, ref offset);
    }

    public G5Configuration (Stream s)
    {
      if (s == null)
      {
        throw new ArgumentNullException("stream");
      }

      byte[] data = new byte[DATA_SIZE];
      Int32 bytesRead = s.Read(data, 0, data.Length);
      if (bytesRead != data.Length)
      {
          throw new System.IO.EndOfStreamException
                 (string.Format("Got {0} bytes while trying to read {1} bytes", 
                                bytesRead, data.Length));
      }

      Int32 offset = 0;
      Deserialize(data, ref offset);
    }

    internal G5Configuration(byte[] buf, ref int offset)
    {
      Deserialize(buf, ref offset);
    }

    public override void Serialize(Stream s)
    {
      base.Serialize(s);
      // Booleans here are written as 1 for true and 2 for false, unlike the base's 1 and 0.
      s.Write(BigEndian.GetBytes((Int16)(mCprCoachingOn ? 1 : 2)), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mCprRatio), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mCprAdultVentilationPrompt), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)mCprPedsVentilationPrompt), 0, 2);
      s.Write(BigEndian.GetBytes((Int16)(mShortCprIntroPrompt ? 1 : 2)), 0, 2);
    }

    protected override void Deserialize(byte[] buf, ref int offset)
    {
      base.Deserialize(buf, ref offset);
      // Only exactly 1 reads as true. A stored 2, 0 or any other value reads as false, so a false
      // written as 2 round-trips.
      mCprCoachingOn = (BigEndian.ToInt16(buf, ref offset) == 1);
      mCprRatio = (CprCompressionRatioType)SerializationUtil.DeserializeEnum(typeof(CprCompressionRatioType), buf, ref offset);
      mCprAdultVentilationPrompt = (CprVentPromptType)SerializationUtil.DeserializeEnum(typeof(CprVentPromptType), buf, ref offset);
      mCprPedsVentilationPrompt = (CprVentPromptType)SerializationUtil.DeserializeEnum(typeof(CprVentPromptType), buf, ref offset);
      // Uses the same 1-means-true rule as coaching, matching the 1/2 encoding in Serialize.
      mShortCprIntroPrompt = (BigEndian.ToInt16(buf, ref offset) == 1);
    }

    /// <summary>
    /// Must stay 28 to match the 18 base bytes plus the five values written above; the data file
    /// relies on this value to recognise a G5 payload.
    /// </summary>
    internal override UInt16 DataSize
    {
      get
      {
        return G5Configuration.DATA_SIZE;
      }
    }

    public Boolean CprCoachingOn
    {
      get
      {
        return mCprCoachingOn;
      }
      set
      {
        mCprCoachingOn = value;
      }
    }

    public CprCompressionRatioType CprCompressionRatio
    {
      get
      {
        return mCprRatio;
      }
      set
      {
        mCprRatio = value;
      }
    }

    public CprVentPromptType CprAdultVentilationPrompt
    {
      get
      {
        return mCprAdultVentilationPrompt;
      }
      set
      {
        if (!Enum.IsDefined(typeof(CprVentPromptType), value))
        {
          throw new ArgumentException(string.Format("value not in enum CprVentPromptType"));
        }
        mCprAdultVentilationPrompt = value;
      }
    }

    public CprVentPromptType CprPedsVentilationPrompt
    {
      get
      {
        return mCprPedsVentilationPrompt;
      }
      set
      {
        if (!Enum.IsDefined(typeof(CprVentPromptType), value))
        {
          throw new ArgumentException(string.Format("value not in enum CprVentPromptType"));
        }
        mCprPedsVentilationPrompt = value;
      }
    }

    public Boolean ShortCprIntroPrompt
    {
      get
      {
        return mShortCprIntroPrompt;
      }
      set
      {
        mShortCprIntroPrompt = value;
      }
    }
  }
}
