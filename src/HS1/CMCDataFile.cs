/*
 * Lead data file for the CMC channel, tagged with file ID "d30" and data type 1; each constructor
 * passes straight through to LeadDataFile for building, buffer parsing or stream reading.
 */
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class CMCDataFile : LeadDataFile
	{
		public const string FileID = "d30";
		public const byte DATA_TYPE = 1;

		public CMCDataFile(uint use_id, uint start_time) : base(FileID, DATA_TYPE, use_id, start_time)
		{
		}

		public CMCDataFile(byte[] buf, ref int offset) : base(buf, ref offset)
		{
		}

		public CMCDataFile(Stream s) : base(s)
		{
		}
	}
}
