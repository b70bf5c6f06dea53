using System;

namespace Zentevik.LanmeBex.DataSDK.Obex
{

	/// <summary>
	/// This header encodes a timestamp
	/// </summary>
	internal class TimeHeader : FourByteHeader
	{
		/// <summary>
		/// Id 0xC4 has top bits 11, the four-byte value format.
		/// </summary>
		public const byte HEADER_ID = 0xC4;

		public TimeHeader()

			:
			base(HEADER_ID)
		{
		}

		public TimeHeader(int v)
			:
			base(HEADER_ID, v)
		{
		}

		/// <summary>
		/// Constructor from the date and time ...
		/// </summary>
		/// <param name="t"></param>
		public TimeHeader(DateTime t)
			:
			base(HEADER_ID)
		{
			Value = t;
		}

		/// <summary>
		/// Get/set the Datetime value ...
		/// </summary>
		public DateTime Value
		{
			get
			{
				// The stored value is seconds since the 1970 epoch; the returned DateTime has
				// unspecified kind.
				return UnixTime0.AddSeconds(base.Value);
			}

			set
			{
				//convert v to seconds and set the base class Fourt byte header
				TimeSpan span = value - UnixTime0;
				// Fractional seconds are truncated, and dates outside the int range overflow the
				// cast.
				base.Value = (int)span.TotalSeconds;
			}
		}


		static readonly DateTime UnixTime0 = new DateTime(1970, 1, 1, 0, 0, 0, 0);

		//used during deserialize ..
		public TimeHeader(byte[] buf, ref int offset)
			: base(HEADER_ID, buf, ref offset)
		{
		}
	};
}
