using System;

namespace Zentevik.LanmeBex.DataSDK
{
    /// <summary>
    /// Collection of HeartRateTrendingTriplets.
    /// </summary>
    public sealed class HeartRateTrendingTripletCollection : Collection_CommonTrending<IHeartRateTrendingTriplet>
    {
        #region Constructors
        /// <summary>
        /// Construct an empty <see cref="HeartRateTrendingTripletCollection"/>.
        /// </summary>
        public HeartRateTrendingTripletCollection() : base()
        {
        }

        /// <summary>
        /// Creates another HeartRateTrendingTripletCollection object using another HeartRateTrendingTripletCollection object
        /// </summary>
        /// <param name="another"></param>
        public HeartRateTrendingTripletCollection(HeartRateTrendingTripletCollection another)
        {
            // The copy is filled through the base Add. The result is a separate collection object,
            // but the elements themselves are whatever Add stores.
            Add(another);
        }
        #endregion

        #region Select
        /// <summary>
        /// Returns all elements which match the predicate.
        /// </summary>
        /// <param name="predicate">Selection predicate.</param>
        /// <returns></returns>
        public HeartRateTrendingTripletCollection Select(Predicate<IHeartRateTrendingTriplet> predicate)
        {
            // The result is always a new collection. This collection is only read, never changed.
            HeartRateTrendingTripletCollection events = new HeartRateTrendingTripletCollection();

            // The base Select fills the supplied target. Building the target here keeps the return
            // type as the derived collection rather than the base type.
            Select(predicate, events);

            return events;
        }
        #endregion

        #region Conversion operators
        // Collection support
        /// <see cref="HeartRateTrendingTripletCollection"/>
        public static explicit operator TrendingCollection(HeartRateTrendingTripletCollection src)
        {
            // Each explicit conversion creates a fresh target and fills it through ConvertFrom.
            // The source stays as it was, and converting there and back gives a new instance, not
            // the original.
            TrendingCollection retVal = new TrendingCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="HeartRateTrendingTripletCollection"/>
        public static explicit operator HeartRateTrendingTripletCollection(TrendingCollection src)
        {
            // Which elements survive the narrowing is decided by ConvertFrom. Nothing in this
            // operator filters them.
            HeartRateTrendingTripletCollection retVal = new HeartRateTrendingTripletCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="HeartRateTrendingTripletCollection"/>
        public static explicit operator TrendingTripletCollection(HeartRateTrendingTripletCollection src)
        {
            // The same create-then-ConvertFrom pattern as the other operators, with the conversion
            // aimed at TrendingTripletCollection.
            TrendingTripletCollection retVal = new TrendingTripletCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="HeartRateTrendingTripletCollection"/>
        public static explicit operator HeartRateTrendingTripletCollection(TrendingTripletCollection src)
        {
            // The reverse of the operator above. A round trip produces a second new collection
            // rather than giving back src.
            HeartRateTrendingTripletCollection retVal = new HeartRateTrendingTripletCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="HeartRateTrendingTripletCollection"/>
        public static explicit operator VitalTrendingCollection(HeartRateTrendingTripletCollection src)
        {
            // The conversion to VitalTrendingCollection follows the same pattern and leaves src
            // unchanged.
            VitalTrendingCollection retVal = new VitalTrendingCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="HeartRateTrendingTripletCollection"/>
        public static explicit operator HeartRateTrendingTripletCollection(VitalTrendingCollection src)
        {
            // Any element kept or dropped on the way back from VitalTrendingCollection depends
            // only on ConvertFrom.
            HeartRateTrendingTripletCollection retVal = new HeartRateTrendingTripletCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="HeartRateTrendingTripletCollection"/>
        public static explicit operator VitalTrendingTripletCollection(HeartRateTrendingTripletCollection src)
        {
            // The conversion to VitalTrendingTripletCollection also returns a fresh collection.
            VitalTrendingTripletCollection retVal = new VitalTrendingTripletCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="HeartRateTrendingTripletCollection"/>
        public static explicit operator HeartRateTrendingTripletCollection(VitalTrendingTripletCollection src)
        {
            // The reverse of the operator above. It returns a new collection filled by
            // ConvertFrom.
            HeartRateTrendingTripletCollection retVal = new HeartRateTrendingTripletCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        #endregion
    }
    
    /// <summary>
    /// Collection of InvasiveBP3Events.
    /// </summary>
    public sealed class InvasiveBP3EventCollection : Collection_CommonEvent<IInvasiveBP3Event>
    {
        /// <summary>
        /// Construct an empty <see cref="InvasiveBP3EventCollection"/>.
        /// </summary>
        public InvasiveBP3EventCollection() : base()
        {
        }

        /// <summary>
        /// Copy constructor. The elements are added from another into this new, separate
        /// collection.
        /// </summary>
        public InvasiveBP3EventCollection(InvasiveBP3EventCollection another)
        {
            Add(another);
        }

        #region Select

        /// <summary>
        /// Returns all elements which match the predicate.
        /// </summary>
        /// <param name="predicate">Selection predicate.</param>
        /// <returns></returns>
        public InvasiveBP3EventCollection Select(Predicate<IInvasiveBP3Event> predicate)
        {
            // The base Select fills this new, derived-type target, so callers get an
            // InvasiveBP3EventCollection back.
            InvasiveBP3EventCollection events = new InvasiveBP3EventCollection();
            base.Select(predicate, events);

            return events;
        }

        /// <summary>
        /// Returns all elements of a certain type.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements of the given event types in the <code>InvasiveBP3EventCollection</code></returns>
        public InvasiveBP3EventCollection Select(params MonitorEventType[] evs)
        {
            // One selector is built from all the requested types and reused for every element,
            // rather than being rebuilt on each pass.
            InvasiveBP3EventCollection events = new InvasiveBP3EventCollection();

            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            // The walk goes by index from 0 upward, so matches keep the order they had in this
            // collection.
            for (int i = 0; i < Count; i++)
            {
                IInvasiveBP3Event e = this[i];

                if (eventSelector.Select(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }

        /// <summary>
        /// Returns all elements which don't match any of the event types.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements not of the given event types in the <code>InvasiveBP3EventCollection</code></returns>
        public InvasiveBP3EventCollection Exclude(params MonitorEventType[] evs)
        {
            InvasiveBP3EventCollection events = new InvasiveBP3EventCollection();

            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; i++)
            {
                IInvasiveBP3Event e = this[i];

                // Exclude asks the selector directly rather than inverting Select. How an empty
                // type list behaves is decided by MonitorEventSelector.
                if (eventSelector.Exclude(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }
        #endregion

        #region Conversion operators
        // Collection support
        /// <see cref="InvasiveBP3EventCollection"/>
        public static explicit operator MonitorEventCollection(InvasiveBP3EventCollection src)
        {
            // Every conversion operator in this class returns a new collection filled by
            // ConvertFrom and leaves src untouched.
            MonitorEventCollection retVal = new MonitorEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="InvasiveBP3EventCollection"/>
        public static explicit operator InvasiveBP3EventCollection(MonitorEventCollection src)
        {
            // Narrowing from the general MonitorEventCollection goes through ConvertFrom. This
            // operator itself does no type check on the elements.
            InvasiveBP3EventCollection retVal = new InvasiveBP3EventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="InvasiveBP3EventCollection"/>
        public static explicit operator BP3EventCollection(InvasiveBP3EventCollection src)
        {
            // The conversion to the wider BP3EventCollection is also a fresh copy, not a view of
            // src.
            BP3EventCollection retVal = new BP3EventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="InvasiveBP3EventCollection"/>
        public static explicit operator InvasiveBP3EventCollection(BP3EventCollection src)
        {
            // Narrowing from BP3EventCollection relies on ConvertFrom in the same way.
            InvasiveBP3EventCollection retVal = new InvasiveBP3EventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        #endregion
    }
    
    /// <summary>
    /// Collection of NBP3Events.
    /// </summary>
    public sealed class NBP3EventCollection : Collection_CommonEvent<INBP3Event>
    {
        /// <summary>
        /// Construct an empty <see cref="NBP3EventCollection"/>.
        /// </summary>
        public NBP3EventCollection() : base()
        {
        }

        /// <summary>
        /// Copy constructor. It fills a new NBP3EventCollection from another.
        /// </summary>
        public NBP3EventCollection(NBP3EventCollection another)
        {
            Add(another);
        }

        #region Select

        /// <summary>
        /// Returns all elements which match the predicate.
        /// </summary>
        /// <param name="predicate">Selection predicate.</param>
        /// <returns></returns>
        public NBP3EventCollection Select(Predicate<INBP3Event> predicate)
        {
            NBP3EventCollection events = new NBP3EventCollection();
            // The target is created above so that the result keeps the derived type.
            base.Select(predicate, events);

            return events;
        }

        /// <summary>
        /// Returns all elements of a certain type.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements of the given event types in the <code>NBP3EventCollection</code></returns>
        public NBP3EventCollection Select(params MonitorEventType[] evs)
        {
            NBP3EventCollection events = new NBP3EventCollection();

            // One selector covers all the given types for the whole pass.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            // The index walk keeps the source order in the result.
            for (int i = 0; i < Count; i++)
            {
                INBP3Event e = this[i];

                if (eventSelector.Select(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }

        /// <summary>
        /// Returns all elements which don't match any of the event types.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements not of the given event types in the <code>NBP3EventCollection</code></returns>
        public NBP3EventCollection Exclude(params MonitorEventType[] evs)
        {
            NBP3EventCollection events = new NBP3EventCollection();

            // Exclude uses the selector's own test. Its result is not built as the complement of
            // Select.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; i++)
            {
                INBP3Event e = this[i];

                if (eventSelector.Exclude(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }
        #endregion

        #region Conversion operators
        // Collection support
        /// <see cref="NBP3EventCollection"/>
        public static explicit operator MonitorEventCollection(NBP3EventCollection src)
        {
            // The result is a new collection, and src is not changed.
            MonitorEventCollection retVal = new MonitorEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3EventCollection"/>
        public static explicit operator NBP3EventCollection(MonitorEventCollection src)
        {
            // Narrowing is left entirely to ConvertFrom.
            NBP3EventCollection retVal = new NBP3EventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3EventCollection"/>
        public static explicit operator BP3EventCollection(NBP3EventCollection src)
        {
            BP3EventCollection retVal = new BP3EventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3EventCollection"/>
        public static explicit operator NBP3EventCollection(BP3EventCollection src)
        {
            NBP3EventCollection retVal = new NBP3EventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        #endregion
    }
    
    /// <summary>
    /// Collection of BP3AlarmEvents.
    /// </summary>
    public sealed class BP3AlarmEventCollection : Collection_CommonEvent<IBP3AlarmEvent>
    {
        /// <summary>
        /// Construct an empty <see cref="BP3AlarmEventCollection"/>.
        /// </summary>
        public BP3AlarmEventCollection() : base()
        {
        }

        /// <summary>
        /// Copy constructor. It adds every element of another to this new collection.
        /// </summary>
        public BP3AlarmEventCollection(BP3AlarmEventCollection another)
        {
            Add(another);
        }

        #region Select

        /// <summary>
        /// Returns all elements which match the predicate.
        /// </summary>
        /// <param name="predicate">Selection predicate.</param>
        /// <returns></returns>
        public BP3AlarmEventCollection Select(Predicate<IBP3AlarmEvent> predicate)
        {
            BP3AlarmEventCollection events = new BP3AlarmEventCollection();
            base.Select(predicate, events);

            return events;
        }

        /// <summary>
        /// Returns all elements of a certain type.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements of the given event types in the <code>BP3AlarmEventCollection</code></returns>
        public BP3AlarmEventCollection Select(params MonitorEventType[] evs)
        {
            BP3AlarmEventCollection events = new BP3AlarmEventCollection();

            // The selector is built once from all the requested types.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            // Elements are checked in index order, so the output order matches the source.
            for (int i = 0; i < Count; i++)
            {
                IBP3AlarmEvent e = this[i];

                if (eventSelector.Select(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }

        /// <summary>
        /// Returns all elements which don't match any of the event types.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements not of the given event types in the <code>BP3AlarmEventCollection</code></returns>
        public BP3AlarmEventCollection Exclude(params MonitorEventType[] evs)
        {
            BP3AlarmEventCollection events = new BP3AlarmEventCollection();

            // This uses the selector's Exclude test rather than negating Select.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; i++)
            {
                IBP3AlarmEvent e = this[i];

                if (eventSelector.Exclude(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }
        #endregion

        #region Conversion operators
        // Collection support
        /// <see cref="BP3AlarmEventCollection"/>
        public static explicit operator MonitorEventCollection(BP3AlarmEventCollection src)
        {
            MonitorEventCollection retVal = new MonitorEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="BP3AlarmEventCollection"/>
        public static explicit operator BP3AlarmEventCollection(MonitorEventCollection src)
        {
            BP3AlarmEventCollection retVal = new BP3AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="BP3AlarmEventCollection"/>
        public static explicit operator AlarmEventCollection(BP3AlarmEventCollection src)
        {
            // BP3AlarmEventCollection converts to several wider types: monitor, alarm, vital alarm
            // and BP3. Each conversion makes its own new copy.
            AlarmEventCollection retVal = new AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="BP3AlarmEventCollection"/>
        public static explicit operator BP3AlarmEventCollection(AlarmEventCollection src)
        {
            BP3AlarmEventCollection retVal = new BP3AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        /// <see cref="BP3AlarmEventCollection"/>
        public static explicit operator VitalAlarmEventCollection(BP3AlarmEventCollection src)
        {
            VitalAlarmEventCollection retVal = new VitalAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="BP3AlarmEventCollection"/>
        public static explicit operator BP3AlarmEventCollection(VitalAlarmEventCollection src)
        {
            BP3AlarmEventCollection retVal = new BP3AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="BP3AlarmEventCollection"/>
        public static explicit operator BP3EventCollection(BP3AlarmEventCollection src)
        {
            BP3EventCollection retVal = new BP3EventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="BP3AlarmEventCollection"/>
        public static explicit operator BP3AlarmEventCollection(BP3EventCollection src)
        {
            // Narrowing from BP3EventCollection depends only on ConvertFrom.
            BP3AlarmEventCollection retVal = new BP3AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        #endregion
    }
    
    /// <summary>
    /// Collection of NBP3AlarmEvents.
    /// </summary>
    public sealed class NBP3AlarmEventCollection : Collection_CommonEvent<INBP3AlarmEvent>
    {
        /// <summary>
        /// Construct an empty <see cref="NBP3AlarmEventCollection"/>.
        /// </summary>
        public NBP3AlarmEventCollection() : base()
        {
        }

        /// <summary>
        /// Copy constructor. It fills a new NBP3AlarmEventCollection from another.
        /// </summary>
        public NBP3AlarmEventCollection(NBP3AlarmEventCollection another)
        {
            Add(another);
        }

        #region Select

        /// <summary>
        /// Returns all elements which match the predicate.
        /// </summary>
        /// <param name="predicate">Selection predicate.</param>
        /// <returns></returns>
        public NBP3AlarmEventCollection Select(Predicate<INBP3AlarmEvent> predicate)
        {
            NBP3AlarmEventCollection events = new NBP3AlarmEventCollection();
            base.Select(predicate, events);

            return events;
        }

        /// <summary>
        /// Returns all elements of a certain type.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements of the given event types in the <code>NBP3AlarmEventCollection</code></returns>
        public NBP3AlarmEventCollection Select(params MonitorEventType[] evs)
        {
            NBP3AlarmEventCollection events = new NBP3AlarmEventCollection();

            // One selector serves the whole pass over this collection.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            // The index walk preserves the source order.
            for (int i = 0; i < Count; i++)
            {
                INBP3AlarmEvent e = this[i];

                if (eventSelector.Select(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }

        /// <summary>
        /// Returns all elements which don't match any of the event types.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements not of the given event types in the <code>NBP3AlarmEventCollection</code></returns>
        public NBP3AlarmEventCollection Exclude(params MonitorEventType[] evs)
        {
            NBP3AlarmEventCollection events = new NBP3AlarmEventCollection();

            // Exclude relies on the selector's own test.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; i++)
            {
                INBP3AlarmEvent e = this[i];

                if (eventSelector.Exclude(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }
        #endregion

        #region Conversion operators
        // Collection support
        /// <see cref="NBP3AlarmEventCollection"/>
        public static explicit operator MonitorEventCollection(NBP3AlarmEventCollection src)
        {
            MonitorEventCollection retVal = new MonitorEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3AlarmEventCollection"/>
        public static explicit operator NBP3AlarmEventCollection(MonitorEventCollection src)
        {
            NBP3AlarmEventCollection retVal = new NBP3AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3AlarmEventCollection"/>
        public static explicit operator AlarmEventCollection(NBP3AlarmEventCollection src)
        {
            AlarmEventCollection retVal = new AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3AlarmEventCollection"/>
        public static explicit operator NBP3AlarmEventCollection(AlarmEventCollection src)
        {
            NBP3AlarmEventCollection retVal = new NBP3AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        /// <see cref="NBP3AlarmEventCollection"/>
        public static explicit operator VitalAlarmEventCollection(NBP3AlarmEventCollection src)
        {
            VitalAlarmEventCollection retVal = new VitalAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3AlarmEventCollection"/>
        public static explicit operator NBP3AlarmEventCollection(VitalAlarmEventCollection src)
        {
            NBP3AlarmEventCollection retVal = new NBP3AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3AlarmEventCollection"/>
        public static explicit operator BP3EventCollection(NBP3AlarmEventCollection src)
        {
            BP3EventCollection retVal = new BP3EventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3AlarmEventCollection"/>
        public static explicit operator NBP3AlarmEventCollection(BP3EventCollection src)
        {
            NBP3AlarmEventCollection retVal = new NBP3AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3AlarmEventCollection"/>
        public static explicit operator NBP3EventCollection(NBP3AlarmEventCollection src)
        {
            // NBP3EventCollection is a valid target here as well, in addition to the alarm and BP3
            // types.
            NBP3EventCollection retVal = new NBP3EventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="NBP3AlarmEventCollection"/>
        public static explicit operator NBP3AlarmEventCollection(NBP3EventCollection src)
        {
            // The reverse conversion from NBP3EventCollection also goes through ConvertFrom into a
            // fresh collection.
            NBP3AlarmEventCollection retVal = new NBP3AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        #endregion
    }
    
    /// <summary>
    /// Collection of PVCAlarmEvents.
    /// </summary>
    public sealed class PVCAlarmEventCollection : Collection_CommonEvent<IPVCAlarmEvent>
    {
        /// <summary>
        /// Construct an empty <see cref="PVCAlarmEventCollection"/>.
        /// </summary>
        public PVCAlarmEventCollection() : base()
        {
        }

        /// <summary>
        /// Copy constructor. It adds the elements of another to this new collection.
        /// </summary>
        public PVCAlarmEventCollection(PVCAlarmEventCollection another)
        {
            Add(another);
        }

        #region Select

        /// <summary>
        /// Returns all elements which match the predicate.
        /// </summary>
        /// <param name="predicate">Selection predicate.</param>
        /// <returns></returns>
        public PVCAlarmEventCollection Select(Predicate<IPVCAlarmEvent> predicate)
        {
            PVCAlarmEventCollection events = new PVCAlarmEventCollection();
            base.Select(predicate, events);

            return events;
        }

        /// <summary>
        /// Returns all elements of a certain type.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements of the given event types in the <code>PVCAlarmEventCollection</code></returns>
        public PVCAlarmEventCollection Select(params MonitorEventType[] evs)
        {
            PVCAlarmEventCollection events = new PVCAlarmEventCollection();

            // The selector is built once from all the requested types.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            // Matches keep the order they have in this collection.
            for (int i = 0; i < Count; i++)
            {
                IPVCAlarmEvent e = this[i];

                if (eventSelector.Select(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }

        /// <summary>
        /// Returns all elements which don't match any of the event types.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements not of the given event types in the <code>PVCAlarmEventCollection</code></returns>
        public PVCAlarmEventCollection Exclude(params MonitorEventType[] evs)
        {
            PVCAlarmEventCollection events = new PVCAlarmEventCollection();

            // This uses the selector's Exclude test rather than inverting Select.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; i++)
            {
                IPVCAlarmEvent e = this[i];

                if (eventSelector.Exclude(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }
        #endregion

        #region Conversion operators
        // Collection support
        /// <see cref="PVCAlarmEventCollection"/>
        public static explicit operator MonitorEventCollection(PVCAlarmEventCollection src)
        {
            MonitorEventCollection retVal = new MonitorEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="PVCAlarmEventCollection"/>
        public static explicit operator PVCAlarmEventCollection(MonitorEventCollection src)
        {
            PVCAlarmEventCollection retVal = new PVCAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="PVCAlarmEventCollection"/>
        public static explicit operator AlarmEventCollection(PVCAlarmEventCollection src)
        {
            AlarmEventCollection retVal = new AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="PVCAlarmEventCollection"/>
        public static explicit operator PVCAlarmEventCollection(AlarmEventCollection src)
        {
            PVCAlarmEventCollection retVal = new PVCAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        /// <see cref="PVCAlarmEventCollection"/>
        public static explicit operator ArrhythmiaEventCollection(PVCAlarmEventCollection src)
        {
            // ArrhythmiaEventCollection is one of the conversion targets, next to the monitor and
            // alarm collections.
            ArrhythmiaEventCollection retVal = new ArrhythmiaEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="PVCAlarmEventCollection"/>
        public static explicit operator PVCAlarmEventCollection(ArrhythmiaEventCollection src)
        {
            PVCAlarmEventCollection retVal = new PVCAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        #endregion
    }
    
    /// <summary>
    /// Collection of VTachPVCAlarmEvents.
    /// </summary>
    public sealed class VTachPVCAlarmEventCollection : Collection_CommonEvent<IVTachPVCAlarmEvent>
    {
        /// <summary>
        /// Construct an empty <see cref="VTachPVCAlarmEventCollection"/>.
        /// </summary>
        public VTachPVCAlarmEventCollection() : base()
        {
        }

        /// <summary>
        /// Copy constructor. It fills a new VTachPVCAlarmEventCollection from another.
        /// </summary>
        public VTachPVCAlarmEventCollection(VTachPVCAlarmEventCollection another)
        {
            Add(another);
        }

        #region Select

        /// <summary>
        /// Returns all elements which match the predicate.
        /// </summary>
        /// <param name="predicate">Selection predicate.</param>
        /// <returns></returns>
        public VTachPVCAlarmEventCollection Select(Predicate<IVTachPVCAlarmEvent> predicate)
        {
            VTachPVCAlarmEventCollection events = new VTachPVCAlarmEventCollection();
            base.Select(predicate, events);

            return events;
        }

        /// <summary>
        /// Returns all elements of a certain type.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements of the given event types in the <code>VTachPVCAlarmEventCollection</code></returns>
        public VTachPVCAlarmEventCollection Select(params MonitorEventType[] evs)
        {
            VTachPVCAlarmEventCollection events = new VTachPVCAlarmEventCollection();

            // One selector covers all the given types.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            // The index walk preserves the source order.
            for (int i = 0; i < Count; i++)
            {
                IVTachPVCAlarmEvent e = this[i];

                if (eventSelector.Select(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }

        /// <summary>
        /// Returns all elements which don't match any of the event types.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements not of the given event types in the <code>VTachPVCAlarmEventCollection</code></returns>
        public VTachPVCAlarmEventCollection Exclude(params MonitorEventType[] evs)
        {
            VTachPVCAlarmEventCollection events = new VTachPVCAlarmEventCollection();

            // Exclude uses the selector's own test.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; i++)
            {
                IVTachPVCAlarmEvent e = this[i];

                if (eventSelector.Exclude(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }
        #endregion

        #region Conversion operators
        // Collection support
        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator MonitorEventCollection(VTachPVCAlarmEventCollection src)
        {
            MonitorEventCollection retVal = new MonitorEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator VTachPVCAlarmEventCollection(MonitorEventCollection src)
        {
            VTachPVCAlarmEventCollection retVal = new VTachPVCAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator AlarmEventCollection(VTachPVCAlarmEventCollection src)
        {
            AlarmEventCollection retVal = new AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator VTachPVCAlarmEventCollection(AlarmEventCollection src)
        {
            VTachPVCAlarmEventCollection retVal = new VTachPVCAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator VitalEventCollection(VTachPVCAlarmEventCollection src)
        {
            VitalEventCollection retVal = new VitalEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator VTachPVCAlarmEventCollection(VitalEventCollection src)
        {
            VTachPVCAlarmEventCollection retVal = new VTachPVCAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator HeartRateEventCollection(VTachPVCAlarmEventCollection src)
        {
            // This type converts to vital, heart-rate, arrhythmia and PVC alarm collections. Each
            // operator returns a separate new copy.
            HeartRateEventCollection retVal = new HeartRateEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator VTachPVCAlarmEventCollection(HeartRateEventCollection src)
        {
            VTachPVCAlarmEventCollection retVal = new VTachPVCAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator ArrhythmiaEventCollection(VTachPVCAlarmEventCollection src)
        {
            ArrhythmiaEventCollection retVal = new ArrhythmiaEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator VTachPVCAlarmEventCollection(ArrhythmiaEventCollection src)
        {
            VTachPVCAlarmEventCollection retVal = new VTachPVCAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        
        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator PVCAlarmEventCollection(VTachPVCAlarmEventCollection src)
        {
            // The conversion to PVCAlarmEventCollection is defined here as well as its reverse.
            // Neither returns src itself.
            PVCAlarmEventCollection retVal = new PVCAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="VTachPVCAlarmEventCollection"/>
        public static explicit operator VTachPVCAlarmEventCollection(PVCAlarmEventCollection src)
        {
            VTachPVCAlarmEventCollection retVal = new VTachPVCAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        #endregion
    }

    /// <summary>
    /// Collection of VTachSetLimitsEvents.
    /// </summary>
    public sealed class VTachSetLimitsEventCollection : Collection_CommonEvent<IVTachSetLimitsEvent>
    {
        /// <summary>
        /// Construct an empty <see cref="VTachSetLimitsEventCollection"/>.
        /// </summary>
        public VTachSetLimitsEventCollection() : base()
        {
        }

        /// <summary>
        /// Copy constructor. It fills a new VTachSetLimitsEventCollection from another.
        /// </summary>
        public VTachSetLimitsEventCollection(VTachSetLimitsEventCollection another)
        {
            Add(another);
        }

        #region Select

        /// <summary>
        /// Returns all elements which match the predicate.
        /// </summary>
        /// <param name="predicate">Selection predicate.</param>
        /// <returns></returns>
        public VTachSetLimitsEventCollection Select(Predicate<IVTachSetLimitsEvent> predicate)
        {
            VTachSetLimitsEventCollection events = new VTachSetLimitsEventCollection();
            base.Select(predicate, events);

            return events;
        }

        /// <summary>
        /// Returns all elements of a certain type.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements of the given event types in the <code>VTachSetLimitsEventCollection</code></returns>
        public VTachSetLimitsEventCollection Select(params MonitorEventType[] evs)
        {
            VTachSetLimitsEventCollection events = new VTachSetLimitsEventCollection();

            // The selector is built once from all the requested types.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            // Elements are checked in index order.
            for (int i = 0; i < Count; i++)
            {
                IVTachSetLimitsEvent e = this[i];

                if (eventSelector.Select(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }

        /// <summary>
        /// Returns all elements which don't match any of the event types.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements not of the given event types in the <code>VTachSetLimitsEventCollection</code></returns>
        public VTachSetLimitsEventCollection Exclude(params MonitorEventType[] evs)
        {
            VTachSetLimitsEventCollection events = new VTachSetLimitsEventCollection();

            // Exclude uses the selector's own test, not the complement of Select.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; i++)
            {
                IVTachSetLimitsEvent e = this[i];

                if (eventSelector.Exclude(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }
        #endregion

        #region Conversion operators
        // Collection support
        /// <see cref="VTachSetLimitsEventCollection"/>
        public static explicit operator MonitorEventCollection(VTachSetLimitsEventCollection src)
        {
            MonitorEventCollection retVal = new MonitorEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="VTachSetLimitsEventCollection"/>
        public static explicit operator VTachSetLimitsEventCollection(MonitorEventCollection src)
        {
            VTachSetLimitsEventCollection retVal = new VTachSetLimitsEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        /// <see cref="VTachSetLimitsEventCollection"/>
        public static explicit operator PVCSetLimitEventCollection(VTachSetLimitsEventCollection src)
        {
            // The target type is PVCSetLimitEventCollection, in the singular "Limit", as it
            // stands. The conversion builds a new copy through ConvertFrom.
            PVCSetLimitEventCollection retVal = new PVCSetLimitEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="VTachSetLimitsEventCollection"/>
        public static explicit operator VTachSetLimitsEventCollection(PVCSetLimitEventCollection src)
        {
            VTachSetLimitsEventCollection retVal = new VTachSetLimitsEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        #endregion
    }
    
    /// <summary>
    /// Collection of ApneaAlarmEvents.
    /// </summary>
    public sealed class ApneaAlarmEventCollection : Collection_CommonEvent<IApneaAlarmEvent>
    {
        /// <summary>
        /// Construct an empty <see cref="ApneaAlarmEventCollection"/>.
        /// </summary>
        public ApneaAlarmEventCollection() : base()
        {
        }

        /// <summary>
        /// Copy constructor. It adds the elements of another to this new collection.
        /// </summary>
        public ApneaAlarmEventCollection(ApneaAlarmEventCollection another)
        {
            Add(another);
        }

        #region Select

        /// <summary>
        /// Returns all elements which match the predicate.
        /// </summary>
        /// <param name="predicate">Selection predicate.</param>
        /// <returns></returns>
        public ApneaAlarmEventCollection Select(Predicate<IApneaAlarmEvent> predicate)
        {
            ApneaAlarmEventCollection events = new ApneaAlarmEventCollection();
            base.Select(predicate, events);

            return events;
        }

        /// <summary>
        /// Returns all elements of a certain type.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements of the given event types in the <code>ApneaAlarmEventCollection</code></returns>
        public ApneaAlarmEventCollection Select(params MonitorEventType[] evs)
        {
            ApneaAlarmEventCollection events = new ApneaAlarmEventCollection();

            // One selector is used for the whole pass.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            // The index walk keeps the source order in the result.
            for (int i = 0; i < Count; i++)
            {
                IApneaAlarmEvent e = this[i];

                if (eventSelector.Select(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }

        /// <summary>
        /// Returns all elements which don't match any of the event types.
        /// 
        /// </summary>
        /// <param name="evs"></param>
        /// <returns>Returns all elements not of the given event types in the <code>ApneaAlarmEventCollection</code></returns>
        public ApneaAlarmEventCollection Exclude(params MonitorEventType[] evs)
        {
            ApneaAlarmEventCollection events = new ApneaAlarmEventCollection();

            // Exclude relies on the selector's Exclude test.
            MonitorEventSelector eventSelector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; i++)
            {
                IApneaAlarmEvent e = this[i];

                if (eventSelector.Exclude(e))
                {
                    events.Add(e);
                }
            }
            return events;
        }
        #endregion

        #region Conversion operators
        // Collection support
        /// <see cref="ApneaAlarmEventCollection"/>
        public static explicit operator MonitorEventCollection(ApneaAlarmEventCollection src)
        {
            MonitorEventCollection retVal = new MonitorEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="ApneaAlarmEventCollection"/>
        public static explicit operator ApneaAlarmEventCollection(MonitorEventCollection src)
        {
            ApneaAlarmEventCollection retVal = new ApneaAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="ApneaAlarmEventCollection"/>
        public static explicit operator AlarmEventCollection(ApneaAlarmEventCollection src)
        {
            AlarmEventCollection retVal = new AlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="ApneaAlarmEventCollection"/>
        public static explicit operator ApneaAlarmEventCollection(AlarmEventCollection src)
        {
            ApneaAlarmEventCollection retVal = new ApneaAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        /// <see cref="ApneaAlarmEventCollection"/>
        public static explicit operator VitalEventCollection(ApneaAlarmEventCollection src)
        {
            VitalEventCollection retVal = new VitalEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="ApneaAlarmEventCollection"/>
        public static explicit operator ApneaAlarmEventCollection(VitalEventCollection src)
        {
            ApneaAlarmEventCollection retVal = new ApneaAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="ApneaAlarmEventCollection"/>
        public static explicit operator RespiratoryRateEventCollection(ApneaAlarmEventCollection src)
        {
            // RespiratoryRateEventCollection is a conversion target here along with the monitor,
            // alarm and vital collections. Each gets a fresh copy.
            RespiratoryRateEventCollection retVal = new RespiratoryRateEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }

        /// <see cref="ApneaAlarmEventCollection"/>
        public static explicit operator ApneaAlarmEventCollection(RespiratoryRateEventCollection src)
        {
            // The reverse conversion leaves which elements are kept to ConvertFrom.
            ApneaAlarmEventCollection retVal = new ApneaAlarmEventCollection();
            retVal.ConvertFrom(src);
            return retVal;
        }
        #endregion
    }
}
