/*
 * Base for the per-lead data files. After the common file header comes a 6-byte data header: data
 * type, a fixed byte and a big-endian start time. Raw sample bytes follow. Data is either parsed
 * from a buffer or stream, or appended with AddData to a file built by the typed constructor.
 * Serialize writes the file header, data header and samples in that order.
 */
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class LeadDataFile : FileHeader
	{
		public const int DATA_OFFSET = 42;

		byte mDataType;
		uint mStartTime;
		MemoryStream mData;

		protected LeadDataFile(string file_type, byte data_type, uint use_id, uint start_time) : base(file_type)
		{
			UseRecordId = use_id;
			mDataType = data_type;
			mStartTime = start_time;
		}

		protected LeadDataFile(byte[] buf, ref int offset) : base(buf, ref offset)
		{
			ExtractDataHeader(buf, ref offset);
			// The buffer remainder is wrapped read-only, so AddData on a file parsed this way
			// fails when it writes.
			mData = new MemoryStream(buf, offset, (int)(buf.Length-offset), false);
		}

		protected LeadDataFile(Stream s) : base(s)
		{
			byte[] header = new byte[6];
			// The data header is exactly 6 bytes; a short read throws rather than parsing a
			// partial header.
			int num = IoUtil.Read(s, header);
			if (num != header.Length)
				throw new LanmeBexException("HS1 Lead Data data header read error, reading {0}, got {1} bytes", header.Length, num);

			int offset = 0;
			ExtractDataHeader(header, ref offset);

			mData = new MemoryStream();
			IoUtil.Copy(s, mData);
		}

		void ExtractDataHeader(byte[] buf, ref int offset)
		{
			mDataType = buf[offset++];
			offset++; // skip 0x01
			mStartTime = BigEndian.ToUInt32(buf, ref offset);
		}

		public override void Serialize(System.IO.Stream s)
		{
			base.Serialize(s);
			s.WriteByte(mDataType);
			// The byte skipped on read is always written back as 1.
			s.WriteByte(1);
			s.Write(BigEndian.GetBytes(mStartTime), 0, 4);

			if (mData != null)
				mData.WriteTo(s);
		}

		public void AddData(byte[] data, int offset, int count)
		{
			// Built-from-scratch files have no stream until the first append.
			if (mData == null)
				mData = new MemoryStream();

			mData.Write(data, offset, count);
		}

		public int StartTime
		{
			get { return (int)mStartTime; }
		}

		public int DataLength
		{
			// Counts 2-byte units: 14 stored bytes give 7, and an odd trailing byte is dropped.
			get { return (mData == null) ? 0 : (int)(mData.Length / 2); }
		}
	}
}
