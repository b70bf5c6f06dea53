/*
 * Rhythm file header: after the 16-byte section header it reads a 4-byte data header holding two
 * 16-bit fields, the AVM value and the sample interval, so sample data begins at byte 20.
 */
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{

	/// <summary>
	/// SCPLite ECG rhythm file
	/// </summary>
	internal class SCPLiteECGRhythmFile : SCPLiteSectionHeader
	{
		public const int DATA_HEADER_LENGTH = 4;
		public SCPLiteECGRhythmFile(Stream s)
			: base(s)
		{
			byte[] buf = new byte[DATA_HEADER_LENGTH];
			s.Read(buf, 0, buf.Length);
			mAVM = System.BitConverter.ToUInt16(buf, 0);
			mSampleInterval = System.BitConverter.ToUInt16(buf, 2);
		}

		/// <summary>
		/// The ECG sample interval
		/// </summary>
		public int SampleInterval
		{
			get
			{
				return mSampleInterval;
			}
		}

		public decimal LSBUnit
		{
			get
			{
				// AVM divided by one million; for example, an AVM of 5000 gives 0.005.
				return new decimal(mAVM) / new decimal(1000000);
			}
		}

		public int DataBlockFileOffset
		{
			get
			{
				int offset = HEADER_LENGTH + DATA_HEADER_LENGTH;
				return offset;
			}
		}

		int mAVM;
		int mSampleInterval;
	}

}
