namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A base class for all event collection implementations: sorting by time and the time
	/// queries, with the same semantics as <see cref="Collection_CommonTrending&lt;T&gt;"/>.
	/// </summary>
	/// <typeparam name="T">Interface of objects that are allowed into this collection.</typeparam>
	public abstract class Collection_CommonEvent<T> : Collection_CommonImpl<T> where T : class, IMonitorEvent
	{
		/// <summary>Class <see cref="Collection_CommonEvent&lt;T&gt;"/> constructor.</summary>
		protected Collection_CommonEvent() {}

		/// <summary>
		/// Sorts by Milliseconds; events at the same time keep their order. The searches below
		/// assume this order.
		/// </summary>
		new public void Sort()
		{
			Sort(new MonitorEventTimeComparer<T>());
		}

		/// <summary>Index of the last event with Milliseconds &lt; t_end, or -1.</summary>
		public int LastBefore(int t_end)
		{
			int idx = SearchCeiling(t_end);
			for ( ; idx != -1 && members[idx].Milliseconds == t_end; --idx);
			return idx;
		}

		/// <summary>Index of the last event with Milliseconds &lt;= t_end, or -1.</summary>
		public int LastAtOrBefore(int t_end)
		{
			return SearchCeiling(t_end);
		}

		/// <summary>Index of the first event with Milliseconds &gt; t_begin, or -1.</summary>
		public int FirstAfter(int t_begin)
		{
			int idx = SearchFloor(t_begin);
			int max = members.Count;
			for ( ; idx != max && members[idx].Milliseconds == t_begin; ++idx);
			if (idx >= max)
				idx = -1;
			return idx;
		}

		/// <summary>
		/// Index of the first event with Milliseconds &gt;= t_begin; Count (not -1) when every
		/// event is earlier.
		/// </summary>
		public int FirstAtOrAfter(int t_begin)
		{
			return SearchFloor(t_begin);
		}

		/// <summary>
		/// Finds the events with t_begin &lt; Milliseconds &lt; t_end: returns their count and sets
		/// the inclusive indexes, or both to -1 with a count of 0.
		/// </summary>
		public int OpenRange(int t_begin, int t_end, out int idx_begin, out int idx_end)
		{
			if (t_begin >= t_end)
			{
				idx_begin = -1;
				idx_end = -1;
			}
			else
			{
				idx_begin = FirstAfter(t_begin);
				if (idx_begin == -1)
				{
					idx_end = -1;
				}
				else
				{
					idx_end = LastBefore(t_end);
					if (idx_end < idx_begin)
					{
						idx_begin = -1;
						idx_end = -1;
					}
				}
			}
			return (idx_begin == -1 || idx_end == -1) ? 0 : (idx_end - idx_begin + 1);
		}

		/// <summary>
		/// Finds the events with t_begin &lt;= Milliseconds &lt;= t_end: returns their count and
		/// sets the inclusive indexes, or both to -1 with a count of 0.
		/// </summary>
		public int ClosedRange(int t_begin, int t_end, out int idx_begin, out int idx_end)
		{
			if (t_begin > t_end)
			{
				idx_begin = -1;
				idx_end = -1;
			}
			else
			{
				idx_begin = FirstAtOrAfter(t_begin);
				if (idx_begin == -1)
				{
					idx_end = -1;
				}
				else
				{
					idx_end = LastAtOrBefore(t_end);
					if (idx_end < idx_begin)
					{
						idx_begin = -1;
						idx_end = -1;
					}
				}
			}
			return (idx_begin == -1 || idx_end == -1) ? 0 : (idx_end - idx_begin + 1);
		}

		/// <summary>
		/// Binary search in ascending order.
		/// </summary>
		/// <returns>The position of the last element not greater than (&lt;=) t_ceiling, -1 if not present.</returns>
		private int SearchCeiling(int t_ceiling)
		{
			int max = members.Count;
			int min = -1;
			while (max - min > 1)
			{
				int mid = (max + min) / 2;
				if (members[mid].Milliseconds > t_ceiling)
					max = mid;
				else
					min = mid;
			}
			return min;
		}

		/// <summary>
		/// Binary search in ascending order.
		/// </summary>
		/// <returns>The position of the first element not less than (&gt;=) t_floor, Count if not present.</returns>
		private int SearchFloor(int t_floor)
		{
			int max = members.Count;
			int min = -1;
			while (max - min > 1)
			{
				int mid = (max + min) / 2;
				if (members[mid].Milliseconds < t_floor)
					min = mid;
				else
					max = mid;
			}
			return max;
		}
	}
}
