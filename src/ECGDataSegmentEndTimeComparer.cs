using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Orders ECG data segments by EndTime.
	/// </summary>
	internal class ECGDataSegmentEndTimeComparer : IComparer<IECGDataSegment>
	{
		public int Compare(IECGDataSegment lhs, IECGDataSegment rhs)
		{
			return lhs.EndTime.CompareTo(rhs.EndTime);
		}
	}
}
