/*
 * Orders segment records by interval start, earlier first, by subtracting their start
 * milliseconds.
 */
using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK.Wfdb
{
	internal class SegmentRecordStartTimeComparer : IComparer<SegmentRecord>
	{
		#region IComparer<SegmentRecord> Members

		public int Compare(SegmentRecord x, SegmentRecord y)
		{
			return x.Interval.BeginMsec - y.Interval.BeginMsec;
		}

		#endregion
	}
}
