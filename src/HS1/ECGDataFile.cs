/*
 * Lead data file for the ECG channel, tagged with file ID "d06" and data type 0; each constructor
 * passes straight through to LeadDataFile for building, buffer parsing or stream reading.
 */
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class ECGDataFile : LeadDataFile
	{
		public const string FileID = "d06";
		public const byte DATA_TYPE = 0;

		public ECGDataFile(uint use_id, uint start_time) : base(FileID, DATA_TYPE, use_id, start_time)
		{
		}

		public ECGDataFile(byte[] buf, ref int offset) : base(buf, ref offset)
		{
		}

		public ECGDataFile(Stream s) : base(s)
		{
		}
	}
}
