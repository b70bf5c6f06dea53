using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A collection of vital source leads
	/// </summary>
	public class VitalDataSourceLeadCollection : SortedList<int, VitalDataSegmentCollection>
	{
		/// <summary>
		/// Default constructor, manual adding segments needed.
		/// </summary>
		public VitalDataSourceLeadCollection():base()
		{
		}
		
		/// <summary>
		/// Constructor from a list of segments,
		/// segments on the same lead are put into the
		/// same collection
		/// </summary>
		/// <param name="segs">segments</param>
		public VitalDataSourceLeadCollection(VitalDataSegmentCollection segs)
		{
			// A null input gives an empty collection. Segments are grouped by SourceLeadID and
			// keep their input order within each lead.
			if(segs != null)
			{
				foreach(IVitalDataSegment seg in segs)
				{
					int lead_id = seg.SourceLeadID;
					VitalDataSegmentCollection lead;
					if(! TryGetValue(lead_id, out lead))
					{
						lead = new VitalDataSegmentCollection();
						this.Add(lead_id, lead);
					}
					
					lead.Add(seg);
				}
			}
		}

		/// <summary>
		/// Get the vital data segments by lead_id
		/// </summary>
		/// <param name="lead_id">VitalLead ID</param>
		/// <returns>A collection of vital data segments</returns>
		public VitalDataSegmentCollection GetLeadSegments(int lead_id)
		{
			VitalDataSegmentCollection cl;
			if(this.TryGetValue(lead_id, out cl))
			{
				// Returns a copy, so a caller changing the result cannot change the grouping.
				return new VitalDataSegmentCollection(cl);
			}
			
			// An unknown lead_id gives an empty collection, not null.
			return new VitalDataSegmentCollection();
		}
		
		/// <summary>
		/// This method get a collection of segments on a lead
		/// </summary>
		/// <param name="index">index into the lead collection</param>
		/// <returns>All segments on the the lead</returns>
		public VitalDataSegmentCollection GetSegments(int index)
		{
			// The index is a position in ascending lead-ID order, because the base type is a
			// SortedList.
			VitalDataSegmentCollection segs = this.Values[index];
			return new VitalDataSegmentCollection(segs);
		}
		
		/// <summary>
		/// Get the lead id
		/// </summary>
		/// <param name="index">index into lead collection</param>
		/// <returns>lead id</returns>
		public int GetLeadID(int index)
		{
			return this.Keys[index];
		}
		
		/// <summary>
		/// A list of lead ids in this vital data source lead collection
		/// </summary>
		public IList<int> Leads
		{
			get 
			{
				return new List<int>(this.Keys);
			}
		}
	}
}
