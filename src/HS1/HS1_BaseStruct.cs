/*
 * Shared base for CDR payload decoders, giving a strict length check and a reader for the leading
 * event code.
 */
namespace Zentevik.LanmeBex.DataSDK.HS1
{
	using System;
	using Zentevik.LanmeBex.DataSDK.Common;

	/// <summary>
	/// Common functoinality for decoding/encoding CDR event data.
	/// </summary>
	internal abstract class HS1_BaseStruct
	{
		/// <summary>
		/// Throws ArgumentException naming the decoder type when the payload length differs from
		/// the expected one.
		/// </summary>
		protected void CheckDataLength (int expected_len, byte [] ev_data)
		{
			if (ev_data == null && expected_len != 0)
				throw new ArgumentException (
					String.Format("ev_data is null when expected length is {0} for {1}", expected_len, this.GetType().ToString()));
			if (expected_len != ev_data.Length)
				throw new ArgumentException(
					String.Format("ev_data length {0} is not as expected of {1} for {2}", 
					ev_data.Length, expected_len, this.GetType().ToString()));
		}

		/// <summary>
		/// Reads the first two bytes as a big-endian code.
		/// </summary>
		protected static HS1EventTypes DecodeEventName (byte[] ev_data)
		{
			return (HS1EventTypes) BigEndian.ToUInt16 (ev_data);
		}
	}
}
