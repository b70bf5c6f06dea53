using System;

namespace Zentevik.LanmeBex.DataSDK
{
    /// <summary>
    /// A base class for all trending collection implementations.
    /// </summary>
    /// <typeparam name="T">
    /// Interface of objects that are allowed into this collection.
    /// </typeparam>
    public abstract class Collection_CommonTrending<T> : Collection_CommonImpl<T> where T:class,ITrending
    {
        /// <summary>Class <see cref="Collection_CommonTrending&lt;T&gt;"/> constructor.</summary>
        protected Collection_CommonTrending(){}
        
        /// <summary>
        /// Sorts by time with TrendingTimeComparer. Every search method below depends on this: the
        /// binary searches assume members are in ascending Milliseconds order, and on unsorted data
        /// they return arbitrary indexes. The method is declared with new, so a call made through a
        /// base-class reference runs the base Sort and does not sort by time.
        /// </summary>
        new public void Sort()
        {
            Sort(new TrendingTimeComparer<T>());
        }

        /// <summary>
        /// Index of the last element with Milliseconds strictly less than t_end, or -1 if there is
        /// none. SearchCeiling finds the last element at or before t_end; the loop then steps back
        /// over elements equal to t_end. With times [10,20,20,30], LastBefore(20) starts at index
        /// 2, steps to 0 and returns 0. LastBefore(10) steps to -1. The step-back is linear in the
        /// number of equal timestamps.
        /// </summary>
        public int LastBefore(int t_end)
        {
            int idx = SearchCeiling(t_end);
            // The idx != -1 test comes first so that members[-1] is never read.
            for ( ; idx != -1 && members[idx].Milliseconds == t_end; --idx);
            return idx;
        }

        /// <summary>
        /// Index of the last element with Milliseconds &lt;= t_end, or -1 when every element is
        /// later. With [10,20,20,30], LastAtOrBefore(20) returns 2 and LastAtOrBefore(5) returns
        /// -1.
        /// </summary>
        public int LastAtOrBefore(int t_end)
        {
            return SearchCeiling(t_end);
        }

        /// <summary>
        /// Index of the first element with Milliseconds strictly greater than t_begin, or -1 if
        /// there is none. With [10,20,20,30], FirstAfter(20) starts at 1 from SearchFloor, steps to
        /// 3 and returns 3. FirstAfter(30) runs to Count and is mapped to -1.
        /// </summary>
        public int FirstAfter(int t_begin)
        {
            int idx = SearchFloor(t_begin);
            int max = members.Count;
            // The idx != max test comes first so that members[Count] is never read. SearchFloor
            // can already return Count, and then the loop does not run.
            for ( ; idx != max && members[idx].Milliseconds == t_begin; ++idx);
            // Converts the "past the end" position Count into -1, which matches the not-found
            // value used by LastBefore.
            if (idx >= max)
                idx = -1;
            return idx;
        }

        /// <summary>
        /// Index of the first element with Milliseconds &gt;= t_begin. When every element is
        /// earlier, the code returns members.Count, not -1. This differs from FirstAfter, which
        /// returns -1 in that case. With [10,20,20,30], FirstAtOrAfter(20) returns 1 and
        /// FirstAtOrAfter(40) returns 4.
        /// </summary>
        public int FirstAtOrAfter(int t_begin)
        {
            return SearchFloor(t_begin);
        }

        /// <summary>
        /// Finds the elements with t_begin &lt; Milliseconds &lt; t_end. It returns their count and
        /// sets idx_begin and idx_end as inclusive indexes, or both to -1 with a count of 0. With
        /// [10,20,20,30], OpenRange(10,30) gives begin 1, end 2 and count 2.
        /// </summary>
        public int OpenRange(int t_begin, int t_end, out int idx_begin, out int idx_end)
        {
            // An open interval with t_begin >= t_end cannot contain any time, so both indexes are
            // -1 and 0 is returned.
            if (t_begin >= t_end)
            {
                idx_begin = -1;
                idx_end = -1;
            }
            else
            {
                // idx_begin is resolved first. If nothing lies after t_begin, there is no need to
                // search for the end.
                idx_begin = FirstAfter(t_begin);
                if (idx_begin == -1)
                {
                    idx_end = -1;
                }
                else
                {
                    idx_end = LastBefore(t_end);
                    // On sorted data this case comes from an interval that falls between two
                    // samples. With [10,30], OpenRange(15,20) gives begin 1 and end 0, and is
                    // reported as empty.
                    if (idx_end < idx_begin) // This shouldn't happen.
                    {
                        idx_begin = -1;
                        idx_end = -1;
                    }
                }
            }

            // Both bounds are inclusive, so the count is end - begin + 1. For example, 2 - 1 + 1 =
            // 2.
            return (idx_begin == -1 || idx_end == -1) ? 0 : (idx_end - idx_begin + 1);
        }

        /// <summary>
        /// Finds the elements with t_begin &lt;= Milliseconds &lt;= t_end. A point interval is
        /// allowed: with [10,20,20,30], ClosedRange(20,20) gives begin 1, end 2 and count 2.
        /// </summary>
        public int ClosedRange(int t_begin, int t_end, out int idx_begin, out int idx_end)
        {
            // Only a reversed interval is empty here. Equal bounds are a valid single-instant
            // query, unlike in OpenRange.
            if (t_begin > t_end)
            {
                idx_begin = -1;
                idx_end = -1;
            }
            else
            {
                // The not-found value of FirstAtOrAfter is members.Count, as noted above, so the
                // -1 test below only sees -1 from that call if SearchFloor returns it.
                idx_begin = FirstAtOrAfter(t_begin);
                if (idx_begin == -1)
                {
                    idx_end = -1;
                }
                else
                {
                    idx_end = LastAtOrBefore(t_end);
                    // On sorted data this case comes from an interval that falls between two
                    // samples. With [10,30], ClosedRange(15,20) gives begin 1 and end 0, which is
                    // reported as empty.
                    if (idx_end < idx_begin) // This shouldn't happen.
                    {
                        idx_begin = -1;
                        idx_end = -1;
                    }
                }
            }

            // Inclusive bounds give a count of end - begin + 1.
            return (idx_begin == -1 || idx_end == -1) ? 0 : (idx_end - idx_begin + 1);
        }

        /// <summary>
        /// Binary search in ascending order.
        /// </summary>
        /// <returns>The position of the last element not greater than (&lt;=) t_ceiling, -1 if not present.</returns>
        private int SearchCeiling(int t_ceiling)
        {
            // The invariant is that members[min] <= t_ceiling and members[max] > t_ceiling. The
            // sentinels min = -1 and max = Count stand for "before the first" and "after the last"
            // and are never indexed. The loop only runs while max - min > 1, so mid is always a
            // valid index. With [10,20,20,30] and t_ceiling 20, the search ends at min 2, max 3
            // and returns 2.
            int max = members.Count;
            int min = -1;
            while (max - min > 1)
            {
                // min is at least -1 and max is at most Count, so the sum cannot overflow for any
                // list size.
                int mid = (max + min) / 2;
                if (members[mid].Milliseconds > t_ceiling)
                {
                    max = mid;
                }
                else
                {
                    min = mid;
                }
            }
            // min is the last position known to be <= t_ceiling. It stays -1 when the list is
            // empty or every element is later.
            return min;
        }

        /// <summary>
        /// Binary search in ascending order.
        /// </summary>
        /// <returns>The position of the first element not less than (&gt;=) t_floor, items.Length if not present.</returns>
        private int SearchFloor(int t_floor)
        {
            // The invariant is that members[min] < t_floor and members[max] >= t_floor, with the
            // same -1 and Count sentinels. With [10,20,20,30] and t_floor 20, the search ends at
            // min 0, max 1 and returns 1. With an empty list it returns 0.
            int max = members.Count;
            int min = -1;
            while (max - min > 1)
            {
                int mid = (max + min) / 2;
                if (members[mid].Milliseconds < t_floor)
                {
                    min = mid;
                }
                else
                {
                    max = mid;
                }
            }
            // max is the first position known to be >= t_floor. It equals members.Count, not -1,
            // when every element is earlier.
            return max;
        }
    }

    #region Generic Trending
    /// <summary>Collection of <see cref="ITrending"/> objects.</summary>
    public sealed class TrendingCollection : Collection_CommonTrending<ITrending>
    {
        /// <summary>Class <see cref="TrendingCollection"/> constructor.</summary>
        public TrendingCollection() { }
        /// <summary>Class <see cref="TrendingCollection"/> constructor.</summary>
        public TrendingCollection(TrendingCollection another) { Add(another); }
        
        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new TrendingCollection Select(Predicate<ITrending> predicate)
        {
            // Declared with new so the result has this derived type. The call inside resolves to
            // the base two-argument Select, which fills c.
            var c = new TrendingCollection();
            Select(predicate, c);
            return c;
        }
    }

    /// <summary>Collection of <see cref="ITrendingTriplet"/> objects.</summary>
    public sealed class TrendingTripletCollection : Collection_CommonTrending<ITrendingTriplet>
    {
        /// <summary>Class <see cref="TrendingTripletCollection"/> constructor.</summary>
        public TrendingTripletCollection() { }
        /// <summary>Class <see cref="TrendingTripletCollection"/> constructor.</summary>
        public TrendingTripletCollection(TrendingTripletCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new TrendingTripletCollection Select(Predicate<ITrendingTriplet> predicate)
        {
            var c = new TrendingTripletCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from TrendingTripletCollection to TrendingCollection.
        /// If a Trending object in the source collection "src" does not implement ITrendingTriplet,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(TrendingTripletCollection src)
        {
            // Widening cast. Each call creates a new TrendingCollection.
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to TrendingTripletCollection.
        /// If a Trending object in the source collection "src" does not implement ITrendingTriplet,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingTripletCollection(TrendingCollection src)
        {
            // Narrowing cast. The type check on each element happens in ConvertFrom, as the
            // summary describes.
            TrendingTripletCollection dst = new TrendingTripletCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }
    #endregion

    #region Vital.Trending
    /// <summary>Collection of <see cref="IVitalTrending"/> objects.</summary>
    public sealed class VitalTrendingCollection : Collection_CommonTrending<IVitalTrending>
    {
        /// <summary>Class <see cref="VitalTrendingCollection"/> constructor.</summary>
        public VitalTrendingCollection() { }
        /// <summary>Class <see cref="VitalTrendingCollection"/> constructor.</summary>
        public VitalTrendingCollection(VitalTrendingCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new VitalTrendingCollection Select(Predicate<IVitalTrending> predicate)
        {
            // Typed result for chaining. The base Select fills the new collection.
            var c = new VitalTrendingCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from VitalTrendingCollection to TrendingCollection.
        /// If a Trending object in the source collection "src" does not implement IVitalTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(VitalTrendingCollection src)
        {
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to VitalTrendingCollection.
        /// If a Trending object in the source collection "src" does not implement IVitalTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator VitalTrendingCollection(TrendingCollection src)
        {
            // Narrowing from the generic collection into a new VitalTrendingCollection.
            VitalTrendingCollection dst = new VitalTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }

    /// <summary>Collection of <see cref="IBP3Trending"/> objects.</summary>
    public sealed class BP3TrendingCollection : Collection_CommonTrending<IBP3Trending>
    {
        /// <summary>Class <see cref="BP3TrendingCollection"/> constructor.</summary>
        public BP3TrendingCollection() { }
        /// <summary>Class <see cref="BP3TrendingCollection"/> constructor.</summary>
        public BP3TrendingCollection(BP3TrendingCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new BP3TrendingCollection Select(Predicate<IBP3Trending> predicate)
        {
            // Typed result for chaining. The base Select fills the new collection.
            var c = new BP3TrendingCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from BP3TrendingCollection to TrendingCollection.
        /// If a Trending object in the source collection "src" does not implement IBP3Trending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(BP3TrendingCollection src)
        {
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to BP3TrendingCollection.
        /// If a Trending object in the source collection "src" does not implement IBP3Trending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator BP3TrendingCollection(TrendingCollection src)
        {
            // Narrowing from the generic collection into a new BP3TrendingCollection.
            BP3TrendingCollection dst = new BP3TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }

    /// <summary>Collection of <see cref="IVitalTrendingTriplet"/> objects.</summary>
    public sealed class VitalTrendingTripletCollection : Collection_CommonTrending<IVitalTrendingTriplet>
    {
        /// <summary>Class <see cref="VitalTrendingTripletCollection"/> constructor.</summary>
        public VitalTrendingTripletCollection() { }
        /// <summary>Class <see cref="VitalTrendingTripletCollection"/> constructor.</summary>
        public VitalTrendingTripletCollection(VitalTrendingTripletCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new VitalTrendingTripletCollection Select(Predicate<IVitalTrendingTriplet> predicate)
        {
            // Typed result for chaining. The base Select fills the new collection.
            var c = new VitalTrendingTripletCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from VitalTrendingTripletCollection to TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IVitalTrendingTriplet,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(VitalTrendingTripletCollection src)
        {
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to VitalTrendingTripletCollection.
		/// If a Trending object in the source collection "src" does not implement IVitalTrendingTriplet,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator VitalTrendingTripletCollection(TrendingCollection src)
        {
            VitalTrendingTripletCollection dst = new VitalTrendingTripletCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from VitalTrendingTripletCollection to TrendingTripletCollection.
		/// If a Trending object in the source collection "src" does not implement IVitalTrendingTriplet,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingTripletCollection(VitalTrendingTripletCollection src)
        {
            // Widening to the triplet collection. This type is reachable from both
            // TrendingCollection and TrendingTripletCollection.
            TrendingTripletCollection dst = new TrendingTripletCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingTripletCollection to VitalTrendingTripletCollection.
		/// If a Trending object in the source collection "src" does not implement IVitalTrendingTriplet,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator VitalTrendingTripletCollection(TrendingTripletCollection src)
        {
            // Narrowing from the triplet collection into a new collection.
            VitalTrendingTripletCollection dst = new VitalTrendingTripletCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }

    /// <summary>Collection of <see cref="IEtCO2Trending"/> objects.</summary>
    public sealed class EtCO2TrendingCollection : Collection_CommonTrending<IEtCO2Trending>
    {
        /// <summary>Class <see cref="EtCO2TrendingCollection"/> constructor.</summary>
        public EtCO2TrendingCollection() { }
        /// <summary>Class <see cref="EtCO2TrendingCollection"/> constructor.</summary>
        public EtCO2TrendingCollection(EtCO2TrendingCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new EtCO2TrendingCollection Select(Predicate<IEtCO2Trending> predicate)
        {
            // Typed result for chaining. The base Select fills the new collection.
            var c = new EtCO2TrendingCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from EtCO2TrendingCollection to TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IEtCO2Trending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(EtCO2TrendingCollection src)
        {
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to EtCO2TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IEtCO2Trending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator EtCO2TrendingCollection(TrendingCollection src)
        {
            EtCO2TrendingCollection dst = new EtCO2TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from EtCO2TrendingCollection to VitalTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IEtCO2Trending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator VitalTrendingCollection(EtCO2TrendingCollection src)
        {
            // Widening to the vital collection, so EtCO2 readings can be searched together with
            // other vitals.
            VitalTrendingCollection dst = new VitalTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from VitalTrendingCollection to EtCO2TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IEtCO2Trending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator EtCO2TrendingCollection(VitalTrendingCollection src)
        {
            // Narrowing from the vital collection into a new EtCO2TrendingCollection.
            EtCO2TrendingCollection dst = new EtCO2TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }

    /// <summary>Collection of <see cref="IHeartRateTrending"/> objects.</summary>
    public sealed class HeartRateTrendingCollection : Collection_CommonTrending<IHeartRateTrending>
    {
        /// <summary>Class <see cref="HeartRateTrendingCollection"/> constructor.</summary>
        public HeartRateTrendingCollection() { }
        /// <summary>Class <see cref="HeartRateTrendingCollection"/> constructor.</summary>
        public HeartRateTrendingCollection(HeartRateTrendingCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new HeartRateTrendingCollection Select(Predicate<IHeartRateTrending> predicate)
        {
            // Typed result for chaining. The base Select fills the new collection.
            var c = new HeartRateTrendingCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from HeartRateTrendingCollection to TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IHeartRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(HeartRateTrendingCollection src)
        {
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to HeartRateTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IHeartRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator HeartRateTrendingCollection(TrendingCollection src)
        {
            HeartRateTrendingCollection dst = new HeartRateTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from HeartRateTrendingCollection to VitalTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IHeartRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator VitalTrendingCollection(HeartRateTrendingCollection src)
        {
            VitalTrendingCollection dst = new VitalTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from VitalTrendingCollection to HeartRateTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IHeartRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator HeartRateTrendingCollection(VitalTrendingCollection src)
        {
            // Narrowing from the vital collection into a new HeartRateTrendingCollection.
            HeartRateTrendingCollection dst = new HeartRateTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }

    /// <summary>Collection of <see cref="IPulseRateTrending"/> objects.</summary>
    public sealed class PulseRateTrendingCollection : Collection_CommonTrending<IPulseRateTrending>
    {
        /// <summary>Class <see cref="PulseRateTrendingCollection"/> constructor.</summary>
        public PulseRateTrendingCollection() { }
        /// <summary>Class <see cref="PulseRateTrendingCollection"/> constructor.</summary>
        public PulseRateTrendingCollection(PulseRateTrendingCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new PulseRateTrendingCollection Select(Predicate<IPulseRateTrending> predicate)
        {
            // Typed result for chaining. The base Select fills the new collection.
            var c = new PulseRateTrendingCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from PulseRateTrendingCollection to TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IPulseRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(PulseRateTrendingCollection src)
        {
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to PulseRateTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IPulseRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator PulseRateTrendingCollection(TrendingCollection src)
        {
            PulseRateTrendingCollection dst = new PulseRateTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from PulseRateTrendingCollection to VitalTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IPulseRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator VitalTrendingCollection(PulseRateTrendingCollection src)
        {
            VitalTrendingCollection dst = new VitalTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from VitalTrendingCollection to PulseRateTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IPulseRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator PulseRateTrendingCollection(VitalTrendingCollection src)
        {
            // Narrowing from the vital collection into a new PulseRateTrendingCollection.
            PulseRateTrendingCollection dst = new PulseRateTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }

    /// <summary>Collection of <see cref="IRespiratoryRateTrending"/> objects.</summary>
    public sealed class RespiratoryRateTrendingCollection : Collection_CommonTrending<IRespiratoryRateTrending>
    {
        /// <summary>Class <see cref="RespiratoryRateTrendingCollection"/> constructor.</summary>
        public RespiratoryRateTrendingCollection() { }
        /// <summary>Class <see cref="RespiratoryRateTrendingCollection"/> constructor.</summary>
        public RespiratoryRateTrendingCollection(RespiratoryRateTrendingCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new RespiratoryRateTrendingCollection Select(Predicate<IRespiratoryRateTrending> predicate)
        {
            // Typed result for chaining. The base Select fills the new collection.
            var c = new RespiratoryRateTrendingCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from RespiratoryRateTrendingCollection to TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IRespiratoryRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(RespiratoryRateTrendingCollection src)
        {
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to RespiratoryRateTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IRespiratoryRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator RespiratoryRateTrendingCollection(TrendingCollection src)
        {
            RespiratoryRateTrendingCollection dst = new RespiratoryRateTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from RespiratoryRateTrendingCollection to VitalTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IRespiratoryRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator VitalTrendingCollection(RespiratoryRateTrendingCollection src)
        {
            VitalTrendingCollection dst = new VitalTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from VitalTrendingCollection to RespiratoryRateTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement IRespiratoryRateTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator RespiratoryRateTrendingCollection(VitalTrendingCollection src)
        {
            // Narrowing from the vital collection into a new RespiratoryRateTrendingCollection.
            RespiratoryRateTrendingCollection dst = new RespiratoryRateTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }

    /// <summary>Collection of <see cref="ISpO2Trending"/> objects.</summary>
    public sealed class SpO2TrendingCollection : Collection_CommonTrending<ISpO2Trending>
    {
        /// <summary>Class <see cref="SpO2TrendingCollection"/> constructor.</summary>
        public SpO2TrendingCollection() { }
        /// <summary>Class <see cref="SpO2TrendingCollection"/> constructor.</summary>
        public SpO2TrendingCollection(SpO2TrendingCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new SpO2TrendingCollection Select(Predicate<ISpO2Trending> predicate)
        {
            // Typed result for chaining. The base Select fills the new collection.
            var c = new SpO2TrendingCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from SpO2TrendingCollection to TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ISpO2Trending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(SpO2TrendingCollection src)
        {
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to SpO2TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ISpO2Trending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator SpO2TrendingCollection(TrendingCollection src)
        {
            SpO2TrendingCollection dst = new SpO2TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from SpO2TrendingCollection to VitalTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ISpO2Trending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator VitalTrendingCollection(SpO2TrendingCollection src)
        {
            VitalTrendingCollection dst = new VitalTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from VitalTrendingCollection to SpO2TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ISpO2Trending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator SpO2TrendingCollection(VitalTrendingCollection src)
        {
            // Narrowing from the vital collection into a new SpO2TrendingCollection.
            SpO2TrendingCollection dst = new SpO2TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }

    /// <summary>Collection of <see cref="ITemperatureTrending"/> objects.</summary>
    public sealed class TemperatureTrendingCollection : Collection_CommonTrending<ITemperatureTrending>
    {
        /// <summary>Class <see cref="TemperatureTrendingCollection"/> constructor.</summary>
        public TemperatureTrendingCollection() { }
        /// <summary>Class <see cref="TemperatureTrendingCollection"/> constructor.</summary>
        public TemperatureTrendingCollection(TemperatureTrendingCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new TemperatureTrendingCollection Select(Predicate<ITemperatureTrending> predicate)
        {
            // Typed result for chaining. The base Select fills the new collection.
            var c = new TemperatureTrendingCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from TemperatureTrendingCollection to TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ITemperatureTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(TemperatureTrendingCollection src)
        {
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to TemperatureTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ITemperatureTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TemperatureTrendingCollection(TrendingCollection src)
        {
            TemperatureTrendingCollection dst = new TemperatureTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TemperatureTrendingCollection to VitalTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ITemperatureTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator VitalTrendingCollection(TemperatureTrendingCollection src)
        {
            VitalTrendingCollection dst = new VitalTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from VitalTrendingCollection to TemperatureTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ITemperatureTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TemperatureTrendingCollection(VitalTrendingCollection src)
        {
            // Narrowing from the vital collection into a new TemperatureTrendingCollection.
            TemperatureTrendingCollection dst = new TemperatureTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }

    /// <summary>Collection of <see cref="ICppTrending"/> objects.</summary>
    public sealed class CppTrendingCollection : Collection_CommonTrending<ICppTrending>
    {
        /// <summary>Class <see cref="CppTrendingCollection"/> constructor.</summary>
        public CppTrendingCollection() { }
        /// <summary>Class <see cref="CppTrendingCollection"/> constructor.</summary>
        public CppTrendingCollection(CppTrendingCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public new CppTrendingCollection Select(Predicate<ICppTrending> predicate)
        {
            // Typed result for chaining. The base Select fills the new collection.
            var c = new CppTrendingCollection();
            Select(predicate, c);
            return c;
        }

        #region Checked Cast Operators
        /// <summary>
        /// Checked cast from CppTrendingCollection to TrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ICppTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator TrendingCollection(CppTrendingCollection src)
        {
            TrendingCollection dst = new TrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from TrendingCollection to CppTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ICppTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CppTrendingCollection(TrendingCollection src)
        {
            CppTrendingCollection dst = new CppTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from CppTrendingCollection to VitalTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ICppTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator VitalTrendingCollection(CppTrendingCollection src)
        {
            VitalTrendingCollection dst = new VitalTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }

        /// <summary>
        /// Checked cast from VitalTrendingCollection to CppTrendingCollection.
		/// If a Trending object in the source collection "src" does not implement ICppTrending,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CppTrendingCollection(VitalTrendingCollection src)
        {
            // Narrowing from the vital collection into a new CppTrendingCollection.
            CppTrendingCollection dst = new CppTrendingCollection();
            dst.ConvertFrom(src);
            return dst;
        }
        #endregion
    }
    #endregion
}
