using System;
using System.IO;
using System.Reflection;

using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
  internal class DataRequestFile : FileHeader
  {
    public new const string FileID = "drf";
    /// <summary>
    /// Assembly version, read once and sent as the client version in every request.
    /// </summary>
    private static readonly string mVersion;
    // client and device-independent members
    private string mClientVersion;      // 15 bytes
    /// <summary>
    /// For example, "Z24032" is the 32nd day of the year in two-digit year 24.
    /// </summary>
    private string mDateString;         // 6 bytes, ZYYDDD, where DDD is the day of the year
    private string mTimeString;         // 6 bytes, HHmmss
    private byte mTransferMode;          // 1 byte
    private string mTransFileType;      // 3 bytes, requested file type

	static DataRequestFile()
	{
	  mVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
	}

    /// <summary>
    /// Request for the device to send a file of the given 3-character type. The header itself
    /// always carries the "drf" id.
    /// </summary>
    public DataRequestFile(string file_type)
      : base(FileID)
    {
      if (file_type == null)
      {
        throw new ArgumentNullException("file_type");
      }

      if (file_type.Length != 3)
      {
        throw new ArgumentException("file type must be 3 characters");
      }

      mTransFileType = file_type;
      mClientVersion = mVersion;
    }

    /// <summary>
    /// Body layout after the header: 15 client version + 6 date + 6 time + 1 transfer mode + 3
    /// requested type.
    /// </summary>
    public DataRequestFile(byte[] buf, ref int offset)
      : base(buf, ref offset)
    {
      mClientVersion = SerializationUtil.DeserializeAsciiString(buf, ref offset, 15);
      mDateString = SerializationUtil.DeserializeAsciiString(buf, ref offset, 6);
      mTimeString = SerializationUtil.DeserializeAsciiString(buf, ref offset, 6);
      mTransferMode = buf[offset++];
      mTransFileType = SerializationUtil.DeserializeAsciiString(buf, ref offset, 3);
    }

    /// <summary>
    /// The timestamp is taken when the file is written, not when it is constructed. The transfer
    /// mode byte is always written as 0, whatever was read.
    /// </summary>
    public override void Serialize(Stream s)
    {
      base.Serialize(s);

      SerializationUtil.Serialize(s, mClientVersion, 15);

      // serialize the date/time with 2x6 = 12 chars
      string dateAndTime = EncodeRetrievalDateTime(System.DateTime.Now);
      SerializationUtil.Serialize(s, dateAndTime, 12);

      s.WriteByte((byte)0);
      SerializationUtil.Serialize(s, mTransFileType, 3);
    }

    #region Properties

    public string TransFileType { get { return mTransFileType; } }

    #endregion

    public static string EncodeRetrievalDateTime(DateTime t)
    {
      // Date and time are both in UTC and fill 12 characters, e.g. 14:05:09 UTC on 1 Feb 2024
      // gives "Z24032140509".
      return String.Format("Z{0:yy}{1:000}{0:HHmmss}", t.ToUniversalTime(), t.ToUniversalTime().DayOfYear);
    }

    /// <summary>
    /// Returns null, never throws, for any malformed pair. The result is marked UTC to match the
    /// encoder.
    /// </summary>
    public static DateTime? DecodeRetrievalDateTime(string d, string t)
    {
      if (d == null || d.Length != 6) return null;
      if (t == null || t.Length != 6) return null;
      if (d[0] != 'Z') return null;

      try
      {
        int year = Int32.Parse(d.Substring(1, 2));
        // Day of year, counted from 1.
        int julianDate = Int32.Parse(d.Substring(3));
        int hour = Int32.Parse(t.Substring(0, 2));
        int minute = Int32.Parse(t.Substring(2, 2));
        int second = Int32.Parse(t.Substring(4));

        // reject years before 2007 and out-of-range date/time fields
        if (year < 7 || julianDate <= 0 || julianDate > 366 || hour < 0 || hour > 23 || minute < 0 || minute >= 60 || second < 0 || second > 60)
        {
          return null;
        }

        // the construction with a 1-based index for julian date does not consider leap year
        // but the AddDays() will handle a value of 366 and wrap to the next January 1
        DateTime result = new DateTime(2000 + year, 1, 1, hour, minute, second).AddDays(julianDate - 1);
        return DateTime.SpecifyKind(result, DateTimeKind.Utc);
      }
      catch (Exception)
      {
        // parse errors can be ignored, just report as invalid data
      }

      return null;
    }
  }
}
