/*
 * Holds a raw record stream and splits the interleaved samples of one patient use into separate
 * ECG, CMC and impedance lead files. ExtractUseData scans the records for sector-count markers
 * whose use count matches. On the first match it creates the three lead files stamped with that
 * marker's milliseconds. It then hands off to AccumulatePatientData, which consumes consecutive
 * patient-data records. The raw buffer from mDataOffset onward is kept as read, and Serialize
 * writes it back after the header.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class ECZDataFile : FileHeader
	{
		public const string FileID = "ecz";
		public const byte DATA_TYPE = 3;

		int mDataOffset;
		byte[] mBuf;
		ECGDataFile mEcg;
		CMCDataFile mCmc;
		ZDataFile mZ;

		public ECZDataFile(byte[] data, ref int offset) : base(data, ref offset)
		{
			mBuf = data;
			// Record data begins 2 bytes past the parsed header; Serialize steps back over those 2
			// bytes so they are written out again.
			mDataOffset = offset + 2;
		}

		public ECZDataFile(Stream s) : base(s)
		{
			using (MemoryStream mem = new MemoryStream())
			{
				IoUtil.Copy(s, mem);
				// Trimming capacity to length makes GetBuffer return an array exactly as long as
				// the copied data, so mBuf.Length marks the true end for the scans.
				mem.Capacity = (int)mem.Length;
				mBuf = mem.GetBuffer();
				mDataOffset = 2;
			}
		}

		public override void Serialize(Stream s)
		{
			base.Serialize(s);

			if (mBuf != null)
			{
				int offset = mDataOffset;
				int len = mBuf.Length - mDataOffset;
				// Both constructors set mDataOffset to at least 2, so output always includes the 2
				// bytes before the record data.
				if (mDataOffset >= 2)
				{
					offset -= 2;
					len += 2;
				}
				s.Write(mBuf, offset, len);
			}
		}

		// Convert the "CDR" format used in this file into the 
		// Individual leads for the patient use event
		public bool ExtractUseData(uint use_id, out ECGDataFile ecg, out CMCDataFile cmc, out ZDataFile z)
		{
			mEcg = null;
			mCmc = null;
			mZ = null;
			int offset = mDataOffset;

			// Each pass reads one record header; records other than sector counts are skipped by
			// their DataSize.
			while (offset < mBuf.Length)
			{
				RecordHeader hdr = new RecordHeader(mBuf, ref offset);
				if (hdr.OpCode != CdrSystemEventType.CDR_EVENT_SECTOR_COUNT)
				{
					offset += hdr.DataSize;
					continue;
				}

				// The sector-count payload is parsed from a copy of the offset while offset jumps
				// past the whole record, so AccumulatePatientData starts at the following record.
				int _offset = offset;
				offset += hdr.DataSize;

				SectorCount count = new SectorCount(mBuf, ref _offset);

				if (count.UseCount == use_id)
				{
					// Only the first matching sector count creates the files and fixes their start
					// time; later matches append to the same three files.
					if (mEcg == null)
					{
						mEcg = new ECGDataFile(use_id, count.Msec);
						mCmc = new CMCDataFile(use_id, count.Msec);
						mZ = new ZDataFile(use_id, count.Msec);
					}
					AccumulatePatientData(ref offset);
				}
			}

			ecg = mEcg;
			cmc = mCmc;
			z = mZ;
			return (ecg != null);
		}

		void AccumulatePatientData(ref int offset)
		{
			while (offset < mBuf.Length)
			{
				RecordHeader hdr = new RecordHeader(mBuf, ref offset);
				if (hdr.OpCode != CdrSystemEventType.CDR_EVENT_PATIENT_DATA)
				{
					// On the first non-patient-data record, offset is stepped back 8 bytes and
					// control returns to the ExtractUseData loop, which resumes scanning from
					// there.
					offset -= 8;
					return;
				}

				// Each sample is 14 bytes: 8 ECG, 4 impedance, 2 CMC. For example, DataSize 42
				// gives 3 samples; any remainder below 14 is skipped by the DataSize jump below.
				int count = hdr.DataSize / 14;
				int _offset = offset;
				while (count-- > 0)
				{
					mEcg.AddData(mBuf, _offset, 8);
					_offset += 8;
					mZ.AddData(mBuf, _offset, 4);
					_offset += 4;
					mCmc.AddData(mBuf, _offset, 2);
					_offset += 2;
				}
				offset += hdr.DataSize;
			}
		}

		public class SectorCount
		{
			public uint Count;
			public uint Msec;
			public uint UseCount;

			public SectorCount(byte[] buf, ref int offset)
			{
				Count = BigEndian.ToUInt32(buf, ref offset);
				Msec = BigEndian.ToUInt32(buf, ref offset);
				UseCount = BigEndian.ToUInt32(buf, ref offset);
			}
		}
	}
}
