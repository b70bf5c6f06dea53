/*
 * Reads, writes and prints a fixed-size block of eight text fields describing a device, preceded
 * by a record header. Deserialize is the only parsing path: the stream constructor first reads the
 * whole block into a buffer, and the buffer constructor parses in place and advances the caller's
 * offset. Serialize writes the same layout back in the same order.
 */
using System;
using System.IO;
using System.Text;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{

  class DeviceInfoRecord
  {
    /// <summary>
    /// Payload size after the record header: eight 20-byte text fields (160 bytes) plus 10 reserved
    /// bytes gives 170. Deserialize rejects a header that states any other size.
    /// </summary>
    internal const UInt16 DATA_SIZE = 170;
    /// <summary>
    /// Allows 8 bytes more than DATA_SIZE for the record header that is read ahead of the payload.
    /// </summary>
    internal const int SIZE = 178;

    private RecordHeader mRecordHeader; // pointer to System Info Record, including its length
    private string mDeviceId = ""; // 20 bytes
    private string mSerialNum = ""; // 20 bytes, device serial number
    private string mModelNum = ""; // 20 bytes, device model number
    private string mHwRev = ""; // 20 bytes, device hardware version
    private string mMonitorRev = ""; // 20 bytes, device  monitor version
    private string mCodeRev = ""; // 20 bytes, device code version
    private string mVoiceRev = ""; // 20 bytes, device voice version
    private string mLanguage = ""; // 20 bytes, device language/region 
    // 10 bytes reserved field is present but not assigned a member variable

    internal DeviceInfoRecord()
    {
      // A new record gets a system info header with the fixed 170-byte size. Its text fields stay
      // empty strings because no setters exist.
      mRecordHeader = new RecordHeader(CdrSystemEventType.SystemInfoRecord, DATA_SIZE);
    }

    internal DeviceInfoRecord(byte[] buf, ref int offset)
    {
      Deserialize(buf, ref offset);
    }

    internal DeviceInfoRecord(Stream s)
    {
      byte[] buf = new byte[SIZE];
      int acquired = Common.IoUtil.Read(s, buf);
      // The stream must yield all 178 bytes. On a short read, nothing is parsed and the exception
      // reports both the expected and the actual count.
      if (acquired != SIZE)
      {
        throw new LanmeBexException("HS1 DeviceInfoRecord read error, reading {0} bytes, got {1} bytes", SIZE, acquired);
      }

      int offset = 0;
      Deserialize(buf, ref offset);
    }

    private void Deserialize(byte[] buf, ref int offset)
    {
      // The header is parsed first and moves offset past itself, so the size check and the field
      // reads below start at the payload.
      mRecordHeader = new RecordHeader(buf, ref offset);

      if (mRecordHeader.DataSize != DATA_SIZE)
      {
        throw new Exception("corrupted data, datasz not as expected");
      }

      // Done after the header so that offset already points at the payload. For example, with
      // offset 8 the buffer must hold at least 178 bytes.
      if (offset + DATA_SIZE > buf.Length)
      {
        throw new ArgumentException("offset");
      }

      // The helper takes the offset by value, so each read is followed by a manual 20-byte
      // advance. The eight advances plus the 10 reserved bytes move offset by exactly 170, leaving
      // it on whatever follows.
      mDeviceId = AsciiEncoderUtil.GetStringNoNullChar(buf, offset, 20);
      offset += 20;
      mSerialNum = AsciiEncoderUtil.GetStringNoNullChar(buf, offset, 20);
      offset += 20;
      mModelNum = AsciiEncoderUtil.GetStringNoNullChar(buf, offset, 20);
      offset += 20;
      mHwRev = AsciiEncoderUtil.GetStringNoNullChar(buf, offset, 20);
      offset += 20;
      mMonitorRev = AsciiEncoderUtil.GetStringNoNullChar(buf, offset, 20);
      offset += 20;
      mCodeRev = AsciiEncoderUtil.GetStringNoNullChar(buf, offset, 20);
      offset += 20;
      mVoiceRev = AsciiEncoderUtil.GetStringNoNullChar(buf, offset, 20);
      offset += 20;
      mLanguage = AsciiEncoderUtil.GetStringNoNullChar(buf, offset, 20);
      offset += 20;
      // skip over the 10 bytes of reserved data
      offset += 10;
    }

    internal void Serialize(Stream s)
    {
      mRecordHeader.Serialize(s);
      SerializationUtil.Serialize(s, mDeviceId, 20);
      SerializationUtil.Serialize(s, mSerialNum, 20);
      SerializationUtil.Serialize(s, mModelNum, 20);
      SerializationUtil.Serialize(s, mHwRev, 20);
      SerializationUtil.Serialize(s, mMonitorRev, 20);
      SerializationUtil.Serialize(s, mCodeRev, 20);
      SerializationUtil.Serialize(s, mVoiceRev, 20);
      SerializationUtil.Serialize(s, mLanguage, 20);

      // fill the remaining 10 byte "reserved" area with zero's
      Byte[] rsvd = new byte[10];
      // The reserved area is written as zero bytes, so the payload comes to 160 + 10 = 170 bytes,
      // matching the size in the header.
      System.Array.Clear(rsvd, 0, rsvd.Length);
      s.Write(rsvd, 0, rsvd.Length);
    }

    #region Properties

    public string DeviceId { get { return mDeviceId; } }
    public string SerialNum { get { return mSerialNum; } }
    public string ModelNum { get { return mModelNum; } }
    public string HwRev { get { return mHwRev; } }
    public string MonitorRev { get { return mMonitorRev; } }
    public string CodeRev { get { return mCodeRev; } }
    public string VoiceRev { get { return mVoiceRev; } }
    public string Language { get { return mLanguage; } }

    #endregion

    /// <summary>
    /// Prints one labelled line per text field; the header and the reserved bytes are left out.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();

      sb.Append("device id  : ").Append(mDeviceId).AppendLine();
      sb.Append("serial #   : ").Append(mSerialNum).AppendLine();
      sb.Append("model #    : ").Append(mModelNum).AppendLine();
      sb.Append("hw rev     : ").Append(mHwRev).AppendLine();
      sb.Append("monitor rev: ").Append(mMonitorRev).AppendLine();
      sb.Append("code rev   : ").Append(mCodeRev).AppendLine();
      sb.Append("voice rev  : ").Append(mVoiceRev).AppendLine();
      sb.Append("language   : ").Append(mLanguage).AppendLine();

      return sb.ToString();
    }
  }
}
