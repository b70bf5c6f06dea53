/*
 * Defines the 36-byte header that opens the HS1 files built on this class, and the three-letter
 * codes that name file types. A new header takes defaults and a process-wide sequence number. A
 * parsed header takes every field from a buffer or stream through the single Deserialize routine.
 * Serialize writes the fields back in the same order, with numbers in big-endian byte order, and
 * derived files then add their own content after it.
 */
using System;
using System.IO;
using System.Text;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
  internal class FileHeader
  {
    // known file type identifiers
    #region File type identifiers
    public const string FileID_DataRequestFile = "drf";
    public const string FileID_PatientEvents = "d23";
    public const string FileID_PatientData = "ecz";
    public const string FileID_ECGData = "d06";
    public const string FileID_CMCData = "d30";
    public const string FileID_ImpedanceData = "d07";
    public const string FileID_DeviceEventHistory = "d20";
    public const string FileID_ConfigurationData = "dat";
    public const string FileID_PatientUseDirectory = "pud";
    public const string FileID_TestFile = "tst";
    public const string FileID_ErasePatientData = "epd";
    public const string FileID_Error = "err";
    #endregion
    /// <summary>
    /// The field widths sum to the size: 5 version + 3 file id + 2 client id + 4 use record id + 2
    /// sequence + 20 serial = 36 bytes.
    /// </summary>
    public const int SIZE = 36;                                 // total file header size in bytes
    public const string HS1_Version = "05.42";                  // product-specific version number
    public const string FRx_Version = "05.48";

    private string mVersion;            // 5 bytes
    private string mFileId;             // 3 bytes, defines the type of data in the file
    private string mClientID;           // 2 bytes
    private uint mUseRecordId;          // 4 bytes
    private UInt16 mSequenceNum;        // 2 bytes
    private string mSerialNum;          // 20 bytes, device serial number

    /// <summary>
    /// Shared by all headers in the process. Only the constructor changes it, through
    /// Interlocked.Increment, so concurrent constructions each receive a distinct value.
    /// </summary>
    private static int SequenceNumberSeed;

#region Constructors
    /// <summary>
    /// The type code must be exactly 3 characters because it fills a 3-byte field. The use record
    /// id stays 0 until it is set.
    /// </summary>
    public FileHeader(string f_id)
    {
      if (f_id == null)
      {
        throw new ArgumentNullException("f_id");
      }

      if (f_id.Length != 3)
      {
        throw new ArgumentException("file type id must be 3 characters");
      }

      mFileId = f_id;

      mVersion = HS1_Version;
      mClientID = "CR";
      // The sequence number below is the shared counter masked to its low 16 bits. The first
      // header gets 1, and the 65,536th wraps to 0.
      mSerialNum = "ANY_SERIAL_NUM";

      // increment and truncate to 16 bits
      mSequenceNum = (UInt16)(System.Threading.Interlocked.Increment(ref SequenceNumberSeed) & 0xFFFF);
    }

    public FileHeader(byte[] buf, ref int offset)
    {
      Deserialize(buf, ref offset);
    }

    public FileHeader(Stream s)
    {
      // All 36 bytes must come from the stream before parsing; a short read throws with both
      // counts.
      byte[] buf = new byte[SIZE];

      // file header read exact
      int acquired = Common.IoUtil.Read(s, buf);
      if (acquired != SIZE)
      {
        throw new LanmeBexException("Not enough data read when reading for FileHeader, reading {0} bytes, got {1} bytes.", SIZE, acquired);
      }
      
      int offset = 0;
      Deserialize(buf, ref offset);
    }
#endregion
#region Serialization

    /// <summary>
    /// Because this is virtual and called from the constructors, an override would run before the
    /// derived constructor body.
    /// </summary>
    protected virtual void Deserialize(byte[] buf, ref int offset)
    {
      if (buf == null)
      {
        throw new ArgumentNullException("buf");
      }

      // The whole 36-byte span is checked up front, so the field reads below advance offset
      // without checks of their own. On return, offset sits 36 bytes further on.
      if (offset < 0 || offset + FileHeader.SIZE > buf.Length)
      {
        throw new DeserializationException("some data falls outside of buffer", buf, offset);
      }

      mVersion = SerializationUtil.DeserializeAsciiString(buf, ref offset, 5);
      mFileId = SerializationUtil.DeserializeAsciiString(buf, ref offset, 3);
      mClientID = SerializationUtil.DeserializeAsciiString(buf, ref offset, 2);
      // Numeric fields are big-endian, matching BigEndian.GetBytes in Serialize.
      mUseRecordId = BigEndian.ToUInt32(buf, ref offset);
      mSequenceNum = BigEndian.ToUInt16(buf, ref offset);
      mSerialNum = SerializationUtil.DeserializeAsciiString(buf, ref offset, 20);
    }

    /// <summary>
    /// Field order and widths must match Deserialize exactly, or written files will not parse back.
    /// </summary>
    public virtual void Serialize(Stream s)
    {
      SerializationUtil.Serialize(s, mVersion, 5);
      SerializationUtil.Serialize(s, mFileId, 3);
      SerializationUtil.Serialize(s, mClientID, 2);
      s.Write(BigEndian.GetBytes(mUseRecordId), 0, 4);
      s.Write(BigEndian.GetBytes(mSequenceNum), 0, 2);
      SerializationUtil.Serialize(s, mSerialNum, 20);
    }

  #endregion

#region Properties

    public string FileId { get { return mFileId; } }
    public UInt16 SequenceNumber { get { return mSequenceNum; } }
    public string SerialNum { get { return mSerialNum; } }

    public UInt32 UseRecordId
    {
      get { return mUseRecordId; }
      set { mUseRecordId = value; }
    }

    /// <summary>
    /// This member overrides the _default_ that is set in the constructor.
    /// </summary>
    public string FileId_override
    {
      set { mFileId = value; }
    }

    /// <summary>
    /// Replaces the counter-assigned number. The shared counter is not rewound, so later headers
    /// keep counting from its current value.
    /// </summary>
    public UInt16 SequenceNumber_override
    {
      set { mSequenceNum = value; }
    }
    
    public string ClientID_override
    {
      set { mClientID = value; }
    }
    
    public string SerialNum_override
    {
      set { mSerialNum = value; }
    }
#endregion
 
    /// <summary>
    /// Prints one labelled line per header field, in serialization order.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();

      sb.Append("version      : ").Append(mVersion).AppendLine();
      sb.Append("file id      : ").Append(mFileId).AppendLine();
      sb.Append("client id    : ").Append(mClientID).AppendLine();
      sb.Append("use record id: ").Append(mUseRecordId).AppendLine();
      sb.Append("sequence #   : ").Append(mSequenceNum).AppendLine();
      sb.Append("serial #     : ").Append(mSerialNum).AppendLine();

      return sb.ToString();
    }

    static FileHeader()
    {
    }
  }
}
