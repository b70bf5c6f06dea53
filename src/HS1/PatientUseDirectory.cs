/*
 * Parses the patient-use directory file: after the common header comes one device info record,
 * then fixed 21-byte use summaries, exposed by index and count.
 */
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class PatientUseDirectory : FileHeader
	{
		DeviceInfoRecord mDeviceInfoRecord;
		UseSummaryRecord[] mUseSummaryRecords;

		public PatientUseDirectory() : base("epd")
		{
		}

		public PatientUseDirectory(byte[] buf, ref int offset) : base(buf, ref offset)
		{
			mDeviceInfoRecord = new DeviceInfoRecord(buf, ref offset);
			// The count comes from the bytes left: 50 remaining bytes give 2 records, and the
			// trailing 8 bytes are ignored.
			int count = (buf.Length - offset) / UseSummaryRecord.RECORDSIZE;
			mUseSummaryRecords = new UseSummaryRecord[count];
			for (int ix = 0; ix < count; ix++)
				mUseSummaryRecords[ix] = new UseSummaryRecord(buf, ref offset);
		}

		public int Count
		{
			get{ return (mUseSummaryRecords == null) ? 0 : mUseSummaryRecords.Length; }
		}

		public UseSummaryRecord this[int i_record]
		{
			get{ return mUseSummaryRecords[i_record]; }
		}
	}
}
