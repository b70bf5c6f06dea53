using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// ECG data segments grouped by channel, in ascending channel ID order.
	/// </summary>
	public class ECGDataChannelCollection : SortedList<int, ECGDataSegmentCollection>
	{
		/// <summary>
		/// Default constructor; channels are added with Add.
		/// </summary>
		public ECGDataChannelCollection()
		{
		}

		/// <summary>
		/// Constructor from a list of segments; segments on the same channel are put into the same
		/// collection, in their input order. A null list gives an empty collection.
		/// </summary>
		/// <param name="segs">segments</param>
		public ECGDataChannelCollection(ECGDataSegmentCollection segs)
		{
			if (segs != null)
			{
				foreach (IECGDataSegment seg in segs)
				{
					ECGDataSegmentCollection channel;
					if (!TryGetValue(seg.ChannelID, out channel))
					{
						channel = new ECGDataSegmentCollection();
						Add(seg.ChannelID, channel);
					}
					channel.Add(seg);
				}
			}
		}

		/// <summary>
		/// A copy of the segments on the channel at index (in ascending channel ID order).
		/// </summary>
		public ECGDataSegmentCollection GetSegments(int index)
		{
			return new ECGDataSegmentCollection(Values[index]);
		}

		/// <summary>
		/// The channel ID at index.
		/// </summary>
		public int GetChannelID(int index)
		{
			return Keys[index];
		}
	}
}
