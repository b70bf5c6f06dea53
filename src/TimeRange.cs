/*
 * Holds a millisecond interval whose begin never exceeds its end, and works out which parts of one
 * interval are left uncovered by a set of others. Intervals are built from two times or around a
 * monitor event's time, and the two comparers order intervals by begin or end time for sorting.
 */
using System;
using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK
{
    /// <summary>
    /// A range of time, in msec, ordered so that the begin is never after the end.
    /// </summary>
    public class TimeRange
    {
        private int mBeginMsec;
        private int mEndMsec;

        public TimeRange(int begin_msec, int end_msec)
        {
            SetRange(begin_msec, end_msec);
        }

        public TimeRange(IMonitorEvent evt, int msec_bracket)
            : this(evt, msec_bracket, msec_bracket)
        {
        }

        /// <summary>
        /// Brackets the event time: an event at 5000 with 1000 before and 2000 after gives 4000 to
        /// 7000. Offsets that cross still give an ordered range.
        /// </summary>
        public TimeRange(IMonitorEvent evt, int msec_before, int msec_after)
        {
            SetRange(evt.Milliseconds - msec_before, evt.Milliseconds + msec_after);
        }

        public int BeginMsec
        {
            get { return mBeginMsec; }
        }

        public int EndMsec
        {
            get { return mEndMsec; }
        }

        /// <summary>
        /// The smaller argument becomes the begin; equal arguments take the second branch, which
        /// stores the same values.
        /// </summary>
        private void SetRange(int t1, int t2)
        {
            if (t1 < t2)
            {
                mBeginMsec = t1;
                mEndMsec = t2;
                return;
            }
            mBeginMsec = t2;
            mEndMsec = t1;
        }

        /// <summary>
        /// Return the parts of the original range that are not covered by any of the ranges to remove.
        /// </summary>
        public static TimeRangeCollection NonOverlappingComplement(TimeRange original_range, TimeRangeCollection to_remove)
        {
            TimeRangeCollection result = new TimeRangeCollection();
            if (original_range == null)
            {
                return result;
            }

            // A copy is sorted by begin time, so the caller's collection keeps its order. current
            // marks how far coverage reaches and only moves forward. Example: 0–100 minus 20–30,
            // 25–50 and 80–120 gives gaps 0–20 and 50–80, then current is 120 and no tail is
            // added.
            TimeRangeCollection sorted = new TimeRangeCollection(to_remove);
            sorted.Sort(new TimeRangeBeginTimeComparer());

            int current = original_range.BeginMsec;
            for (int i = 0; i < sorted.Count && current < original_range.EndMsec; i++)
            {
                if (current < sorted[i].BeginMsec)
                {
                    result.Add(new TimeRange(current, Math.Min(sorted[i].BeginMsec, original_range.EndMsec)));
                }
                if (sorted[i].EndMsec > current)
                {
                    current = sorted[i].EndMsec;
                }
            }

            if (current < original_range.EndMsec)
            {
                result.Add(new TimeRange(current, original_range.EndMsec));
            }
            return result;
        }

        public static bool AreOverlap(TimeRange r1, TimeRange r2)
        {
            // Strict comparisons mean ranges that only touch, such as 0–10 and 10–20, do not
            // overlap.
            return r1.BeginMsec < r2.EndMsec && r2.BeginMsec < r1.EndMsec;
        }
    }

    public class TimeRangeBeginTimeComparer : IComparer<TimeRange>
    {
        public int Compare(TimeRange lhs, TimeRange rhs)
        {
            return lhs.BeginMsec - rhs.BeginMsec;
        }
    }

    public class TimeRangeEndTimeComparer : IComparer<TimeRange>
    {
        public int Compare(TimeRange lhs, TimeRange rhs)
        {
            return lhs.EndMsec - rhs.EndMsec;
        }
    }
}
