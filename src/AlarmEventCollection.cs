using System;


namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// [SDK]SpO2AlarmEventCollection representING SpO2AlarmEnableEvent,SpO2AlarmDisableEvent,SpO2LimitAlarmBeginEvent,SpO2LimitAlarmEndEvent,SpO2NoSensorAlarmEvent,SpO2UnableToMeasureAlarmEvent,SpO2SuspendAlarmEvent,SpO2ResumeAlarmEvent etc
	/// </summary>
	public sealed class SpO2AlarmEventCollection : Collection_CommonEvent<ISpO2AlarmEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SpO2AlarmEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another SpO2AlarmEventCollection object.</param>
		public SpO2AlarmEventCollection(SpO2AlarmEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all ISpO2AlarmEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all ISpO2AlarmEvent objects that matched by given predicate.</returns>
		public SpO2AlarmEventCollection Select(Predicate<ISpO2AlarmEvent> predicate)
		{
			// The result is always a new collection, so callers can filter it further or change it
			// without touching this one. Only the matching is delegated to the base Select, which
			// fills the collection it is given.
			SpO2AlarmEventCollection theNewCopy = new SpO2AlarmEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all ISpO2AlarmEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all ISpO2AlarmEvent objects that matched by given event type(s).</returns>		
		public SpO2AlarmEventCollection Select(params MonitorEventType[] evs)
		{
			// Builds a new collection instead of removing entries in place, so the current
			// collection keeps its count and order whatever the event types passed.
			SpO2AlarmEventCollection theNewCopy = new SpO2AlarmEventCollection();
			// One selector is built from all the given types, so an event matching any of them is
			// kept. With no types, the result depends only on how MonitorEventSelector treats an
			// empty array.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Walking by index keeps the source order in the result, so events that were in time
			// order stay in time order.
			for(int i=0;i<this.Count;i++)
			{
				ISpO2AlarmEvent theOne = this[i];
				// The same selector is used for Select and Exclude. This method keeps only the
				// events for which Select answers true.
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all ISpO2AlarmEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all ISpO2AlarmEvent objects that matched by given event type(s).</returns>
		public SpO2AlarmEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Exclude also returns a new collection and leaves this one unchanged. Select(x) and
			// Exclude(x) are meant as complements built on the same selector.
			SpO2AlarmEventCollection theNewCopy = new SpO2AlarmEventCollection();
			// Built from the same kind of type list as Select. Keep both methods building it the
			// same way, or the two stop pairing up.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				ISpO2AlarmEvent theOne = this[i];
				// An event is kept only when the selector's Exclude answers true. Its order
				// relative to the other kept events is preserved.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a SpO2AlarmEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The SpO2AlarmEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(SpO2AlarmEventCollection src)
		{
			// The conversion fills a new collection and returns it. Which events carry over is
			// decided by ConvertFrom, not by this operator.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a SpO2AlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A SpO2AlarmEventCollection.</returns>
		public static explicit operator SpO2AlarmEventCollection(MonitorEventCollection src)
		{
			// Narrowing from the broad monitor list goes through ConvertFrom into a fresh
			// collection. The operator is explicit because the result can hold fewer events than
			// the source.
			SpO2AlarmEventCollection tgt = new SpO2AlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a SpO2AlarmEventCollection to a AlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The SpO2AlarmEventCollection.</param>
		/// <returns>OUT. A AlarmEventCollection.</returns>
		public static explicit operator AlarmEventCollection(SpO2AlarmEventCollection src)
		{
			// Widening to the alarm list. The target is new, so the result shares no list with
			// src.
			AlarmEventCollection tgt = new AlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a AlarmEventCollection to a SpO2AlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The AlarmEventCollection.</param>
		/// <returns>OUT. A SpO2AlarmEventCollection.</returns>
		public static explicit operator SpO2AlarmEventCollection(AlarmEventCollection src)
		{
			// Narrowing from the alarm list into a new SpO2 alarm collection. Which entries are
			// kept is decided by ConvertFrom.
			SpO2AlarmEventCollection tgt = new SpO2AlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a SpO2AlarmEventCollection to a VitalAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The SpO2AlarmEventCollection.</param>
		/// <returns>OUT. A VitalAlarmEventCollection.</returns>
		public static explicit operator VitalAlarmEventCollection(SpO2AlarmEventCollection src)
		{
			// Widening to the vital alarm list. It follows the same build-then-fill pattern as the
			// other operators.
			VitalAlarmEventCollection tgt = new VitalAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a VitalAlarmEventCollection to a SpO2AlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The VitalAlarmEventCollection.</param>
		/// <returns>OUT. A SpO2AlarmEventCollection.</returns>
		public static explicit operator SpO2AlarmEventCollection(VitalAlarmEventCollection src)
		{
			// Narrowing from the vital alarm list. The target starts empty, so only what
			// ConvertFrom adds appears in it.
			SpO2AlarmEventCollection tgt = new SpO2AlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a SpO2AlarmEventCollection to a SpO2EventCollection.
		/// </summary>
		/// <param name="src">IN. The SpO2AlarmEventCollection.</param>
		/// <returns>OUT. A SpO2EventCollection.</returns>
		public static explicit operator SpO2EventCollection(SpO2AlarmEventCollection src)
		{
			// Conversion to the SpO2 event list, which this alarm list sits beside. A new target
			// is filled through ConvertFrom.
			SpO2EventCollection tgt = new SpO2EventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a SpO2EventCollection to a SpO2AlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The SpO2EventCollection.</param>
		/// <returns>OUT. A SpO2AlarmEventCollection.</returns>
		public static explicit operator SpO2AlarmEventCollection(SpO2EventCollection src)
		{
			// Reverse of the operator above. A round trip through both yields a new collection,
			// not the original instance.
			SpO2AlarmEventCollection tgt = new SpO2AlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}
	/// <summary>
	/// [SDK]TemperatureAlarmEventCollection representING TemperatureAlarmEnableEvent,TemperatureAlarmDisableEvent,TemperatureLimitAlarmBeginEvent,TemperatureLimitAlarmEndEvent etc
	/// </summary>
	public sealed class TemperatureAlarmEventCollection : Collection_CommonEvent<ITemperatureAlarmEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TemperatureAlarmEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another TemperatureAlarmEventCollection object.</param>
		public TemperatureAlarmEventCollection(TemperatureAlarmEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all ITemperatureAlarmEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all ITemperatureAlarmEvent objects that matched by given predicate.</returns>
		public TemperatureAlarmEventCollection Select(Predicate<ITemperatureAlarmEvent> predicate)
		{
			// Returns a new collection holding the matches, and this collection is left as it was.
			// The base Select does the matching into the collection passed to it.
			TemperatureAlarmEventCollection theNewCopy = new TemperatureAlarmEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all ITemperatureAlarmEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all ITemperatureAlarmEvent objects that matched by given event type(s).</returns>		
		public TemperatureAlarmEventCollection Select(params MonitorEventType[] evs)
		{
			// A new collection is built, so the source's count and order do not change.
			TemperatureAlarmEventCollection theNewCopy = new TemperatureAlarmEventCollection();
			// Any of the given types counts as a match. With no types, the result depends on how
			// MonitorEventSelector treats an empty array.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Index order keeps the source order in the result.
			for(int i=0;i<this.Count;i++)
			{
				ITemperatureAlarmEvent theOne = this[i];
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all ITemperatureAlarmEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all ITemperatureAlarmEvent objects that matched by given event type(s).</returns>
		public TemperatureAlarmEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Exclude mirrors Select with the same selector, and the result is again a new
			// collection.
			TemperatureAlarmEventCollection theNewCopy = new TemperatureAlarmEventCollection();
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				ITemperatureAlarmEvent theOne = this[i];
				// Kept only when the selector's Exclude answers true.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a TemperatureAlarmEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The TemperatureAlarmEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(TemperatureAlarmEventCollection src)
		{
			// A new monitor list is filled through ConvertFrom.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a TemperatureAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A TemperatureAlarmEventCollection.</returns>
		public static explicit operator TemperatureAlarmEventCollection(MonitorEventCollection src)
		{
			// Narrowing conversion into a fresh collection, so the result can hold fewer events
			// than the source.
			TemperatureAlarmEventCollection tgt = new TemperatureAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a TemperatureAlarmEventCollection to a AlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The TemperatureAlarmEventCollection.</param>
		/// <returns>OUT. A AlarmEventCollection.</returns>
		public static explicit operator AlarmEventCollection(TemperatureAlarmEventCollection src)
		{
			// Widening to the alarm list through ConvertFrom.
			AlarmEventCollection tgt = new AlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a AlarmEventCollection to a TemperatureAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The AlarmEventCollection.</param>
		/// <returns>OUT. A TemperatureAlarmEventCollection.</returns>
		public static explicit operator TemperatureAlarmEventCollection(AlarmEventCollection src)
		{
			// Narrowing from the alarm list into a new temperature alarm collection.
			TemperatureAlarmEventCollection tgt = new TemperatureAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a TemperatureAlarmEventCollection to a VitalAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The TemperatureAlarmEventCollection.</param>
		/// <returns>OUT. A VitalAlarmEventCollection.</returns>
		public static explicit operator VitalAlarmEventCollection(TemperatureAlarmEventCollection src)
		{
			// Widening to the vital alarm list.
			VitalAlarmEventCollection tgt = new VitalAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a VitalAlarmEventCollection to a TemperatureAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The VitalAlarmEventCollection.</param>
		/// <returns>OUT. A TemperatureAlarmEventCollection.</returns>
		public static explicit operator TemperatureAlarmEventCollection(VitalAlarmEventCollection src)
		{
			// Narrowing from the vital alarm list. The target starts empty.
			TemperatureAlarmEventCollection tgt = new TemperatureAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a TemperatureAlarmEventCollection to a TemperatureEventCollection.
		/// </summary>
		/// <param name="src">IN. The TemperatureAlarmEventCollection.</param>
		/// <returns>OUT. A TemperatureEventCollection.</returns>
		public static explicit operator TemperatureEventCollection(TemperatureAlarmEventCollection src)
		{
			// Conversion to the temperature event list.
			TemperatureEventCollection tgt = new TemperatureEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a TemperatureEventCollection to a TemperatureAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The TemperatureEventCollection.</param>
		/// <returns>OUT. A TemperatureAlarmEventCollection.</returns>
		public static explicit operator TemperatureAlarmEventCollection(TemperatureEventCollection src)
		{
			// Reverse of the operator above. It yields a new instance.
			TemperatureAlarmEventCollection tgt = new TemperatureAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}
	/// <summary>
	/// [SDK]CppAlarmEventCollection representING CppAlarmEnableEvent,CppAlarmDisableEvent,CppLimitAlarmBeginEvent,CppLimitAlarmEndEvent etc
	/// </summary>
	public sealed class CppAlarmEventCollection : Collection_CommonEvent<ICppAlarmEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CppAlarmEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another CppAlarmEventCollection object.</param>
		public CppAlarmEventCollection(CppAlarmEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all ICppAlarmEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all ICppAlarmEvent objects that matched by given predicate.</returns>
		public CppAlarmEventCollection Select(Predicate<ICppAlarmEvent> predicate)
		{
			// Returns a new collection of matches, and this collection stays unchanged.
			CppAlarmEventCollection theNewCopy = new CppAlarmEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all ICppAlarmEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all ICppAlarmEvent objects that matched by given event type(s).</returns>		
		public CppAlarmEventCollection Select(params MonitorEventType[] evs)
		{
			// A new collection is built, so the source keeps its count and order.
			CppAlarmEventCollection theNewCopy = new CppAlarmEventCollection();
			// Any one of the listed types counts as a match.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Index order keeps the source order in the result.
			for(int i=0;i<this.Count;i++)
			{
				ICppAlarmEvent theOne = this[i];
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all ICppAlarmEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all ICppAlarmEvent objects that matched by given event type(s).</returns>
		public CppAlarmEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Mirrors Select with the same selector and returns a new collection.
			CppAlarmEventCollection theNewCopy = new CppAlarmEventCollection();
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				ICppAlarmEvent theOne = this[i];
				// Kept only when the selector's Exclude answers true.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a CppAlarmEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The CppAlarmEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(CppAlarmEventCollection src)
		{
			// A new monitor list is filled through ConvertFrom.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a CppAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A CppAlarmEventCollection.</returns>
		public static explicit operator CppAlarmEventCollection(MonitorEventCollection src)
		{
			// Narrowing into a fresh Cpp alarm collection, so the result can be smaller than the
			// source.
			CppAlarmEventCollection tgt = new CppAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a CppAlarmEventCollection to a AlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The CppAlarmEventCollection.</param>
		/// <returns>OUT. A AlarmEventCollection.</returns>
		public static explicit operator AlarmEventCollection(CppAlarmEventCollection src)
		{
			// Widening to the alarm list.
			AlarmEventCollection tgt = new AlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a AlarmEventCollection to a CppAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The AlarmEventCollection.</param>
		/// <returns>OUT. A CppAlarmEventCollection.</returns>
		public static explicit operator CppAlarmEventCollection(AlarmEventCollection src)
		{
			// Narrowing from the alarm list.
			CppAlarmEventCollection tgt = new CppAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a CppAlarmEventCollection to a VitalAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The CppAlarmEventCollection.</param>
		/// <returns>OUT. A VitalAlarmEventCollection.</returns>
		public static explicit operator VitalAlarmEventCollection(CppAlarmEventCollection src)
		{
			// Widening to the vital alarm list.
			VitalAlarmEventCollection tgt = new VitalAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a VitalAlarmEventCollection to a CppAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The VitalAlarmEventCollection.</param>
		/// <returns>OUT. A CppAlarmEventCollection.</returns>
		public static explicit operator CppAlarmEventCollection(VitalAlarmEventCollection src)
		{
			// Narrowing from the vital alarm list into an empty target.
			CppAlarmEventCollection tgt = new CppAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a CppAlarmEventCollection to a CppEventCollection.
		/// </summary>
		/// <param name="src">IN. The CppAlarmEventCollection.</param>
		/// <returns>OUT. A CppEventCollection.</returns>
		public static explicit operator CppEventCollection(CppAlarmEventCollection src)
		{
			// Conversion to the Cpp event list.
			CppEventCollection tgt = new CppEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a CppEventCollection to a CppAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The CppEventCollection.</param>
		/// <returns>OUT. A CppAlarmEventCollection.</returns>
		public static explicit operator CppAlarmEventCollection(CppEventCollection src)
		{
			// Reverse of the operator above. It yields a new instance.
			CppAlarmEventCollection tgt = new CppAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}
	/// <summary>
	/// [SDK]ArrhythmiaEventCollection representING ArrhythmiaAlarmEnableEvent,ArrhythmiaAlarmDisableEvent,ArrhythmiaAlarmBeginEvent,ArrhythmiaAlarmEndEvent etc
	/// </summary>
	public sealed class ArrhythmiaEventCollection : Collection_CommonEvent<IArrhythmiaEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ArrhythmiaEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another ArrhythmiaEventCollection object.</param>
		public ArrhythmiaEventCollection(ArrhythmiaEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all IArrhythmiaEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all IArrhythmiaEvent objects that matched by given predicate.</returns>
		public ArrhythmiaEventCollection Select(Predicate<IArrhythmiaEvent> predicate)
		{
			// Returns a new collection of matches, and this collection stays unchanged.
			ArrhythmiaEventCollection theNewCopy = new ArrhythmiaEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all IArrhythmiaEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all IArrhythmiaEvent objects that matched by given event type(s).</returns>		
		public ArrhythmiaEventCollection Select(params MonitorEventType[] evs)
		{
			// A new collection is built, so the source keeps its count and order.
			ArrhythmiaEventCollection theNewCopy = new ArrhythmiaEventCollection();
			// Any one of the listed types counts as a match.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Index order keeps the source order in the result.
			for(int i=0;i<this.Count;i++)
			{
				IArrhythmiaEvent theOne = this[i];
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all IArrhythmiaEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all IArrhythmiaEvent objects that matched by given event type(s).</returns>
		public ArrhythmiaEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Mirrors Select with the same selector.
			ArrhythmiaEventCollection theNewCopy = new ArrhythmiaEventCollection();
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				IArrhythmiaEvent theOne = this[i];
				// Kept only when the selector's Exclude answers true.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a ArrhythmiaEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The ArrhythmiaEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(ArrhythmiaEventCollection src)
		{
			// A new monitor list is filled through ConvertFrom. Unlike the vital-sign lists, this
			// class offers conversions only to and from the monitor list and the alarm list.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a ArrhythmiaEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A ArrhythmiaEventCollection.</returns>
		public static explicit operator ArrhythmiaEventCollection(MonitorEventCollection src)
		{
			// Narrowing into a fresh arrhythmia collection.
			ArrhythmiaEventCollection tgt = new ArrhythmiaEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a ArrhythmiaEventCollection to a AlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The ArrhythmiaEventCollection.</param>
		/// <returns>OUT. A AlarmEventCollection.</returns>
		public static explicit operator AlarmEventCollection(ArrhythmiaEventCollection src)
		{
			// Widening to the alarm list.
			AlarmEventCollection tgt = new AlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a AlarmEventCollection to a ArrhythmiaEventCollection.
		/// </summary>
		/// <param name="src">IN. The AlarmEventCollection.</param>
		/// <returns>OUT. A ArrhythmiaEventCollection.</returns>
		public static explicit operator ArrhythmiaEventCollection(AlarmEventCollection src)
		{
			// Narrowing from the alarm list into an empty target.
			ArrhythmiaEventCollection tgt = new ArrhythmiaEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}
	/// <summary>
	/// [SDK]PacerAlarmEventCollection representING PacerAlarmEnableEvent,PacerAlarmDisableEvent,PacerAlarmBeginEvent,PacerAlarmEndEvent etc
	/// </summary>
	public sealed class PacerAlarmEventCollection : Collection_CommonEvent<IPacerAlarmEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PacerAlarmEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another PacerAlarmEventCollection object.</param>
		public PacerAlarmEventCollection(PacerAlarmEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all IPacerAlarmEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all IPacerAlarmEvent objects that matched by given predicate.</returns>
		public PacerAlarmEventCollection Select(Predicate<IPacerAlarmEvent> predicate)
		{
			// Returns a new collection of matches, and this collection stays unchanged.
			PacerAlarmEventCollection theNewCopy = new PacerAlarmEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all IPacerAlarmEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all IPacerAlarmEvent objects that matched by given event type(s).</returns>		
		public PacerAlarmEventCollection Select(params MonitorEventType[] evs)
		{
			// A new collection is built, so the source keeps its count and order.
			PacerAlarmEventCollection theNewCopy = new PacerAlarmEventCollection();
			// Any one of the listed types counts as a match.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Index order keeps the source order in the result.
			for(int i=0;i<this.Count;i++)
			{
				IPacerAlarmEvent theOne = this[i];
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all IPacerAlarmEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all IPacerAlarmEvent objects that matched by given event type(s).</returns>
		public PacerAlarmEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Mirrors Select with the same selector.
			PacerAlarmEventCollection theNewCopy = new PacerAlarmEventCollection();
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				IPacerAlarmEvent theOne = this[i];
				// Kept only when the selector's Exclude answers true.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a PacerAlarmEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The PacerAlarmEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(PacerAlarmEventCollection src)
		{
			// A new monitor list is filled through ConvertFrom. Only the monitor-list and
			// alarm-list conversions exist for this class.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a PacerAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A PacerAlarmEventCollection.</returns>
		public static explicit operator PacerAlarmEventCollection(MonitorEventCollection src)
		{
			// Narrowing into a fresh pacer alarm collection.
			PacerAlarmEventCollection tgt = new PacerAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a PacerAlarmEventCollection to a AlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The PacerAlarmEventCollection.</param>
		/// <returns>OUT. A AlarmEventCollection.</returns>
		public static explicit operator AlarmEventCollection(PacerAlarmEventCollection src)
		{
			// Widening to the alarm list.
			AlarmEventCollection tgt = new AlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a AlarmEventCollection to a PacerAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The AlarmEventCollection.</param>
		/// <returns>OUT. A PacerAlarmEventCollection.</returns>
		public static explicit operator PacerAlarmEventCollection(AlarmEventCollection src)
		{
			// Narrowing from the alarm list.
			PacerAlarmEventCollection tgt = new PacerAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}
	/// <summary>
	/// [SDK]BPSourceAlarmEventCollection representING BPSourceAlarmEnableEvent,BPSourceAlarmDisableEvent,BPSourceAlarmBeginEvent,BPSourceAlarmEndEvent etc
	/// </summary>
	public sealed class BPSourceAlarmEventCollection : Collection_CommonEvent<IBPSourceAlarmEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BPSourceAlarmEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another BPSourceAlarmEventCollection object.</param>
		public BPSourceAlarmEventCollection(BPSourceAlarmEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all IBPSourceAlarmEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all IBPSourceAlarmEvent objects that matched by given predicate.</returns>
		public BPSourceAlarmEventCollection Select(Predicate<IBPSourceAlarmEvent> predicate)
		{
			// Returns a new collection of matches, and this collection stays unchanged.
			BPSourceAlarmEventCollection theNewCopy = new BPSourceAlarmEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all IBPSourceAlarmEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all IBPSourceAlarmEvent objects that matched by given event type(s).</returns>		
		public BPSourceAlarmEventCollection Select(params MonitorEventType[] evs)
		{
			// A new collection is built, so the source keeps its count and order.
			BPSourceAlarmEventCollection theNewCopy = new BPSourceAlarmEventCollection();
			// Any one of the listed types counts as a match.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Index order keeps the source order in the result.
			for(int i=0;i<this.Count;i++)
			{
				IBPSourceAlarmEvent theOne = this[i];
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all IBPSourceAlarmEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all IBPSourceAlarmEvent objects that matched by given event type(s).</returns>
		public BPSourceAlarmEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Mirrors Select with the same selector.
			BPSourceAlarmEventCollection theNewCopy = new BPSourceAlarmEventCollection();
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				IBPSourceAlarmEvent theOne = this[i];
				// Kept only when the selector's Exclude answers true.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a BPSourceAlarmEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The BPSourceAlarmEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(BPSourceAlarmEventCollection src)
		{
			// A new monitor list is filled through ConvertFrom. Only the monitor-list and
			// alarm-list conversions exist here.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a BPSourceAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A BPSourceAlarmEventCollection.</returns>
		public static explicit operator BPSourceAlarmEventCollection(MonitorEventCollection src)
		{
			// Narrowing into a fresh blood-pressure source alarm collection.
			BPSourceAlarmEventCollection tgt = new BPSourceAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a BPSourceAlarmEventCollection to a AlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The BPSourceAlarmEventCollection.</param>
		/// <returns>OUT. A AlarmEventCollection.</returns>
		public static explicit operator AlarmEventCollection(BPSourceAlarmEventCollection src)
		{
			// Widening to the alarm list.
			AlarmEventCollection tgt = new AlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a AlarmEventCollection to a BPSourceAlarmEventCollection.
		/// </summary>
		/// <param name="src">IN. The AlarmEventCollection.</param>
		/// <returns>OUT. A BPSourceAlarmEventCollection.</returns>
		public static explicit operator BPSourceAlarmEventCollection(AlarmEventCollection src)
		{
			// Narrowing from the alarm list.
			BPSourceAlarmEventCollection tgt = new BPSourceAlarmEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}
	/// <summary>
	/// [SDK]BPSetLimitsEventCollection representING BPSetLimitsEvent
	/// </summary>
	public sealed class BPSetLimitsEventCollection : Collection_CommonEvent<IBPSetLimitsEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BPSetLimitsEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another BPSetLimitsEventCollection object.</param>
		public BPSetLimitsEventCollection(BPSetLimitsEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all IBPSetLimitsEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all IBPSetLimitsEvent objects that matched by given predicate.</returns>
		public BPSetLimitsEventCollection Select(Predicate<IBPSetLimitsEvent> predicate)
		{
			// Returns a new collection of matches, and this collection stays unchanged.
			BPSetLimitsEventCollection theNewCopy = new BPSetLimitsEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all IBPSetLimitsEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all IBPSetLimitsEvent objects that matched by given event type(s).</returns>		
		public BPSetLimitsEventCollection Select(params MonitorEventType[] evs)
		{
			// A new collection is built, so the source keeps its count and order.
			BPSetLimitsEventCollection theNewCopy = new BPSetLimitsEventCollection();
			// Any one of the listed types counts as a match.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Index order keeps the source order in the result.
			for(int i=0;i<this.Count;i++)
			{
				IBPSetLimitsEvent theOne = this[i];
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all IBPSetLimitsEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all IBPSetLimitsEvent objects that matched by given event type(s).</returns>
		public BPSetLimitsEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Mirrors Select with the same selector.
			BPSetLimitsEventCollection theNewCopy = new BPSetLimitsEventCollection();
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				IBPSetLimitsEvent theOne = this[i];
				// Kept only when the selector's Exclude answers true.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a BPSetLimitsEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The BPSetLimitsEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(BPSetLimitsEventCollection src)
		{
			// A new monitor list is filled through ConvertFrom. The limit-change lists convert to
			// SetVitalLimitsEventCollection rather than to the alarm lists.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a BPSetLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A BPSetLimitsEventCollection.</returns>
		public static explicit operator BPSetLimitsEventCollection(MonitorEventCollection src)
		{
			// Narrowing into a fresh collection, which can be smaller than the source.
			BPSetLimitsEventCollection tgt = new BPSetLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a BPSetLimitsEventCollection to a SetVitalLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The BPSetLimitsEventCollection.</param>
		/// <returns>OUT. A SetVitalLimitsEventCollection.</returns>
		public static explicit operator SetVitalLimitsEventCollection(BPSetLimitsEventCollection src)
		{
			// Widening to the combined limit-change list.
			SetVitalLimitsEventCollection tgt = new SetVitalLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a SetVitalLimitsEventCollection to a BPSetLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The SetVitalLimitsEventCollection.</param>
		/// <returns>OUT. A BPSetLimitsEventCollection.</returns>
		public static explicit operator BPSetLimitsEventCollection(SetVitalLimitsEventCollection src)
		{
			// Narrowing from the combined limit-change list into an empty target.
			BPSetLimitsEventCollection tgt = new BPSetLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}
	/// <summary>
	/// [SDK]EtCO2SetLimitsEventCollection representING EtCO2SetLimitsEvent
	/// </summary>
	public sealed class EtCO2SetLimitsEventCollection : Collection_CommonEvent<IEtCO2SetLimitsEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public EtCO2SetLimitsEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another EtCO2SetLimitsEventCollection object.</param>
		public EtCO2SetLimitsEventCollection(EtCO2SetLimitsEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all IEtCO2SetLimitsEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all IEtCO2SetLimitsEvent objects that matched by given predicate.</returns>
		public EtCO2SetLimitsEventCollection Select(Predicate<IEtCO2SetLimitsEvent> predicate)
		{
			// Returns a new collection of matches, and this collection stays unchanged.
			EtCO2SetLimitsEventCollection theNewCopy = new EtCO2SetLimitsEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all IEtCO2SetLimitsEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all IEtCO2SetLimitsEvent objects that matched by given event type(s).</returns>		
		public EtCO2SetLimitsEventCollection Select(params MonitorEventType[] evs)
		{
			// A new collection is built, so the source keeps its count and order.
			EtCO2SetLimitsEventCollection theNewCopy = new EtCO2SetLimitsEventCollection();
			// Any one of the listed types counts as a match.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Index order keeps the source order in the result.
			for(int i=0;i<this.Count;i++)
			{
				IEtCO2SetLimitsEvent theOne = this[i];
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all IEtCO2SetLimitsEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all IEtCO2SetLimitsEvent objects that matched by given event type(s).</returns>
		public EtCO2SetLimitsEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Mirrors Select with the same selector.
			EtCO2SetLimitsEventCollection theNewCopy = new EtCO2SetLimitsEventCollection();
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				IEtCO2SetLimitsEvent theOne = this[i];
				// Kept only when the selector's Exclude answers true.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a EtCO2SetLimitsEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The EtCO2SetLimitsEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(EtCO2SetLimitsEventCollection src)
		{
			// A new monitor list is filled through ConvertFrom.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a EtCO2SetLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A EtCO2SetLimitsEventCollection.</returns>
		public static explicit operator EtCO2SetLimitsEventCollection(MonitorEventCollection src)
		{
			// Narrowing into a fresh EtCO2 limit collection.
			EtCO2SetLimitsEventCollection tgt = new EtCO2SetLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a EtCO2SetLimitsEventCollection to a SetVitalLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The EtCO2SetLimitsEventCollection.</param>
		/// <returns>OUT. A SetVitalLimitsEventCollection.</returns>
		public static explicit operator SetVitalLimitsEventCollection(EtCO2SetLimitsEventCollection src)
		{
			// Widening to the combined limit-change list.
			SetVitalLimitsEventCollection tgt = new SetVitalLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a SetVitalLimitsEventCollection to a EtCO2SetLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The SetVitalLimitsEventCollection.</param>
		/// <returns>OUT. A EtCO2SetLimitsEventCollection.</returns>
		public static explicit operator EtCO2SetLimitsEventCollection(SetVitalLimitsEventCollection src)
		{
			// Narrowing from the combined limit-change list.
			EtCO2SetLimitsEventCollection tgt = new EtCO2SetLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}
	/// <summary>
	/// [SDK]HeartRateSetLimitsEventCollection representING HeartRateSetLimitsEvent
	/// </summary>
	public sealed class HeartRateSetLimitsEventCollection : Collection_CommonEvent<IHeartRateSetLimitsEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public HeartRateSetLimitsEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another HeartRateSetLimitsEventCollection object.</param>
		public HeartRateSetLimitsEventCollection(HeartRateSetLimitsEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all IHeartRateSetLimitsEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all IHeartRateSetLimitsEvent objects that matched by given predicate.</returns>
		public HeartRateSetLimitsEventCollection Select(Predicate<IHeartRateSetLimitsEvent> predicate)
		{
			// Returns a new collection of matches, and this collection stays unchanged.
			HeartRateSetLimitsEventCollection theNewCopy = new HeartRateSetLimitsEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all IHeartRateSetLimitsEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all IHeartRateSetLimitsEvent objects that matched by given event type(s).</returns>		
		public HeartRateSetLimitsEventCollection Select(params MonitorEventType[] evs)
		{
			// A new collection is built, so the source keeps its count and order.
			HeartRateSetLimitsEventCollection theNewCopy = new HeartRateSetLimitsEventCollection();
			// Any one of the listed types counts as a match.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Index order keeps the source order in the result.
			for(int i=0;i<this.Count;i++)
			{
				IHeartRateSetLimitsEvent theOne = this[i];
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all IHeartRateSetLimitsEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all IHeartRateSetLimitsEvent objects that matched by given event type(s).</returns>
		public HeartRateSetLimitsEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Mirrors Select with the same selector.
			HeartRateSetLimitsEventCollection theNewCopy = new HeartRateSetLimitsEventCollection();
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				IHeartRateSetLimitsEvent theOne = this[i];
				// Kept only when the selector's Exclude answers true.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a HeartRateSetLimitsEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The HeartRateSetLimitsEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(HeartRateSetLimitsEventCollection src)
		{
			// A new monitor list is filled through ConvertFrom.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a HeartRateSetLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A HeartRateSetLimitsEventCollection.</returns>
		public static explicit operator HeartRateSetLimitsEventCollection(MonitorEventCollection src)
		{
			// Narrowing into a fresh heart-rate limit collection.
			HeartRateSetLimitsEventCollection tgt = new HeartRateSetLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a HeartRateSetLimitsEventCollection to a SetVitalLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The HeartRateSetLimitsEventCollection.</param>
		/// <returns>OUT. A SetVitalLimitsEventCollection.</returns>
		public static explicit operator SetVitalLimitsEventCollection(HeartRateSetLimitsEventCollection src)
		{
			// Widening to the combined limit-change list.
			SetVitalLimitsEventCollection tgt = new SetVitalLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a SetVitalLimitsEventCollection to a HeartRateSetLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The SetVitalLimitsEventCollection.</param>
		/// <returns>OUT. A HeartRateSetLimitsEventCollection.</returns>
		public static explicit operator HeartRateSetLimitsEventCollection(SetVitalLimitsEventCollection src)
		{
			// Narrowing from the combined limit-change list.
			HeartRateSetLimitsEventCollection tgt = new HeartRateSetLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}
	/// <summary>
	/// [SDK]PulseRateSetLimitsEventCollection representING PulseRateSetLimitsEvent
	/// </summary>
	public sealed class PulseRateSetLimitsEventCollection : Collection_CommonEvent<IPulseRateSetLimitsEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PulseRateSetLimitsEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another PulseRateSetLimitsEventCollection object.</param>
		public PulseRateSetLimitsEventCollection(PulseRateSetLimitsEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all IPulseRateSetLimitsEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all IPulseRateSetLimitsEvent objects that matched by given predicate.</returns>
		public PulseRateSetLimitsEventCollection Select(Predicate<IPulseRateSetLimitsEvent> predicate)
		{
			// Returns a new collection of matches, and this collection stays unchanged.
			PulseRateSetLimitsEventCollection theNewCopy = new PulseRateSetLimitsEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all IPulseRateSetLimitsEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all IPulseRateSetLimitsEvent objects that matched by given event type(s).</returns>		
		public PulseRateSetLimitsEventCollection Select(params MonitorEventType[] evs)
		{
			// A new collection is built, so the source keeps its count and order.
			PulseRateSetLimitsEventCollection theNewCopy = new PulseRateSetLimitsEventCollection();
			// Any one of the listed types counts as a match.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Index order keeps the source order in the result.
			for(int i=0;i<this.Count;i++)
			{
				IPulseRateSetLimitsEvent theOne = this[i];
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all IPulseRateSetLimitsEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all IPulseRateSetLimitsEvent objects that matched by given event type(s).</returns>
		public PulseRateSetLimitsEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Mirrors Select with the same selector.
			PulseRateSetLimitsEventCollection theNewCopy = new PulseRateSetLimitsEventCollection();
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				IPulseRateSetLimitsEvent theOne = this[i];
				// Kept only when the selector's Exclude answers true.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a PulseRateSetLimitsEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The PulseRateSetLimitsEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(PulseRateSetLimitsEventCollection src)
		{
			// A new monitor list is filled through ConvertFrom.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a PulseRateSetLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A PulseRateSetLimitsEventCollection.</returns>
		public static explicit operator PulseRateSetLimitsEventCollection(MonitorEventCollection src)
		{
			// Narrowing into a fresh pulse-rate limit collection.
			PulseRateSetLimitsEventCollection tgt = new PulseRateSetLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a PulseRateSetLimitsEventCollection to a SetVitalLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The PulseRateSetLimitsEventCollection.</param>
		/// <returns>OUT. A SetVitalLimitsEventCollection.</returns>
		public static explicit operator SetVitalLimitsEventCollection(PulseRateSetLimitsEventCollection src)
		{
			// Widening to the combined limit-change list.
			SetVitalLimitsEventCollection tgt = new SetVitalLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a SetVitalLimitsEventCollection to a PulseRateSetLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The SetVitalLimitsEventCollection.</param>
		/// <returns>OUT. A PulseRateSetLimitsEventCollection.</returns>
		public static explicit operator PulseRateSetLimitsEventCollection(SetVitalLimitsEventCollection src)
		{
			// Narrowing from the combined limit-change list.
			PulseRateSetLimitsEventCollection tgt = new PulseRateSetLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}
	/// <summary>
	/// [SDK]RespiratoryRateSetLimitsEventCollection representING RespiratoryRateSetLimitsEvent
	/// </summary>
	public sealed class RespiratoryRateSetLimitsEventCollection : Collection_CommonEvent<IRespiratoryRateSetLimitsEvent>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RespiratoryRateSetLimitsEventCollection():base()
		{}
		/// <summary>
		/// A copy constructor
		/// </summary>
		/// <param name="another">another RespiratoryRateSetLimitsEventCollection object.</param>
		public RespiratoryRateSetLimitsEventCollection(RespiratoryRateSetLimitsEventCollection another):base()
		{Add(another);}
		/// <summary>
		/// Gets all IRespiratoryRateSetLimitsEvent objects that matched by given predicate
		/// </summary>
		/// <param name="predicate">The condition to match.</param>
		/// <returns>A subset of the current collection which containing all IRespiratoryRateSetLimitsEvent objects that matched by given predicate.</returns>
		public RespiratoryRateSetLimitsEventCollection Select(Predicate<IRespiratoryRateSetLimitsEvent> predicate)
		{
			// Returns a new collection of matches, and this collection stays unchanged.
			RespiratoryRateSetLimitsEventCollection theNewCopy = new RespiratoryRateSetLimitsEventCollection();
			base.Select(predicate, theNewCopy);
			return theNewCopy;
		}
        /// <summary>
        /// Gets all IRespiratoryRateSetLimitsEvent objects that matched by given event type(s)
        /// </summary>
        /// <param name="evs">Event type(s).</param>
        /// <returns>A subset of the current collection which containing all IRespiratoryRateSetLimitsEvent objects that matched by given event type(s).</returns>		
		public RespiratoryRateSetLimitsEventCollection Select(params MonitorEventType[] evs)
		{
			// A new collection is built, so the source keeps its count and order.
			RespiratoryRateSetLimitsEventCollection theNewCopy = new RespiratoryRateSetLimitsEventCollection();
			// Any one of the listed types counts as a match.
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			// Index order keeps the source order in the result.
			for(int i=0;i<this.Count;i++)
			{
				IRespiratoryRateSetLimitsEvent theOne = this[i];
				if(theSp.Select(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}
		/// <summary>
		/// Excludes all IRespiratoryRateSetLimitsEvent objects that matched by given event type(s)
		/// </summary>
		/// <param name="evs">Event type(s).</param>
		/// <returns>A subset of the current collection which excluding all IRespiratoryRateSetLimitsEvent objects that matched by given event type(s).</returns>
		public RespiratoryRateSetLimitsEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Mirrors Select with the same selector.
			RespiratoryRateSetLimitsEventCollection theNewCopy = new RespiratoryRateSetLimitsEventCollection();
			MonitorEventSelector theSp = new MonitorEventSelector(evs);
			for(int i=0;i<this.Count;i++)
			{
				IRespiratoryRateSetLimitsEvent theOne = this[i];
				// Kept only when the selector's Exclude answers true.
				if(theSp.Exclude(theOne))
					theNewCopy.Add(theOne);
			}
			return theNewCopy;
		}

		#region Covert Operators
		/// <summary>
		/// Converts a RespiratoryRateSetLimitsEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <param name="src">IN. The RespiratoryRateSetLimitsEventCollection.</param>
		/// <returns>OUT. A MonitorEventCollection.</returns>
		public static explicit operator MonitorEventCollection(RespiratoryRateSetLimitsEventCollection src)
		{
			// A new monitor list is filled through ConvertFrom.
			MonitorEventCollection tgt = new MonitorEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a MonitorEventCollection to a RespiratoryRateSetLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The MonitorEventCollection.</param>
		/// <returns>OUT. A RespiratoryRateSetLimitsEventCollection.</returns>
		public static explicit operator RespiratoryRateSetLimitsEventCollection(MonitorEventCollection src)
		{
			// Narrowing into a fresh respiratory-rate limit collection.
			RespiratoryRateSetLimitsEventCollection tgt = new RespiratoryRateSetLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a RespiratoryRateSetLimitsEventCollection to a SetVitalLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The RespiratoryRateSetLimitsEventCollection.</param>
		/// <returns>OUT. A SetVitalLimitsEventCollection.</returns>
		public static explicit operator SetVitalLimitsEventCollection(RespiratoryRateSetLimitsEventCollection src)
		{
			// Widening to the combined limit-change list.
			SetVitalLimitsEventCollection tgt = new SetVitalLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		/// <summary>
		/// Converts a SetVitalLimitsEventCollection to a RespiratoryRateSetLimitsEventCollection.
		/// </summary>
		/// <param name="src">IN. The SetVitalLimitsEventCollection.</param>
		/// <returns>OUT. A RespiratoryRateSetLimitsEventCollection.</returns>
		public static explicit operator RespiratoryRateSetLimitsEventCollection(SetVitalLimitsEventCollection src)
		{
			// Narrowing from the combined limit-change list into an empty target.
			RespiratoryRateSetLimitsEventCollection tgt = new RespiratoryRateSetLimitsEventCollection();
			tgt.ConvertFrom(src);
			return tgt;
		}
		#endregion
	}

	/// <summary>
	/// Provides AlarmEvents of all kinds.
	/// </summary>
	public sealed class AlarmEventCollection : Collection_CommonEvent<IAlarmEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:AlarmEventCollection" />.
		/// </summary>
		public AlarmEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:AlarmEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public AlarmEventCollection(AlarmEventCollection another) { Add(another); }
	}
}
