/*
 * One fixed 21-byte use summary from the patient-use directory: a use id, an ECG-present flag,
 * then start time, end time, ECG size and event size as big-endian 32-bit values.
 */
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class UseSummaryRecord
	{
		protected uint mId;
		protected bool mECGPresent;
		protected uint mStartTime;
		protected uint mEndTime;
		protected uint mECGSize;
		protected uint mEventSize;

		/// <summary>
		/// 4-byte id + 1 flag byte + four 4-byte values = 21; PatientUseDirectory relies on this
		/// size to count records.
		/// </summary>
		internal const int RECORDSIZE = 21;

		internal UseSummaryRecord(byte[] buf, ref int offset)
		{
			mId = BigEndian.ToUInt32(buf, ref offset);
			// Any nonzero flag byte means ECG is present.
			mECGPresent = (buf[offset++] != 0);
			mStartTime = BigEndian.ToUInt32(buf, ref offset);
			mEndTime = BigEndian.ToUInt32(buf, ref offset);
			mECGSize = BigEndian.ToUInt32(buf, ref offset);
			mEventSize = BigEndian.ToUInt32(buf, ref offset);
		}

		public uint UserRecordId
		{
			get { return mId; }
		}

		public bool ECGPresent
		{
			get { return mECGPresent; }
		}

		public uint StartTime
		{
			get { return mStartTime; }
		}

		public uint EndTime
		{
			get { return mEndTime; }
		}

		public uint ECGSize
		{
			get { return mECGSize; }
		}

		public uint EventSize
		{
			get { return mEventSize; }
		}

	}
}
