using System;

namespace Zentevik.LanmeBex.DataSDK
{
    /// <summary>
    /// Represents a collection of ICppStatusEvent.
    /// </summary>
    public sealed class CppStatusEventCollection : Collection_CommonEvent<ICppStatusEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public CppStatusEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CppStatusEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="CppStatusEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="CppStatusEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public CppStatusEventCollection(CppStatusEventCollection another) : base()
        {
            // The base constructor has already left the collection empty, so this single Add call
            // supplies every element the new collection starts with.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="ICppStatusEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="CppStatusEventCollection"/> containing the selected elements.</returns>
        public new CppStatusEventCollection Select(Predicate<ICppStatusEvent> predicate)
        {
            // A fresh collection is built on every call, so the result is never this instance and
            // never null. When nothing matches, it is simply empty.
            CppStatusEventCollection results = new CppStatusEventCollection();
            // The two-argument base overload fills the collection handed to it, which lets this
            // method return the derived type instead of the base collection type. Because it is
            // declared with new rather than override, a call made through a
            // Collection_CommonEvent<ICppStatusEvent> reference does not reach this method.
            base.Select(predicate, results);
            return results;
        }

        #region *** CppStatus specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="CppStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="CppStatusEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public CppStatusEventCollection Select(params MonitorEventType[] evs)
        {
            // A call with only MonitorEventType arguments, or with no arguments at all, binds to
            // this overload. A lambda or a Predicate binds to the predicate overload above. With
            // no arguments evs is an empty array, not null, and MonitorEventSelector decides what
            // an empty list selects.
            CppStatusEventCollection result = new CppStatusEventCollection();
            // One selector is built per call and reused for every element, so evs is handed over
            // once, not once per event.
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order, so the result keeps the relative order of the
            // source, though not its indices. For example, if only the second and fifth of five
            // events pass, they sit at indices 0 and 1 of the result.
            for (int i = 0; i < this.Count; i++)
            {
                ICppStatusEvent ev = this[i];
                // Only events for which the selector answers true are added. This collection
                // itself is left unchanged.
                if (selector.Select(ev))
                    result.Add(ev);
            }
            // Never null. An empty collection comes back when this collection is empty or when no
            // event passes.
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="CppStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="CppStatusEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public CppStatusEventCollection Exclude(params MonitorEventType[] evs)
        {
            // This method has the same shape as Select, but it keeps the events for which
            // selector.Exclude answers true. Whether Select and Exclude with the same evs together
            // cover every event depends on MonitorEventSelector, not on this loop.
            CppStatusEventCollection result = new CppStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                ICppStatusEvent ev = this[i];
                // Order is kept here as in Select. If the first and third of three events pass,
                // they become indices 0 and 1 of the result.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            // A new, possibly empty collection is returned; it is never null and never this
            // instance.
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(CppStatusEventCollection src)
        {
            MonitorEventCollection result = new MonitorEventCollection();
            // ConvertFrom fills the new instance, so the cast always yields a separate collection
            // object and never returns src itself. The operator is explicit, so only a cast
            // expression such as (MonitorEventCollection)coll runs it. The "as" and "is" operators
            // ignore user-defined conversions.
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator CppStatusEventCollection(MonitorEventCollection src)
        {
            // C# accepts a user-defined conversion only when it is declared in the source or the
            // target type, so the conversions to and from MonitorEventCollection live in this
            // class. C# never chains two user-defined conversions. Turning a
            // PowerCycleEventCollection into a CppStatusEventCollection therefore takes two casts,
            // one through MonitorEventCollection or StatusEventCollection and then one to this
            // type.
            CppStatusEventCollection result = new CppStatusEventCollection();
            // ConvertFrom alone decides which members of src end up here; this operator adds no
            // filtering of its own.
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(CppStatusEventCollection src)
        {
            // The cast to StatusEventCollection follows the same rules as the one to
            // MonitorEventCollection: it needs an explicit cast and returns a new instance.
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator CppStatusEventCollection(StatusEventCollection src)
        {
            // ConvertFrom decides which members of src are kept. This operator passes src through
            // unchanged and returns a collection separate from it.
            CppStatusEventCollection result = new CppStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of IPowerCycleEvent.
    /// </summary>
    public sealed class PowerCycleEventCollection : Collection_CommonEvent<IPowerCycleEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public PowerCycleEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerCycleEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="PowerCycleEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="PowerCycleEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public PowerCycleEventCollection(PowerCycleEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IPowerCycleEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="PowerCycleEventCollection"/> containing the selected elements.</returns>
        public new PowerCycleEventCollection Select(Predicate<IPowerCycleEvent> predicate)
        {
            PowerCycleEventCollection results = new PowerCycleEventCollection();
            // The base overload fills the collection passed in. Since this method hides the base
            // one with new, a call through a Collection_CommonEvent<IPowerCycleEvent> reference
            // does not reach it.
            base.Select(predicate, results);
            return results;
        }

        #region *** PowerCycle specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="PowerCycleEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="PowerCycleEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public PowerCycleEventCollection Select(params MonitorEventType[] evs)
        {
            PowerCycleEventCollection result = new PowerCycleEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order, so the result keeps the source order but not
            // its indices. An empty source gives an empty result, never null.
            for (int i = 0; i < this.Count; i++)
            {
                IPowerCycleEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="PowerCycleEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="PowerCycleEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public PowerCycleEventCollection Exclude(params MonitorEventType[] evs)
        {
            PowerCycleEventCollection result = new PowerCycleEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                IPowerCycleEvent ev = this[i];
                // Only events for which selector.Exclude answers true are kept. This collection is
                // not modified.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(PowerCycleEventCollection src)
        {
            // This is an explicit operator, so only a cast expression runs it. It always returns a
            // new collection.
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator PowerCycleEventCollection(MonitorEventCollection src)
        {
            // To go from another typed collection to this one, two casts are needed, because C#
            // never chains two user-defined conversions.
            PowerCycleEventCollection result = new PowerCycleEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(PowerCycleEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator PowerCycleEventCollection(StatusEventCollection src)
        {
            PowerCycleEventCollection result = new PowerCycleEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of IBatteryStatusEvent.
    /// </summary>
    public sealed class BatteryStatusEventCollection : Collection_CommonEvent<IBatteryStatusEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public BatteryStatusEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BatteryStatusEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="BatteryStatusEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="BatteryStatusEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public BatteryStatusEventCollection(BatteryStatusEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IBatteryStatusEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="BatteryStatusEventCollection"/> containing the selected elements.</returns>
        public new BatteryStatusEventCollection Select(Predicate<IBatteryStatusEvent> predicate)
        {
            BatteryStatusEventCollection results = new BatteryStatusEventCollection();
            // This call fills the new collection, so the caller gets a
            // BatteryStatusEventCollection, possibly empty but never null.
            base.Select(predicate, results);
            return results;
        }

        #region *** BatteryStatus specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="BatteryStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="BatteryStatusEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public BatteryStatusEventCollection Select(params MonitorEventType[] evs)
        {
            BatteryStatusEventCollection result = new BatteryStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order. If the first and fourth of four events pass,
            // they sit at indices 0 and 1 of the result.
            for (int i = 0; i < this.Count; i++)
            {
                IBatteryStatusEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="BatteryStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="BatteryStatusEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public BatteryStatusEventCollection Exclude(params MonitorEventType[] evs)
        {
            BatteryStatusEventCollection result = new BatteryStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                IBatteryStatusEvent ev = this[i];
                // Kept events are added in source order. This collection is left unchanged.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(BatteryStatusEventCollection src)
        {
            // This needs an explicit cast and always yields a new instance.
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator BatteryStatusEventCollection(MonitorEventCollection src)
        {
            BatteryStatusEventCollection result = new BatteryStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(BatteryStatusEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator BatteryStatusEventCollection(StatusEventCollection src)
        {
            // ConvertFrom decides which members of src are kept. The result is never src itself.
            BatteryStatusEventCollection result = new BatteryStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of IPrinterEvent.
    /// </summary>
    public sealed class PrinterEventCollection : Collection_CommonEvent<IPrinterEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public PrinterEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="PrinterEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="PrinterEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public PrinterEventCollection(PrinterEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IPrinterEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="PrinterEventCollection"/> containing the selected elements.</returns>
        public new PrinterEventCollection Select(Predicate<IPrinterEvent> predicate)
        {
            PrinterEventCollection results = new PrinterEventCollection();
            // The base overload does the filtering into results. Because this method uses new, a
            // call through the base type does not reach it.
            base.Select(predicate, results);
            return results;
        }

        #region *** Printer specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="PrinterEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="PrinterEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public PrinterEventCollection Select(params MonitorEventType[] evs)
        {
            PrinterEventCollection result = new PrinterEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order, so the result keeps the source order. When
            // nothing passes, the result is empty, not null.
            for (int i = 0; i < this.Count; i++)
            {
                IPrinterEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="PrinterEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="PrinterEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public PrinterEventCollection Exclude(params MonitorEventType[] evs)
        {
            PrinterEventCollection result = new PrinterEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                IPrinterEvent ev = this[i];
                // Only events for which selector.Exclude answers true are kept. This collection is
                // not modified.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(PrinterEventCollection src)
        {
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator PrinterEventCollection(MonitorEventCollection src)
        {
            // Reaching this type from another typed collection takes two casts through
            // MonitorEventCollection or StatusEventCollection.
            PrinterEventCollection result = new PrinterEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(PrinterEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator PrinterEventCollection(StatusEventCollection src)
        {
            PrinterEventCollection result = new PrinterEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of IDataCardEvent.
    /// </summary>
    public sealed class DataCardEventCollection : Collection_CommonEvent<IDataCardEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public DataCardEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCardEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="DataCardEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="DataCardEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public DataCardEventCollection(DataCardEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IDataCardEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="DataCardEventCollection"/> containing the selected elements.</returns>
        public new DataCardEventCollection Select(Predicate<IDataCardEvent> predicate)
        {
            DataCardEventCollection results = new DataCardEventCollection();
            // This call fills the new collection, so the result is typed as
            // DataCardEventCollection and is never null.
            base.Select(predicate, results);
            return results;
        }

        #region *** DataCard specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="DataCardEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="DataCardEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public DataCardEventCollection Select(params MonitorEventType[] evs)
        {
            DataCardEventCollection result = new DataCardEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order, so source order is kept while indices restart
            // at 0.
            for (int i = 0; i < this.Count; i++)
            {
                IDataCardEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="DataCardEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="DataCardEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public DataCardEventCollection Exclude(params MonitorEventType[] evs)
        {
            DataCardEventCollection result = new DataCardEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                IDataCardEvent ev = this[i];
                // Kept events keep their order. This collection is left unchanged.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(DataCardEventCollection src)
        {
            // This needs an explicit cast, and "as" or "is" will not run it. It returns a new
            // collection.
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator DataCardEventCollection(MonitorEventCollection src)
        {
            DataCardEventCollection result = new DataCardEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(DataCardEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator DataCardEventCollection(StatusEventCollection src)
        {
            DataCardEventCollection result = new DataCardEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of IAlarmStatusEvent.
    /// </summary>
    public sealed class AlarmStatusEventCollection : Collection_CommonEvent<IAlarmStatusEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public AlarmStatusEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmStatusEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="AlarmStatusEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="AlarmStatusEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public AlarmStatusEventCollection(AlarmStatusEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IAlarmStatusEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="AlarmStatusEventCollection"/> containing the selected elements.</returns>
        public new AlarmStatusEventCollection Select(Predicate<IAlarmStatusEvent> predicate)
        {
            AlarmStatusEventCollection results = new AlarmStatusEventCollection();
            // The base overload fills results. Since this method hides the base member with new, a
            // call through a Collection_CommonEvent<IAlarmStatusEvent> reference does not reach
            // it.
            base.Select(predicate, results);
            return results;
        }

        #region *** AlarmStatus specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="AlarmStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="AlarmStatusEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public AlarmStatusEventCollection Select(params MonitorEventType[] evs)
        {
            AlarmStatusEventCollection result = new AlarmStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order. If only the third of three events passes, it is
            // the single element at index 0 of the result.
            for (int i = 0; i < this.Count; i++)
            {
                IAlarmStatusEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="AlarmStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="AlarmStatusEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public AlarmStatusEventCollection Exclude(params MonitorEventType[] evs)
        {
            AlarmStatusEventCollection result = new AlarmStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                IAlarmStatusEvent ev = this[i];
                // Only events for which selector.Exclude answers true are kept, in source order.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(AlarmStatusEventCollection src)
        {
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator AlarmStatusEventCollection(MonitorEventCollection src)
        {
            // Two casts are needed to get here from another typed collection, because C# never
            // chains user-defined conversions.
            AlarmStatusEventCollection result = new AlarmStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(AlarmStatusEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator AlarmStatusEventCollection(StatusEventCollection src)
        {
            AlarmStatusEventCollection result = new AlarmStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of IErrorEvent.
    /// </summary>
    public sealed class ErrorEventCollection : Collection_CommonEvent<IErrorEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public ErrorEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="ErrorEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="ErrorEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public ErrorEventCollection(ErrorEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IErrorEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="ErrorEventCollection"/> containing the selected elements.</returns>
        public new ErrorEventCollection Select(Predicate<IErrorEvent> predicate)
        {
            ErrorEventCollection results = new ErrorEventCollection();
            // This call fills the new collection, so the result is an ErrorEventCollection, empty
            // rather than null when nothing matches.
            base.Select(predicate, results);
            return results;
        }

        #region *** Error specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="ErrorEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="ErrorEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public ErrorEventCollection Select(params MonitorEventType[] evs)
        {
            ErrorEventCollection result = new ErrorEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order, so the result keeps the source order.
            for (int i = 0; i < this.Count; i++)
            {
                IErrorEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="ErrorEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="ErrorEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public ErrorEventCollection Exclude(params MonitorEventType[] evs)
        {
            ErrorEventCollection result = new ErrorEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                IErrorEvent ev = this[i];
                // Kept events are added in order. This collection is not modified.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(ErrorEventCollection src)
        {
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator ErrorEventCollection(MonitorEventCollection src)
        {
            ErrorEventCollection result = new ErrorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(ErrorEventCollection src)
        {
            // This needs an explicit cast and always returns a new StatusEventCollection, never
            // src.
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator ErrorEventCollection(StatusEventCollection src)
        {
            ErrorEventCollection result = new ErrorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of IECGStatusEvent.
    /// </summary>
    public sealed class ECGStatusEventCollection : Collection_CommonEvent<IECGStatusEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public ECGStatusEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ECGStatusEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="ECGStatusEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="ECGStatusEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public ECGStatusEventCollection(ECGStatusEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IECGStatusEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="ECGStatusEventCollection"/> containing the selected elements.</returns>
        public new ECGStatusEventCollection Select(Predicate<IECGStatusEvent> predicate)
        {
            ECGStatusEventCollection results = new ECGStatusEventCollection();
            // The base overload fills results. Because this method is declared with new, a call
            // through the base type does not reach it.
            base.Select(predicate, results);
            return results;
        }

        #region *** ECGStatus specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="ECGStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="ECGStatusEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public ECGStatusEventCollection Select(params MonitorEventType[] evs)
        {
            ECGStatusEventCollection result = new ECGStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order. An empty source or an empty match gives an
            // empty result, never null.
            for (int i = 0; i < this.Count; i++)
            {
                IECGStatusEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="ECGStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="ECGStatusEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public ECGStatusEventCollection Exclude(params MonitorEventType[] evs)
        {
            ECGStatusEventCollection result = new ECGStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                IECGStatusEvent ev = this[i];
                // Only events for which selector.Exclude answers true are kept. This collection is
                // left unchanged.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(ECGStatusEventCollection src)
        {
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator ECGStatusEventCollection(MonitorEventCollection src)
        {
            // ConvertFrom decides which members of src are kept. Reaching this type from a sibling
            // collection takes two casts.
            ECGStatusEventCollection result = new ECGStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(ECGStatusEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator ECGStatusEventCollection(StatusEventCollection src)
        {
            ECGStatusEventCollection result = new ECGStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of ITwelveLeadStatusEvent.
    /// </summary>
    public sealed class TwelveLeadStatusEventCollection : Collection_CommonEvent<ITwelveLeadStatusEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public TwelveLeadStatusEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TwelveLeadStatusEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="TwelveLeadStatusEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="TwelveLeadStatusEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public TwelveLeadStatusEventCollection(TwelveLeadStatusEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="ITwelveLeadStatusEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="TwelveLeadStatusEventCollection"/> containing the selected elements.</returns>
        public new TwelveLeadStatusEventCollection Select(Predicate<ITwelveLeadStatusEvent> predicate)
        {
            TwelveLeadStatusEventCollection results = new TwelveLeadStatusEventCollection();
            // This call fills the new collection, so the caller gets the derived type back. The
            // result is never null.
            base.Select(predicate, results);
            return results;
        }

        #region *** TwelveLeadStatus specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="TwelveLeadStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="TwelveLeadStatusEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public TwelveLeadStatusEventCollection Select(params MonitorEventType[] evs)
        {
            TwelveLeadStatusEventCollection result = new TwelveLeadStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order, so source order is kept and indices restart at
            // 0.
            for (int i = 0; i < this.Count; i++)
            {
                ITwelveLeadStatusEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="TwelveLeadStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="TwelveLeadStatusEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public TwelveLeadStatusEventCollection Exclude(params MonitorEventType[] evs)
        {
            TwelveLeadStatusEventCollection result = new TwelveLeadStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                ITwelveLeadStatusEvent ev = this[i];
                // Kept events are added in source order, and this collection is not modified.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(TwelveLeadStatusEventCollection src)
        {
            // This needs an explicit cast and always yields a new collection.
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator TwelveLeadStatusEventCollection(MonitorEventCollection src)
        {
            TwelveLeadStatusEventCollection result = new TwelveLeadStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(TwelveLeadStatusEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator TwelveLeadStatusEventCollection(StatusEventCollection src)
        {
            TwelveLeadStatusEventCollection result = new TwelveLeadStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of IButtonEvent.
    /// </summary>
    public sealed class ButtonEventCollection : Collection_CommonEvent<IButtonEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public ButtonEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="ButtonEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="ButtonEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public ButtonEventCollection(ButtonEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IButtonEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="ButtonEventCollection"/> containing the selected elements.</returns>
        public new ButtonEventCollection Select(Predicate<IButtonEvent> predicate)
        {
            ButtonEventCollection results = new ButtonEventCollection();
            // The base overload fills results. This method hides the base member with new, so a
            // call through the base type does not reach it.
            base.Select(predicate, results);
            return results;
        }

        #region *** Button specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="ButtonEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="ButtonEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public ButtonEventCollection Select(params MonitorEventType[] evs)
        {
            ButtonEventCollection result = new ButtonEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order. If the second of two events passes, it becomes
            // index 0 of the result.
            for (int i = 0; i < this.Count; i++)
            {
                IButtonEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="ButtonEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="ButtonEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public ButtonEventCollection Exclude(params MonitorEventType[] evs)
        {
            ButtonEventCollection result = new ButtonEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                IButtonEvent ev = this[i];
                // Only events for which selector.Exclude answers true are kept. This collection is
                // left unchanged.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(ButtonEventCollection src)
        {
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator ButtonEventCollection(MonitorEventCollection src)
        {
            ButtonEventCollection result = new ButtonEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(ButtonEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator ButtonEventCollection(StatusEventCollection src)
        {
            // ConvertFrom decides which members of src are kept. The result is never src itself.
            ButtonEventCollection result = new ButtonEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of ICartridgeEvent.
    /// </summary>
    public sealed class CartridgeEventCollection : Collection_CommonEvent<ICartridgeEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public CartridgeEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CartridgeEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="CartridgeEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="CartridgeEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public CartridgeEventCollection(CartridgeEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="ICartridgeEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="CartridgeEventCollection"/> containing the selected elements.</returns>
        public new CartridgeEventCollection Select(Predicate<ICartridgeEvent> predicate)
        {
            CartridgeEventCollection results = new CartridgeEventCollection();
            // This call fills the new collection, so the result is never null and never this
            // instance.
            base.Select(predicate, results);
            return results;
        }

        #region *** Cartridge specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="CartridgeEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="CartridgeEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public CartridgeEventCollection Select(params MonitorEventType[] evs)
        {
            CartridgeEventCollection result = new CartridgeEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order, so the result keeps the source order.
            for (int i = 0; i < this.Count; i++)
            {
                ICartridgeEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="CartridgeEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="CartridgeEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public CartridgeEventCollection Exclude(params MonitorEventType[] evs)
        {
            CartridgeEventCollection result = new CartridgeEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                ICartridgeEvent ev = this[i];
                // Kept events are added in order. This collection is not modified.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(CartridgeEventCollection src)
        {
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator CartridgeEventCollection(MonitorEventCollection src)
        {
            // Two casts are needed to get here from another typed collection, because C# never
            // chains user-defined conversions.
            CartridgeEventCollection result = new CartridgeEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(CartridgeEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator CartridgeEventCollection(StatusEventCollection src)
        {
            CartridgeEventCollection result = new CartridgeEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of ICprStatusEvent.
    /// </summary>
    public sealed class CprStatusEventCollection : Collection_CommonEvent<ICprStatusEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public CprStatusEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CprStatusEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="CprStatusEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="CprStatusEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public CprStatusEventCollection(CprStatusEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="ICprStatusEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="CprStatusEventCollection"/> containing the selected elements.</returns>
        public new CprStatusEventCollection Select(Predicate<ICprStatusEvent> predicate)
        {
            CprStatusEventCollection results = new CprStatusEventCollection();
            // The base overload fills results. Since this method uses new, a call through a
            // Collection_CommonEvent<ICprStatusEvent> reference does not reach it.
            base.Select(predicate, results);
            return results;
        }

        #region *** CprStatus specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="CprStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="CprStatusEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public CprStatusEventCollection Select(params MonitorEventType[] evs)
        {
            CprStatusEventCollection result = new CprStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order. When nothing passes, the result is empty rather
            // than null.
            for (int i = 0; i < this.Count; i++)
            {
                ICprStatusEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="CprStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="CprStatusEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public CprStatusEventCollection Exclude(params MonitorEventType[] evs)
        {
            CprStatusEventCollection result = new CprStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                ICprStatusEvent ev = this[i];
                // Only events for which selector.Exclude answers true are kept, in source order.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(CprStatusEventCollection src)
        {
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator CprStatusEventCollection(MonitorEventCollection src)
        {
            CprStatusEventCollection result = new CprStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(CprStatusEventCollection src)
        {
            // This needs an explicit cast and always returns a new StatusEventCollection.
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator CprStatusEventCollection(StatusEventCollection src)
        {
            CprStatusEventCollection result = new CprStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of IRespiratoryStatusEvent.
    /// </summary>
    public sealed class RespiratoryStatusEventCollection : Collection_CommonEvent<IRespiratoryStatusEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public RespiratoryStatusEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RespiratoryStatusEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="RespiratoryStatusEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="RespiratoryStatusEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public RespiratoryStatusEventCollection(RespiratoryStatusEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IRespiratoryStatusEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="RespiratoryStatusEventCollection"/> containing the selected elements.</returns>
        public new RespiratoryStatusEventCollection Select(Predicate<IRespiratoryStatusEvent> predicate)
        {
            RespiratoryStatusEventCollection results = new RespiratoryStatusEventCollection();
            // This call fills the new collection, so the result is typed as the derived collection
            // and is never null.
            base.Select(predicate, results);
            return results;
        }

        #region *** RespiratoryStatus specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="RespiratoryStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="RespiratoryStatusEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public RespiratoryStatusEventCollection Select(params MonitorEventType[] evs)
        {
            RespiratoryStatusEventCollection result = new RespiratoryStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order, so source order is kept while indices restart
            // at 0.
            for (int i = 0; i < this.Count; i++)
            {
                IRespiratoryStatusEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="RespiratoryStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="RespiratoryStatusEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public RespiratoryStatusEventCollection Exclude(params MonitorEventType[] evs)
        {
            RespiratoryStatusEventCollection result = new RespiratoryStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                IRespiratoryStatusEvent ev = this[i];
                // Kept events are added in order. This collection is left unchanged.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(RespiratoryStatusEventCollection src)
        {
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator RespiratoryStatusEventCollection(MonitorEventCollection src)
        {
            // ConvertFrom decides which members of src are kept. Reaching this type from a sibling
            // collection takes two casts.
            RespiratoryStatusEventCollection result = new RespiratoryStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(RespiratoryStatusEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator RespiratoryStatusEventCollection(StatusEventCollection src)
        {
            RespiratoryStatusEventCollection result = new RespiratoryStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a collection of IPulseStatusEvent.
    /// </summary>
    public sealed class PulseStatusEventCollection : Collection_CommonEvent<IPulseStatusEvent>
    {
        #region *** Construction ***

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public PulseStatusEventCollection() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PulseStatusEventCollection"/> class.
        /// </summary>
        /// <param name="another">Another <see cref="PulseStatusEventCollection"/> instance.</param>
        /// <remarks>
        ///		<para>This constructor creates a new instance of <see cref="PulseStatusEventCollection"/> class that contains the same elements as "another" instance. However, it
        ///		 does not copy any of the elements, but merely keeps the references to the elements of "another" collection.</para>
        /// </remarks>
        public PulseStatusEventCollection(PulseStatusEventCollection another) : base()
        {
            // The base constructor leaves this collection empty, and this one Add call supplies
            // all of its starting elements.
            Add(another);
        }

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IPulseStatusEvent "/> containing elements that meet the specified
        /// condition.
        /// </summary>
        /// <param name="predicate">represents the condition to use when selecting elements.</param>
        /// <returns>A <see cref="PulseStatusEventCollection"/> containing the selected elements.</returns>
        public new PulseStatusEventCollection Select(Predicate<IPulseStatusEvent> predicate)
        {
            PulseStatusEventCollection results = new PulseStatusEventCollection();
            // The base overload fills results. Because this method is declared with new, a call
            // through the base type does not reach it.
            base.Select(predicate, results);
            return results;
        }

        #region *** PulseStatus specific methods ***

        /// <summary>
        /// Selects all elements of this <see cref="PulseStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="PulseStatusEventCollection"/> containing elements of this collection that are of specified types.</returns>
        public PulseStatusEventCollection Select(params MonitorEventType[] evs)
        {
            PulseStatusEventCollection result = new PulseStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            // Elements are visited in index order. If the first and last of three events pass,
            // they sit at indices 0 and 1 of the result.
            for (int i = 0; i < this.Count; i++)
            {
                IPulseStatusEvent ev = this[i];
                if (selector.Select(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Excludes all elements of this <see cref="PulseStatusEventCollection"/> that are of specified type.
        /// </summary>
        /// <param name="evs">A array of <see cref="MonitorEventType"/> values.</param>
        /// <returns>A <see cref="PulseStatusEventCollection"/> containing elements of this collection that are not of specified types.</returns>
        public PulseStatusEventCollection Exclude(params MonitorEventType[] evs)
        {
            PulseStatusEventCollection result = new PulseStatusEventCollection();
            MonitorEventSelector selector = new MonitorEventSelector(evs);
            for (int i = 0; i < this.Count; i++)
            {
                IPulseStatusEvent ev = this[i];
                // Only events for which selector.Exclude answers true are kept. This collection is
                // not modified.
                if (selector.Exclude(ev))
                    result.Add(ev);
            }
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator MonitorEventCollection(PulseStatusEventCollection src)
        {
            // This needs an explicit cast, and "as" or "is" will not run it. It always returns a
            // new collection.
            MonitorEventCollection result = new MonitorEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="MonitorEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator PulseStatusEventCollection(MonitorEventCollection src)
        {
            PulseStatusEventCollection result = new PulseStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection to <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator StatusEventCollection(PulseStatusEventCollection src)
        {
            StatusEventCollection result = new StatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        /// <summary>
        /// Casts this collection from <see cref="StatusEventCollection"/>.
        /// </summary>
        /// <returns>Converted collection.</returns>
        public static explicit operator PulseStatusEventCollection(StatusEventCollection src)
        {
            // ConvertFrom decides which members of src are kept. The result is a new instance,
            // never src.
            PulseStatusEventCollection result = new PulseStatusEventCollection();
            result.ConvertFrom(src);
            return result;
        }

        #endregion
    }
}
