using System;
using System.Globalization;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// iso timestamp header
	/// </summary>
	internal class ISOTimeHeader:AsciiStringHeader
	{
		/**
		* Creates an ISOTimeHeader from a CLR type.  If isUTC is true
		* the time is kept in UTC
		*/
		public ISOTimeHeader(DateTime t, bool isUTC)
			: base(HEADER_ID)
		{

			// The flag decides only which format is written; UTC values carry a trailing Z, local
			// ones do not.
			if (isUTC)
				UTCTime = t;
			else
				LocalTime = t;
		}

		/**
		* The timestamp as a Date (local time).  Please see getTime(boolean) if you wish to understand
		* more about local and UTC timestamps
		* @see getTime(boolean)
		*/
		public DateTime Value
		{
			// Returns the parsed value without converting it, so a UTC string comes back as the
			// UTC clock reading.
			get
			{
				bool is_utc;
				return GetTime(out is_utc);
			}
			set
			{
				LocalTime = value;
			}
		}

		public DateTime UTCTime
		{
			// Normalises to UTC when the stored string was local time.
			get
			{
				bool is_utc;
				DateTime v = GetTime(out is_utc);
				if (!is_utc)
					return v.ToUniversalTime();
				else
					return v;
			}
			// Writes the value as given with a Z suffix; it is not converted to UTC first.
			set
			{
				base.Value = value.ToString(UTC_Format);
			}
		}

		public DateTime LocalTime
		{
			// Normalises to local time when the stored string carried a Z.
			get
			{
				bool is_utc;
				DateTime time = GetTime(out is_utc);
				if (is_utc)
					return time.ToLocalTime();
				else
					return time;
			}
			set
			{
				base.Value = value.ToString(Local_Format);
			}
		}

		/****
		* Get the time.  If this instance represents a UTC time, is_utc will be set accordingly
		* and a DateTime will be returned in local time.  If this instance is local time, time will
		* be returned as a local timestamp, and UTC will be false.
		* Bottom line:  This method returns a local time DateTime with an accurate
		* is_utc value
		*/
		public DateTime GetTime(out bool isUTC)
		{
			string v = base.Value;

			// A trailing Z selects the UTC format; anything else, including an empty value, is
			// parsed as local time and throws if it does not match.
			if (v != null &&
				v.Length > 0 &&
				v[v.Length - 1] == 'Z')
			{
				//UTC time!
				isUTC = true;
				return DateTime.ParseExact(base.Value, UTC_Format, DateTimeFormatInfo.InvariantInfo);
			}
			else
			{
				//Local time
				isUTC = false;
				return DateTime.ParseExact(base.Value, Local_Format, DateTimeFormatInfo.InvariantInfo);
			}
		}
		/// <summary>
		/// Deserializing constructor
		/// </summary>
		/// <param name="buf"></param>
		/// <param name="offset"></param>
		public ISOTimeHeader(byte[] buf, ref int offset)
			: base((byte)HEADER_ID, buf, ref offset)
		{
		}

		/// <summary>
		/// Example: 20240102T030405Z for UTC, 20240102T030405 for local; the backslashes make T and
		/// Z literal.
		/// </summary>
		private const string UTC_Format = "yyyyMMdd\\THHmmss\\Z";
		private const string Local_Format = "yyyyMMdd\\THHmmss";

		public const byte HEADER_ID = 0x44;
	}
}
