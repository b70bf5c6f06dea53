/*
 * Lead data file for impedance, tagged with file ID "d07" and data type 2; each constructor passes
 * straight through to LeadDataFile.
 */
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class ZDataFile : LeadDataFile
	{
		public const string FileID = "d07";
		public const byte DATA_TYPE = 2;

		public ZDataFile(uint use_id, uint start_time) : base(FileID, DATA_TYPE, use_id, start_time)
		{
		}

		public ZDataFile(byte[] buf, ref int offset) : base(buf, ref offset)
		{
		}

		public ZDataFile(Stream s) : base(s)
		{
		}
	}
}
