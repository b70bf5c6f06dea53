/*
 * Read-only view of one acquired 12-lead ECG that copies the time and filename from the
 * acquisition event and opens the data lazily through the incident case.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class TwelveLeadECG : ITwelveLeadECG
	{
		private string mID;
		private int mMilliseconds;
		private	DateTime mTimestamp;
		private string mDataFilename;
		private IncidentCase mCase;

		public TwelveLeadECG(IncidentCase incidentCase, ITwelveLeadDataAcquiredEvent ev)
		{
			mCase = incidentCase;
			mMilliseconds = ev.Milliseconds;
			mTimestamp = ev.Timestamp;
			mDataFilename = ev.Filename;
			
		}

		// public
		public string ID
		{ get { return (mID == null) ? mDataFilename : mID; } }
		   
		public int Milliseconds
		{ get { return mMilliseconds; } }
		
		public DateTime Timestamp			
		{ get { return mTimestamp; } }
		
		/// <summary>
		/// Each read asks the incident case for a new sub-stream named by the stored filename.
		/// </summary>
		public Stream DataStream			
		{ get { return mCase.SubDataStream(mDataFilename); } }
			
		public string DataName				
		{ get { return mDataFilename; } }
	}
}
