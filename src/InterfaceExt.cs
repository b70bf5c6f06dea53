using System;
using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK
{
    /// <summary>
    /// provide a number of search methods using specified type in IMeasurement for
    /// setting up search predicates
    /// </summary>
    public class MeasurementSelector
    {
        /// <summary>
        /// construct a selector with type requirement
        /// </summary>
        /// <param name="t">the search type</param>
        public MeasurementSelector(MeasurementType t)
        {
            mTypeExpected = t;
        }

        /// <summary>
        /// the method to be plugged into predicate, check for type
        /// </summary>
        /// <param name="m">the measurement</param>
        /// <returns>true if it matches the requested type</returns>
        public bool MatchType(IMeasurement m)
        {
            return m.TypeOfMeasurement == mTypeExpected;
        }

        /// <summary>
        /// a common search operation to find a particular type of measurement
        /// </summary>
        /// <param name="ms">the collection to search from</param>
        /// <param name="t">the type</param>
        /// <returns>the found instance, null if none</returns>
        public static IMeasurement FindMeasrement(MeasurementCollection ms, MeasurementType t)
        {
            MeasurementSelector s = new MeasurementSelector(t);
            // Returns the first match in collection order, or null when nothing matches.
            MeasurementCollection mc = ms.Select(new Predicate<IMeasurement>(s.MatchType));
            if (mc.Count == 0) { return null; }
            return mc[0];
        }

        /// <summary>
        /// the measurement type being searched for
        /// </summary>
        private MeasurementType mTypeExpected;
    }

    /// <summary>
    /// a helper class of MonitorEvent for use in Linq
    /// </summary>
    public class MonitorEventSelector
    {
        /// <summary>
        /// MonitorEventSelector requires one or more event types
        /// </summary>
        /// <param name="evs">collection of event types</param>
        public MonitorEventSelector(params MonitorEventType[] evs)
        {
            SetEventTypes(evs);
        }

        /// <summary>
        /// set multiple event types
        /// </summary>
        /// <param name="evs">event types as a collection</param>
        protected void SetEventTypes(params MonitorEventType[] evs)
        {
            // A null array is replaced by an empty one, so Select then rejects every event.
            if (evs != null) { mEventTypes = evs; }
            else { mEventTypes = new MonitorEventType[0]; }
        }

        /// <summary>
        /// return the number of event types held in this
        /// </summary>
        public int NumberOfEventTypes { get { return mEventTypes.Length; } }

        /// <summary>
        /// selector method to be plugged in Predicate for use in Linq
        /// </summary>
        /// <param name="e">the single event to be analyzed by the predicate</param>
        /// <returns>true, if it should be included in search result</returns>
        public bool Select(IMonitorEvent e)
        {
            foreach (MonitorEventType t in mEventTypes)
            {
                // Returns true when the event's type matches any of the listed types.
                if (t == e.TypeOfEvent) return true;
            }
            return false;
        }

        /// <summary>
        /// alternative to Select, with negated logic
        /// </summary>
        /// <param name="e">the single event to be analyzed by the predicate</param>
        /// <returns>false, if it should be included in search result</returns>
        public bool Exclude(IMonitorEvent e)
        {
            return !Select(e);
        }

        /// <summary>
        /// the event types to select
        /// </summary>
        private MonitorEventType[] mEventTypes;
    }

    /// <summary>
    /// useful Comparer when one wants to sort based on time
    /// </summary>
    /// <remarks>just another IComparer, just save a lot of typing</remarks>
    /// <typeparam name="T">the custom (or not) type to be sorted with respect to time</typeparam>
    public sealed class MonitorEventTimeComparer<T> : IComparer<T>
        where T : IMonitorEvent
    {
        /// <summary>
        /// constructor
        /// </summary>
        public MonitorEventTimeComparer()
        {
            mReverse = false;
        }

        /// <summary>
        /// constructor with sort direction
        /// </summary>
        /// <param name="reverse">true to sort latest first</param>
        public MonitorEventTimeComparer(bool reverse)
        {
            mReverse = reverse;
        }

        /// <summary>
        /// implementation of Compare to compare relative time of two events
        /// </summary>
        /// <param name="lhs">the left hand side event</param>
        /// <param name="rhs">the right hand side event</param>
        /// <returns>-1 if lhs is earlier than rhs, 0 if equal, 1 if lhs is later than rhs</returns>
        public int Compare(T lhs, T rhs)
        {
            // Subtraction gives the sign of the difference; it can overflow if the two times are
            // more than about 24.8 days apart.
            if (mReverse) { return rhs.Milliseconds - lhs.Milliseconds; }
            return lhs.Milliseconds - rhs.Milliseconds;
        }

        /// <summary>
        /// whether the order is reversed
        /// </summary>
        private bool mReverse;
    }
}
