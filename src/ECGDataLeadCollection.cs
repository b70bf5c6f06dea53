using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// ECG data segments grouped by lead, in ascending lead ID order.
	/// </summary>
	public class ECGDataLeadCollection : SortedList<int, ECGDataSegmentCollection>
	{
		/// <summary>
		/// Constructor from a list of segments; segments on the same lead are put into the same
		/// collection, in their input order. A null list gives an empty collection.
		/// </summary>
		/// <param name="segs">segments</param>
		public ECGDataLeadCollection(ECGDataSegmentCollection segs)
		{
			if (segs != null)
			{
				foreach (IECGDataSegment seg in segs)
				{
					ECGDataSegmentCollection lead;
					if (!TryGetValue(seg.LeadID, out lead))
					{
						lead = new ECGDataSegmentCollection();
						Add(seg.LeadID, lead);
					}
					lead.Add(seg);
				}
			}
		}

		/// <summary>
		/// A copy of the segments on lead lead_id; empty if the lead has none.
		/// </summary>
		public ECGDataSegmentCollection GetLeadSegments(int lead_id)
		{
			ECGDataSegmentCollection cl;
			if (TryGetValue(lead_id, out cl))
				return new ECGDataSegmentCollection(cl);
			return new ECGDataSegmentCollection();
		}

		/// <summary>
		/// A copy of the segments on the lead at index (in ascending lead ID order).
		/// </summary>
		public ECGDataSegmentCollection GetSegments(int index)
		{
			return new ECGDataSegmentCollection(Values[index]);
		}

		/// <summary>
		/// The lead ID at index.
		/// </summary>
		public int GetLeadID(int index)
		{
			return Keys[index];
		}

		/// <summary>
		/// The lead IDs, ascending.
		/// </summary>
		public IList<int> Leads
		{
			get { return new List<int>(Keys); }
		}
	}
}
