using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Orders ECG data segments by StartTime.
	/// </summary>
	internal class ECGDataSegmentStartTimeComparer : IComparer<IECGDataSegment>
	{
		public int Compare(IECGDataSegment lhs, IECGDataSegment rhs)
		{
			return lhs.StartTime.CompareTo(rhs.StartTime);
		}
	}
}
