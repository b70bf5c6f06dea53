/*
 * Fixed 16-byte SCPLite section header, read from and written to a stream in little-endian order:
 * CRC at 0, section id at 2, 32-bit length at 4, section and protocol version bytes at 8 and 9,
 * and six reserved bytes at 10. SCPLitePCIFile extends it with a 2-byte sample interval, so PCI
 * data starts at byte 18.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
	/// <summary>
	/// SCPLite section header
	/// </summary>
	internal class SCPLiteSectionHeader
	{
		public const int HEADER_LENGTH = 16;

		public SCPLiteSectionHeader(UInt16 id)
		{
			SectionID = id;
		}

		public SCPLiteSectionHeader(Stream s)
		{
			byte[] buf = new byte[HEADER_LENGTH];
			try	//IO errors
			{
				//Read the header
				if (s.Read(buf, 0, buf.Length) != buf.Length)
				{
					// A short read throws inside the try, so the catch below wraps this exception
					// too, and the caller sees the IO error message with it as the inner
					// exception.
					Exception ex = new LanmeBexException("EOF while reading Section Header");
					TraceLog.LogException(ex);
					throw ex;
				}
			}
			catch (Exception e0)
			{
				Exception ex = new LanmeBexException("IO error resding Section Header", e0);
				TraceLog.LogException(ex);
				throw ex;
			}

			ByteBuffer be = new LittleEndianByteBuffer(buf);
			be.GetValueAt(0, out CRC);
			be.GetValueAt(2, out SectionID);
			be.GetValueAt(4, out Length);
			be.GetValueAt(8, out SectionVersion);
			be.GetValueAt(9, out ProtocolVersion);
			be.GetValueAt(10, 6, out Reserved);
		}

		public bool IsOfSection(int id)
		{
			return id == this.SectionID;
		}

		public void VerifySectionID(int id)
		{
			if (!IsOfSection(id))
			{
				Exception ex = new LanmeBexException(
					"SCPLit Section header ID verification failed, expected = {0}, id in header is {1}", 
					id, SectionID);
				TraceLog.LogException(ex);
				throw ex;
			}
		}

		public void Serialize(Stream s)
		{
			byte[] buf = new byte[HEADER_LENGTH];

			buf[0] = (byte)(CRC & 0xFF);
			buf[1] = (byte)((CRC >> 8) & 0xFF);

			buf[2] = (byte)(SectionID & 0xFF);
			buf[3] = (byte)((SectionID >> 8) & 0xFF);

			// Example: a Length of 0x00012345 is written as the bytes 45 23 01 00.
			buf[4] = (byte)(Length & 0xFFu);
			buf[5] = (byte)((Length >> 8) & 0xFFu);
			buf[6] = (byte)((Length >> 16) & 0xFFu);
			buf[7] = (byte)((Length >> 24) & 0xFFu);

			buf[8] = SectionVersion;

			buf[9] = ProtocolVersion;

			// The reserved bytes are always written as zeros, whatever the Reserved field holds.
			Array.Clear(buf, 10, 6);

			s.Write(buf, 0, buf.Length);
		}

		public ushort CRC;
		public ushort SectionID;
		public uint Length;
		public byte SectionVersion;
		public byte ProtocolVersion;
		public byte[] Reserved;
	}


	internal class SCPLitePCIFile : SCPLiteSectionHeader
	{
		public const int DATA_HEADER_LENGTH = 2;
		public SCPLitePCIFile(Stream s)
			: base(s)
		{
			byte[] buf = new byte[DATA_HEADER_LENGTH];
			s.Read(buf, 0, buf.Length);
			// This is read with BitConverter, so the machine's byte order applies here rather than
			// the explicit little-endian reader used for the header.
			mSampleInterval = System.BitConverter.ToUInt16(buf, 0);
		}

		/// <summary>
		/// The PCI sample interval
		/// </summary>
		public int SampleInterval
		{
			get
			{
				return mSampleInterval;
			}
		}

		public int DataBlockFileOffset
		{
			get
			{
				int offset = SCPLiteSectionHeader.HEADER_LENGTH + DATA_HEADER_LENGTH;
				return offset;
			}
		}

		int mSampleInterval;
	}
}
