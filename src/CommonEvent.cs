using System;

namespace Zentevik.LanmeBex.DataSDK
{
    #region Cartridge Install events
#pragma warning disable 1591
    /// <summary>
    /// Typed collection of cartridge install events. The cast operators below move its contents to
    /// and from the wider event collections. Each operator always returns a new collection and
    /// never returns the source object.
    /// </summary>
    public sealed class CartridgeInstallEventCollection : Collection_CommonEvent<ICartridgeInstallEvent>
    {
        /// <summary>Class <see cref="CartridgeInstallEventCollection"/> constructor.</summary>
        public CartridgeInstallEventCollection() { }
        /// <summary>Class <see cref="CartridgeInstallEventCollection"/> constructor.</summary>
        public CartridgeInstallEventCollection(CartridgeInstallEventCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public CartridgeInstallEventCollection Select(Predicate<ICartridgeInstallEvent> predicate)
        {
            // The result has the same type as this collection, so callers keep the typed Select,
            // Exclude and cast members without casting the base result back.
            var c = new CartridgeInstallEventCollection();
            base.Select(predicate, c);
            return c;
        }

        /// <summary>
        /// Keeps the events that the MonitorEventSelector built from evs accepts. A fresh
        /// collection is returned and this collection is left unchanged.
        /// </summary>
        public CartridgeInstallEventCollection Select(params MonitorEventType[] evs)
        {
            var c = new CartridgeInstallEventCollection();
            var selector = new MonitorEventSelector(evs);

            // Walks by index in stored order, so the result keeps the relative order of the source
            // events.
            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Select(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// This is the complement of Select(params MonitorEventType[]). It keeps the events the
        /// selector's Exclude accepts and returns a fresh collection in source order.
        /// </summary>
        public CartridgeInstallEventCollection Exclude(params MonitorEventType[] evs)
        {
            var c = new CartridgeInstallEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Exclude(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// Checked cast from CartridgeInstallEventCollection to MonitorEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ICartridgeInstallEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator MonitorEventCollection(CartridgeInstallEventCollection src)
        {
            // A new MonitorEventCollection is built on each call. Adding to or removing from the
            // result therefore does not change the membership of src.
            var c = new MonitorEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from MonitorEventCollection to CartridgeInstallEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ICartridgeInstallEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CartridgeInstallEventCollection(MonitorEventCollection src)
        {
            // The narrowing direction. Whether an element fits the narrower type is decided inside
            // ConvertFrom, as the summary above describes.
            var c = new CartridgeInstallEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from CartridgeInstallEventCollection to StatusEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ICartridgeInstallEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator StatusEventCollection(CartridgeInstallEventCollection src)
        {
            var c = new StatusEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from StatusEventCollection to CartridgeInstallEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ICartridgeInstallEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CartridgeInstallEventCollection(StatusEventCollection src)
        {
            var c = new CartridgeInstallEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from CartridgeInstallEventCollection to CartridgeEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ICartridgeInstallEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CartridgeEventCollection(CartridgeInstallEventCollection src)
        {
            // The CartridgeInstall and CartridgeEvent operators come in pairs, so a round trip
            // through the wider type and back goes through ConvertFrom twice.
            var c = new CartridgeEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from CartridgeEventCollection to CartridgeInstallEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ICartridgeInstallEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CartridgeInstallEventCollection(CartridgeEventCollection src)
        {
            var c = new CartridgeInstallEventCollection();
            c.ConvertFrom(src);
            return c;
        }
    }
#pragma warning restore 1591
    #endregion

#pragma warning disable 1591
    #region LeadChange events
    /// <summary>
    /// Typed collection of lead change events. It follows the same pattern as
    /// CartridgeInstallEventCollection, and adds casts to and from ECGStatusEventCollection.
    /// </summary>
    public sealed class LeadChangeEventCollection : Collection_CommonEvent<ILeadChangeEvent>
    {
        /// <summary>Class <see cref="LeadChangeEventCollection"/> constructor.</summary>
        public LeadChangeEventCollection() { }
        /// <summary>Class <see cref="LeadChangeEventCollection"/> constructor.</summary>
        public LeadChangeEventCollection(LeadChangeEventCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public LeadChangeEventCollection Select(Predicate<ILeadChangeEvent> predicate)
        {
            // The result is typed as LeadChangeEventCollection so that chained Select and Exclude
            // calls stay on this type.
            var c = new LeadChangeEventCollection();
            base.Select(predicate, c);
            return c;
        }

        /// <summary>
        /// Filters by event type through MonitorEventSelector. This collection is not modified and
        /// source order is kept.
        /// </summary>
        public LeadChangeEventCollection Select(params MonitorEventType[] evs)
        {
            var c = new LeadChangeEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Select(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// Returns the events the selector's Exclude accepts, as a new collection in source order.
        /// </summary>
        public LeadChangeEventCollection Exclude(params MonitorEventType[] evs)
        {
            var c = new LeadChangeEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Exclude(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// Checked cast from LeadChangeEventCollection to MonitorEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ILeadChangeEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator MonitorEventCollection(LeadChangeEventCollection src)
        {
            var c = new MonitorEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from MonitorEventCollection to LeadChangeEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ILeadChangeEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator LeadChangeEventCollection(MonitorEventCollection src)
        {
            var c = new LeadChangeEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from LeadChangeEventCollection to StatusEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ILeadChangeEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator StatusEventCollection(LeadChangeEventCollection src)
        {
            var c = new StatusEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from StatusEventCollection to LeadChangeEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ILeadChangeEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator LeadChangeEventCollection(StatusEventCollection src)
        {
            var c = new LeadChangeEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from LeadChangeEventCollection to ECGStatusEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement <see cref="ILeadChangeEvent"/> or <see cref="IECGStatusEvent"/>,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator ECGStatusEventCollection(LeadChangeEventCollection src)
        {
            // Widening to the ECG status collection. Every call creates a new destination
            // collection.
            var c = new ECGStatusEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from ECGStatusEventCollection to LeadChangeEventCollection.
		/// If a MonitorEvent in the source collection "src" does not implement ILeadChangeEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator LeadChangeEventCollection(ECGStatusEventCollection src)
        {
            // Narrowing from the ECG status collection. Elements are taken in via ConvertFrom on a
            // new LeadChangeEventCollection.
            var c = new LeadChangeEventCollection();
            c.ConvertFrom(src);
            return c;
        }
    }
    #endregion
#pragma warning restore 1591

#pragma warning disable 1591
    #region CPR Events
    /// <summary>
    /// A collectionof CPR compression events.
    /// </summary>
    public sealed class CprCompressionEventCollection : Collection_CommonEvent<ICprCompressionEvent>
    {
        /// <summary>Class <see cref="CprCompressionEventCollection"/> constructor.</summary>
        public CprCompressionEventCollection() { }
        /// <summary>Class <see cref="CprCompressionEventCollection"/> constructor.</summary>
        public CprCompressionEventCollection(CprCompressionEventCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public CprCompressionEventCollection Select(Predicate<ICprCompressionEvent> predicate)
        {
            // The result has this derived type, so the caller gets the typed Select, Exclude and
            // casts.
            var c = new CprCompressionEventCollection();
            base.Select(predicate, c);
            return c;
        }

        /// <summary>
        /// Keeps events that match one of the given types according to MonitorEventSelector. The
        /// result is a new collection in source order.
        /// </summary>
        public CprCompressionEventCollection Select(params MonitorEventType[] evs)
        {
            var c = new CprCompressionEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Select(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// Keeps events that the selector's Exclude accepts, in source order. This collection is
        /// not changed.
        /// </summary>
        public CprCompressionEventCollection Exclude(params MonitorEventType[] evs)
        {
            var c = new CprCompressionEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Exclude(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// Checked cast from CprCompressionEventCollection to MonitorEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an CprCompressionEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator MonitorEventCollection(CprCompressionEventCollection src)
        {
            var c = new MonitorEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from MonitorEventCollection to CprCompressionEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an CprCompressionEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CprCompressionEventCollection(MonitorEventCollection src)
        {
            // Narrowing cast. Each call creates a new collection and fills it through ConvertFrom.
            var c = new CprCompressionEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from CprCompressionEventCollection to CprEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an CprCompressionEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CprEventCollection(CprCompressionEventCollection src)
        {
            // Every call creates a new CprEventCollection. Two casts of the same source give two
            // separate collections.
            var c = new CprEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from CprEventCollection to CprCompressionEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an CprCompressionEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CprCompressionEventCollection(CprEventCollection src)
        {
            var c = new CprCompressionEventCollection();
            c.ConvertFrom(src);
            return c;
        }
    }
    #endregion

    #region CprVentilationEventCollection
    /// <summary>
    /// A collection of Cpr ventilation events.
    /// </summary>
    public sealed class CprVentilationEventCollection : Collection_CommonEvent<ICprVentilationEvent>
    {
        /// <summary>Class <see cref="CprVentilationEventCollection"/> constructor.</summary>
        public CprVentilationEventCollection() { }
        /// <summary>Class <see cref="CprVentilationEventCollection"/> constructor.</summary>
        public CprVentilationEventCollection(CprVentilationEventCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public CprVentilationEventCollection Select(Predicate<ICprVentilationEvent> predicate)
        {
            // The typed result lets callers chain further typed filters.
            var c = new CprVentilationEventCollection();
            base.Select(predicate, c);
            return c;
        }

        /// <summary>
        /// Selects by event type with MonitorEventSelector and preserves source order.
        /// </summary>
        public CprVentilationEventCollection Select(params MonitorEventType[] evs)
        {
            var c = new CprVentilationEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Select(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// The inverse filter of Select(params MonitorEventType[]). It returns a new collection.
        /// </summary>
        public CprVentilationEventCollection Exclude(params MonitorEventType[] evs)
        {
            var c = new CprVentilationEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Exclude(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// Checked cast from CprVentilationEventCollection to MonitorEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an ICprVentilationEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator MonitorEventCollection(CprVentilationEventCollection src)
        {
            var c = new MonitorEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from MonitorEventCollection to CprVentilationEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an ICprVentilationEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CprVentilationEventCollection(MonitorEventCollection src)
        {
            // Narrowing cast. Elements are converted through ConvertFrom on a new collection.
            var c = new CprVentilationEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from CprVentilationEventCollection to CprEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an ICprVentilationEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CprEventCollection(CprVentilationEventCollection src)
        {
            var c = new CprEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from CprEventCollection to CprVentilationEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an ICprVentilationEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator CprVentilationEventCollection(CprEventCollection src)
        {
            var c = new CprVentilationEventCollection();
            c.ConvertFrom(src);
            return c;
        }
    }
    #endregion
#pragma warning restore 1591

#pragma warning disable 1591
    #region RP Events
    /// <summary>
    /// A collection of PacerActive events. Pacer output (and no pause) is present.
    /// </summary>
    public sealed class PacerActiveEventCollection : Collection_CommonEvent<IPacerActiveEvent>
    {
        /// <summary>Class <see cref="PacerActiveEventCollection"/> constructor.</summary>
        public PacerActiveEventCollection() { }
        /// <summary>Class <see cref="PacerActiveEventCollection"/> constructor.</summary>
        public PacerActiveEventCollection(PacerActiveEventCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public PacerActiveEventCollection Select(Predicate<IPacerActiveEvent> predicate)
        {
            // The typed result keeps PacerActive-specific members available to the caller.
            var c = new PacerActiveEventCollection();
            base.Select(predicate, c);
            return c;
        }

        /// <summary>
        /// Filters by event type and returns a new collection in source order.
        /// </summary>
        public PacerActiveEventCollection Select(params MonitorEventType[] evs)
        {
            var c = new PacerActiveEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Select(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// Keeps the events the selector's Exclude accepts. This collection is left unchanged.
        /// </summary>
        public PacerActiveEventCollection Exclude(params MonitorEventType[] evs)
        {
            var c = new PacerActiveEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Exclude(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// Checked cast from PacerActiveEventCollection to MonitorEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an PacerActiveEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator MonitorEventCollection(PacerActiveEventCollection src)
        {
            var c = new MonitorEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from MonitorEventCollection to PacerActiveEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an PacerActiveEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator PacerActiveEventCollection(MonitorEventCollection src)
        {
            // Narrowing cast into a newly created PacerActiveEventCollection.
            var c = new PacerActiveEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from PacerActiveEventCollection to PacerEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an PacerActiveEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator PacerEventCollection(PacerActiveEventCollection src)
        {
            var c = new PacerEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from PacerEventCollection to PacerActiveEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an PacerActiveEvent,
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator PacerActiveEventCollection(PacerEventCollection src)
        {
            var c = new PacerActiveEventCollection();
            c.ConvertFrom(src);
            return c;
        }
    }
    #endregion

    #region PacerOutputAlarmEvent
    /// <summary>
    /// A collection of PacerOutputAlarm events.
    /// </summary>
    public sealed class PacerOutputAlarmEventCollection : Collection_CommonEvent<IPacerOutputAlarmEvent>
    {
        /// <summary>
        /// Class <see cref="PacerOutputAlarmEventCollection"/> constructor.
        /// </summary>
        public PacerOutputAlarmEventCollection() { }
        /// <summary>
        /// Class <see cref="PacerOutputAlarmEventCollection"/> constructor.
        /// </summary>
        public PacerOutputAlarmEventCollection(PacerOutputAlarmEventCollection another) { Add(another); }

        /// <summary>
        /// Search a sub-collection that has elements satisfying the search criteria.
        /// </summary>
        public PacerOutputAlarmEventCollection Select(Predicate<IPacerOutputAlarmEvent> predicate)
        {
            // The typed result keeps the PacerOutputAlarm-specific members available.
            var c = new PacerOutputAlarmEventCollection();
            base.Select(predicate, c);
            return c;
        }

        /// <summary>
        /// Filters by event type and returns a new collection in source order.
        /// </summary>
        public PacerOutputAlarmEventCollection Select(params MonitorEventType[] evs)
        {
            var c = new PacerOutputAlarmEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Select(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// Keeps the events the selector's Exclude accepts, in source order.
        /// </summary>
        public PacerOutputAlarmEventCollection Exclude(params MonitorEventType[] evs)
        {
            var c = new PacerOutputAlarmEventCollection();
            var selector = new MonitorEventSelector(evs);

            for (int i = 0; i < Count; ++i)
            {
                var ev = this[i];
                if (selector.Exclude(ev)) c.Add(ev);
            }
            return c;
        }

        /// <summary>
        /// Checked cast from PacerOutputAlarmEventCollection to MonitorEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an PacerOutputAlarmEvent.
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator MonitorEventCollection(PacerOutputAlarmEventCollection src)
        {
            var c = new MonitorEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from MonitorEventCollection to PacerOutputAlarmEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an PacerOutputAlarmEvent.
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator PacerOutputAlarmEventCollection(MonitorEventCollection src)
        {
            // Narrowing cast into a newly created collection.
            var c = new PacerOutputAlarmEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from PacerOutputAlarmEventCollection to PacerAlarmEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an PacerOutputAlarmEvent.
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator PacerAlarmEventCollection(PacerOutputAlarmEventCollection src)
        {
            // Widening cast to the pacer alarm collection, filled through ConvertFrom.
            var c = new PacerAlarmEventCollection();
            c.ConvertFrom(src);
            return c;
        }

        /// <summary>
        /// Checked cast from PacerAlarmEventCollection to PacerOutputAlarmEventCollection.
        /// If a MonitorEvent in the source collection "src" does not become an PacerOutputAlarmEvent.
        /// an InvalidCastException will be thrown.
        /// </summary>
        public static explicit operator PacerOutputAlarmEventCollection(PacerAlarmEventCollection src)
        {
            var c = new PacerOutputAlarmEventCollection();
            c.ConvertFrom(src);
            return c;
        }
    }
    #endregion
}
