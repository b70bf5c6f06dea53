using System;
using System.Drawing.Design;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides DefibEvents.
	/// </summary>
	public sealed class DefibEventCollection : Collection_CommonEvent<IDefibEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:DefibEventCollection" />.
		/// </summary>
		public DefibEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:DefibEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public DefibEventCollection(DefibEventCollection another) { Add(another); }

		/// <summary>
		/// Filters by an arbitrary condition into a new DefibEventCollection; this collection is
		/// left as it is, and the matching is done by the inherited Select overload that fills the
		/// given target.
		/// </summary>
		public DefibEventCollection Select(Predicate<IDefibEvent> predicate)
		{
			// A fresh instance is made on every call, so the caller owns the result and can change
			// it without touching this collection.
			DefibEventCollection result = new DefibEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public DefibEventCollection Select(params MonitorEventType[] evs)
		{
			DefibEventCollection result = new DefibEventCollection();
			// One selector is built per call from the requested types and reused for every item,
			// so the type list is read once rather than once per event.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// The walk runs by index from the first item to the last, so the result keeps the
			// original order and keeps duplicate references if the source holds them.
			for (int i = 0; i < Count; i++)
			{
				IDefibEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Only the reference is added; the event objects are shared with this
					// collection, so changes to an event show in both.
					result.Add(evt);
				}
			}
			// When no item passes, the result is an empty collection, never null.
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public DefibEventCollection Exclude(params MonitorEventType[] evs)
		{
			DefibEventCollection result = new DefibEventCollection();
			// Same selector as in Select, but its Exclude test is used, so an item is kept when
			// the selector does not reject it.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IDefibEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					// Kept items are shared references in source order, as in Select.
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a DefibEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(DefibEventCollection src)
		{
			// The conversion builds a new general collection, so later changes to either list's
			// membership do not affect the other.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a DefibEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator DefibEventCollection(MonitorEventCollection src)
		{
			// Going from the general list to this typed list goes through ConvertFrom, which
			// decides which general events are taken over; the result is always a new instance.
			DefibEventCollection result = new DefibEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides StartOfSegmentEvents.
	/// </summary>
	public sealed class StartOfSegmentEventCollection : Collection_CommonEvent<IStartOfSegmentEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:StartOfSegmentEventCollection" />.
		/// </summary>
		public StartOfSegmentEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:StartOfSegmentEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public StartOfSegmentEventCollection(StartOfSegmentEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for StartOfSegmentEventCollection; the result is a new collection
		/// filled by the inherited Select overload.
		/// </summary>
		public StartOfSegmentEventCollection Select(Predicate<IStartOfSegmentEvent> predicate)
		{
			StartOfSegmentEventCollection result = new StartOfSegmentEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public StartOfSegmentEventCollection Select(params MonitorEventType[] evs)
		{
			StartOfSegmentEventCollection result = new StartOfSegmentEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order from first to last keeps the source order in the result, duplicates
			// included.
			for (int i = 0; i < Count; i++)
			{
				IStartOfSegmentEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference, not a copy of the event.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public StartOfSegmentEventCollection Exclude(params MonitorEventType[] evs)
		{
			StartOfSegmentEventCollection result = new StartOfSegmentEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IStartOfSegmentEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a StartOfSegmentEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(StartOfSegmentEventCollection src)
		{
			// Builds a new general collection from this one; membership of the two lists is
			// independent afterwards.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a StartOfSegmentEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator StartOfSegmentEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events enter this typed list; the result is a new
			// instance.
			StartOfSegmentEventCollection result = new StartOfSegmentEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides ModeSwitchEvents.
	/// </summary>
	public sealed class ModeSwitchEventCollection : Collection_CommonEvent<IModeSwitchEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:ModeSwitchEventCollection" />.
		/// </summary>
		public ModeSwitchEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ModeSwitchEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public ModeSwitchEventCollection(ModeSwitchEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for ModeSwitchEventCollection into a new collection; this collection is
		/// left as it is.
		/// </summary>
		public ModeSwitchEventCollection Select(Predicate<IModeSwitchEvent> predicate)
		{
			ModeSwitchEventCollection result = new ModeSwitchEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public ModeSwitchEventCollection Select(params MonitorEventType[] evs)
		{
			ModeSwitchEventCollection result = new ModeSwitchEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and any duplicate references.
			for (int i = 0; i < Count; i++)
			{
				IModeSwitchEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event object is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public ModeSwitchEventCollection Exclude(params MonitorEventType[] evs)
		{
			ModeSwitchEventCollection result = new ModeSwitchEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IModeSwitchEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a ModeSwitchEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(ModeSwitchEventCollection src)
		{
			// Builds a new general collection; later membership changes on either side stay
			// separate.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a ModeSwitchEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator ModeSwitchEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			ModeSwitchEventCollection result = new ModeSwitchEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides TwelveLeadDataAcquiredEvents.
	/// </summary>
	public sealed class TwelveLeadDataAcquiredEventCollection : Collection_CommonEvent<ITwelveLeadDataAcquiredEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:TwelveLeadDataAcquiredEventCollection" />.
		/// </summary>
		public TwelveLeadDataAcquiredEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TwelveLeadDataAcquiredEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public TwelveLeadDataAcquiredEventCollection(TwelveLeadDataAcquiredEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for TwelveLeadDataAcquiredEventCollection into a new collection.
		/// </summary>
		public TwelveLeadDataAcquiredEventCollection Select(Predicate<ITwelveLeadDataAcquiredEvent> predicate)
		{
			TwelveLeadDataAcquiredEventCollection result = new TwelveLeadDataAcquiredEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public TwelveLeadDataAcquiredEventCollection Select(params MonitorEventType[] evs)
		{
			TwelveLeadDataAcquiredEventCollection result = new TwelveLeadDataAcquiredEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				ITwelveLeadDataAcquiredEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public TwelveLeadDataAcquiredEventCollection Exclude(params MonitorEventType[] evs)
		{
			TwelveLeadDataAcquiredEventCollection result = new TwelveLeadDataAcquiredEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				ITwelveLeadDataAcquiredEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a TwelveLeadDataAcquiredEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(TwelveLeadDataAcquiredEventCollection src)
		{
			// Builds a new general collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a TwelveLeadDataAcquiredEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator TwelveLeadDataAcquiredEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			TwelveLeadDataAcquiredEventCollection result = new TwelveLeadDataAcquiredEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides TwelveLeadDataDeletedEvents.
	/// </summary>
	public sealed class TwelveLeadDataDeletedEventCollection : Collection_CommonEvent<ITwelveLeadDataDeletedEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:TwelveLeadDataDeletedEventCollection" />.
		/// </summary>
		public TwelveLeadDataDeletedEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TwelveLeadDataDeletedEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public TwelveLeadDataDeletedEventCollection(TwelveLeadDataDeletedEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for TwelveLeadDataDeletedEventCollection into a new collection.
		/// </summary>
		public TwelveLeadDataDeletedEventCollection Select(Predicate<ITwelveLeadDataDeletedEvent> predicate)
		{
			TwelveLeadDataDeletedEventCollection result = new TwelveLeadDataDeletedEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public TwelveLeadDataDeletedEventCollection Select(params MonitorEventType[] evs)
		{
			TwelveLeadDataDeletedEventCollection result = new TwelveLeadDataDeletedEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				ITwelveLeadDataDeletedEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public TwelveLeadDataDeletedEventCollection Exclude(params MonitorEventType[] evs)
		{
			TwelveLeadDataDeletedEventCollection result = new TwelveLeadDataDeletedEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				ITwelveLeadDataDeletedEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a TwelveLeadDataDeletedEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(TwelveLeadDataDeletedEventCollection src)
		{
			// Builds a new general collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a TwelveLeadDataDeletedEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator TwelveLeadDataDeletedEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			TwelveLeadDataDeletedEventCollection result = new TwelveLeadDataDeletedEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides PatientInfoEvents.
	/// </summary>
	public sealed class PatientInfoEventCollection : Collection_CommonEvent<IPatientInfoEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:PatientInfoEventCollection" />.
		/// </summary>
		public PatientInfoEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:PatientInfoEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public PatientInfoEventCollection(PatientInfoEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for PatientInfoEventCollection into a new collection.
		/// </summary>
		public PatientInfoEventCollection Select(Predicate<IPatientInfoEvent> predicate)
		{
			PatientInfoEventCollection result = new PatientInfoEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public PatientInfoEventCollection Select(params MonitorEventType[] evs)
		{
			PatientInfoEventCollection result = new PatientInfoEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				IPatientInfoEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public PatientInfoEventCollection Exclude(params MonitorEventType[] evs)
		{
			PatientInfoEventCollection result = new PatientInfoEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IPatientInfoEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a PatientInfoEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(PatientInfoEventCollection src)
		{
			// Builds a new general collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a PatientInfoEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator PatientInfoEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			PatientInfoEventCollection result = new PatientInfoEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides CprEvents.
	/// </summary>
	public sealed class CprEventCollection : Collection_CommonEvent<ICprEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CprEventCollection" />.
		/// </summary>
		public CprEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:CprEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public CprEventCollection(CprEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for CprEventCollection into a new collection.
		/// </summary>
		public CprEventCollection Select(Predicate<ICprEvent> predicate)
		{
			CprEventCollection result = new CprEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public CprEventCollection Select(params MonitorEventType[] evs)
		{
			CprEventCollection result = new CprEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				ICprEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public CprEventCollection Exclude(params MonitorEventType[] evs)
		{
			CprEventCollection result = new CprEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				ICprEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a CprEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(CprEventCollection src)
		{
			// Builds a new general collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a CprEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator CprEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			CprEventCollection result = new CprEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides PacerEvents.
	/// </summary>
	public sealed class PacerEventCollection : Collection_CommonEvent<IPacerEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:PacerEventCollection" />.
		/// </summary>
		public PacerEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:PacerEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public PacerEventCollection(PacerEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for PacerEventCollection into a new collection.
		/// </summary>
		public PacerEventCollection Select(Predicate<IPacerEvent> predicate)
		{
			PacerEventCollection result = new PacerEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public PacerEventCollection Select(params MonitorEventType[] evs)
		{
			PacerEventCollection result = new PacerEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				IPacerEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public PacerEventCollection Exclude(params MonitorEventType[] evs)
		{
			PacerEventCollection result = new PacerEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IPacerEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a PacerEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(PacerEventCollection src)
		{
			// Builds a new general collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a PacerEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator PacerEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			PacerEventCollection result = new PacerEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides UnknownEvents.
	/// </summary>
	public sealed class UnknownEventCollection : Collection_CommonEvent<IUnknownEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:UnknownEventCollection" />.
		/// </summary>
		public UnknownEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:UnknownEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public UnknownEventCollection(UnknownEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for UnknownEventCollection into a new collection.
		/// </summary>
		public UnknownEventCollection Select(Predicate<IUnknownEvent> predicate)
		{
			UnknownEventCollection result = new UnknownEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public UnknownEventCollection Select(params MonitorEventType[] evs)
		{
			UnknownEventCollection result = new UnknownEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				IUnknownEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public UnknownEventCollection Exclude(params MonitorEventType[] evs)
		{
			UnknownEventCollection result = new UnknownEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IUnknownEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a UnknownEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(UnknownEventCollection src)
		{
			// Builds a new general collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a UnknownEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator UnknownEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			UnknownEventCollection result = new UnknownEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides BP3Events.
	/// </summary>
	public sealed class BP3EventCollection : Collection_CommonEvent<IBP3Event>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:BP3EventCollection" />.
		/// </summary>
		public BP3EventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:BP3EventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public BP3EventCollection(BP3EventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for BP3EventCollection into a new collection.
		/// </summary>
		public BP3EventCollection Select(Predicate<IBP3Event> predicate)
		{
			BP3EventCollection result = new BP3EventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public BP3EventCollection Select(params MonitorEventType[] evs)
		{
			BP3EventCollection result = new BP3EventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				IBP3Event evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public BP3EventCollection Exclude(params MonitorEventType[] evs)
		{
			BP3EventCollection result = new BP3EventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IBP3Event evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a BP3EventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(BP3EventCollection src)
		{
			// Builds a new general collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a BP3EventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator BP3EventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			BP3EventCollection result = new BP3EventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides TimeUpdateEvents.
	/// </summary>
	public sealed class TimeUpdateEventCollection : Collection_CommonEvent<ITimeUpdateEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:TimeUpdateEventCollection" />.
		/// </summary>
		public TimeUpdateEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TimeUpdateEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public TimeUpdateEventCollection(TimeUpdateEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for TimeUpdateEventCollection into a new collection.
		/// </summary>
		public TimeUpdateEventCollection Select(Predicate<ITimeUpdateEvent> predicate)
		{
			TimeUpdateEventCollection result = new TimeUpdateEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public TimeUpdateEventCollection Select(params MonitorEventType[] evs)
		{
			TimeUpdateEventCollection result = new TimeUpdateEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				ITimeUpdateEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public TimeUpdateEventCollection Exclude(params MonitorEventType[] evs)
		{
			TimeUpdateEventCollection result = new TimeUpdateEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				ITimeUpdateEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a TimeUpdateEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(TimeUpdateEventCollection src)
		{
			// Builds a new general collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a TimeUpdateEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator TimeUpdateEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			TimeUpdateEventCollection result = new TimeUpdateEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides PVCSetLimitEvents.
	/// </summary>
	public sealed class PVCSetLimitEventCollection : Collection_CommonEvent<IPVCSetLimitEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:PVCSetLimitEventCollection" />.
		/// </summary>
		public PVCSetLimitEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:PVCSetLimitEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public PVCSetLimitEventCollection(PVCSetLimitEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for PVCSetLimitEventCollection into a new collection.
		/// </summary>
		public PVCSetLimitEventCollection Select(Predicate<IPVCSetLimitEvent> predicate)
		{
			PVCSetLimitEventCollection result = new PVCSetLimitEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public PVCSetLimitEventCollection Select(params MonitorEventType[] evs)
		{
			PVCSetLimitEventCollection result = new PVCSetLimitEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				IPVCSetLimitEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public PVCSetLimitEventCollection Exclude(params MonitorEventType[] evs)
		{
			PVCSetLimitEventCollection result = new PVCSetLimitEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IPVCSetLimitEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a PVCSetLimitEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(PVCSetLimitEventCollection src)
		{
			// Builds a new general collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a PVCSetLimitEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator PVCSetLimitEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			PVCSetLimitEventCollection result = new PVCSetLimitEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides PrintEvents.
	/// </summary>
	public sealed class PrintEventCollection : Collection_CommonEvent<IPrintEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:PrintEventCollection" />.
		/// </summary>
		public PrintEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:PrintEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public PrintEventCollection(PrintEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for PrintEventCollection into a new collection.
		/// </summary>
		public PrintEventCollection Select(Predicate<IPrintEvent> predicate)
		{
			PrintEventCollection result = new PrintEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public PrintEventCollection Select(params MonitorEventType[] evs)
		{
			PrintEventCollection result = new PrintEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				IPrintEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public PrintEventCollection Exclude(params MonitorEventType[] evs)
		{
			PrintEventCollection result = new PrintEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IPrintEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}

        /// <summary>
		/// Used to cast a PrintEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(PrintEventCollection src)
		{
			// Builds a new general collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a PrintEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator PrintEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			PrintEventCollection result = new PrintEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides BPStatusEvents.
	/// </summary>
	public sealed class BPStatusEventCollection : Collection_CommonEvent<IBPStatusEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:BPStatusEventCollection" />.
		/// </summary>
		public BPStatusEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:BPStatusEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public BPStatusEventCollection(BPStatusEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for BPStatusEventCollection into a new collection.
		/// </summary>
		public BPStatusEventCollection Select(Predicate<IBPStatusEvent> predicate)
		{
			BPStatusEventCollection result = new BPStatusEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public BPStatusEventCollection Select(params MonitorEventType[] evs)
		{
			BPStatusEventCollection result = new BPStatusEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				IBPStatusEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public BPStatusEventCollection Exclude(params MonitorEventType[] evs)
		{
			BPStatusEventCollection result = new BPStatusEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IBPStatusEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}


		/// <summary>
		/// Used to cast a BPStatusEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(BPStatusEventCollection src)
		{
			// Builds a new general event collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a BPStatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator BPStatusEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			BPStatusEventCollection result = new BPStatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}

		/// <summary>
		/// Used to cast a BPStatusEventCollection to a StatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator StatusEventCollection(BPStatusEventCollection src)
		{
			// Unlike the event lists above, the status lists also convert to and from the general
			// status collection; this builds a new StatusEventCollection from this one.
			StatusEventCollection result = new StatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a StatusEventCollection to a BPStatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator BPStatusEventCollection(StatusEventCollection src)
		{
			// ConvertFrom decides which general status events are taken; the result is a new
			// instance.
			BPStatusEventCollection result = new BPStatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides EtCO2StatusEvents.
	/// </summary>
	public sealed class EtCO2StatusEventCollection : Collection_CommonEvent<IEtCO2StatusEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:EtCO2StatusEventCollection" />.
		/// </summary>
		public EtCO2StatusEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:EtCO2StatusEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public EtCO2StatusEventCollection(EtCO2StatusEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for EtCO2StatusEventCollection into a new collection.
		/// </summary>
		public EtCO2StatusEventCollection Select(Predicate<IEtCO2StatusEvent> predicate)
		{
			EtCO2StatusEventCollection result = new EtCO2StatusEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public EtCO2StatusEventCollection Select(params MonitorEventType[] evs)
		{
			EtCO2StatusEventCollection result = new EtCO2StatusEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				IEtCO2StatusEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public EtCO2StatusEventCollection Exclude(params MonitorEventType[] evs)
		{
			EtCO2StatusEventCollection result = new EtCO2StatusEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				IEtCO2StatusEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}


		/// <summary>
		/// Used to cast a EtCO2StatusEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(EtCO2StatusEventCollection src)
		{
			// Builds a new general event collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a EtCO2StatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator EtCO2StatusEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			EtCO2StatusEventCollection result = new EtCO2StatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}

        /// <summary>
		/// Used to cast a EtCO2StatusEventCollection to a StatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator StatusEventCollection(EtCO2StatusEventCollection src)
		{
			// Builds a new general status collection from this one.
			StatusEventCollection result = new StatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a StatusEventCollection to a EtCO2StatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator EtCO2StatusEventCollection(StatusEventCollection src)
		{
			// ConvertFrom decides which general status events are taken; the result is a new
			// instance.
			EtCO2StatusEventCollection result = new EtCO2StatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides SpO2StatusEvents.
	/// </summary>
	public sealed class SpO2StatusEventCollection : Collection_CommonEvent<ISpO2StatusEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:SpO2StatusEventCollection" />.
		/// </summary>
		public SpO2StatusEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:SpO2StatusEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public SpO2StatusEventCollection(SpO2StatusEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for SpO2StatusEventCollection into a new collection.
		/// </summary>
		public SpO2StatusEventCollection Select(Predicate<ISpO2StatusEvent> predicate)
		{
			SpO2StatusEventCollection result = new SpO2StatusEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public SpO2StatusEventCollection Select(params MonitorEventType[] evs)
		{
			SpO2StatusEventCollection result = new SpO2StatusEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				ISpO2StatusEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public SpO2StatusEventCollection Exclude(params MonitorEventType[] evs)
		{
			SpO2StatusEventCollection result = new SpO2StatusEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				ISpO2StatusEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}


		/// <summary>
		/// Used to cast a SpO2StatusEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(SpO2StatusEventCollection src)
		{
			// Builds a new general event collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a SpO2StatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator SpO2StatusEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			SpO2StatusEventCollection result = new SpO2StatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}

        /// <summary>
		/// Used to cast a SpO2StatusEventCollection to a StatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator StatusEventCollection(SpO2StatusEventCollection src)
		{
			// Builds a new general status collection from this one.
			StatusEventCollection result = new StatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a StatusEventCollection to a SpO2StatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator SpO2StatusEventCollection(StatusEventCollection src)
		{
			// ConvertFrom decides which general status events are taken; the result is a new
			// instance.
			SpO2StatusEventCollection result = new SpO2StatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}

	/// <summary>
	/// Provides TemperatureStatusEvents.
	/// </summary>
	public sealed class TemperatureStatusEventCollection : Collection_CommonEvent<ITemperatureStatusEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:TemperatureStatusEventCollection" />.
		/// </summary>
		public TemperatureStatusEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TemperatureStatusEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public TemperatureStatusEventCollection(TemperatureStatusEventCollection another) { Add(another); }

		/// <summary>
		/// Condition filter for TemperatureStatusEventCollection into a new collection.
		/// </summary>
		public TemperatureStatusEventCollection Select(Predicate<ITemperatureStatusEvent> predicate)
		{
			TemperatureStatusEventCollection result = new TemperatureStatusEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public TemperatureStatusEventCollection Select(params MonitorEventType[] evs)
		{
			TemperatureStatusEventCollection result = new TemperatureStatusEventCollection();
			// One selector per call, reused for every item.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			// Index order keeps the source order and duplicates.
			for (int i = 0; i < Count; i++)
			{
				ITemperatureStatusEvent evt = this[i];
				if (selector.Select(evt))
				{
					// Shared reference; the event is not cloned.
					result.Add(evt);
				}
			}
			return result;
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public TemperatureStatusEventCollection Exclude(params MonitorEventType[] evs)
		{
			TemperatureStatusEventCollection result = new TemperatureStatusEventCollection();
			// Exclude keeps the items the selector does not reject, in source order.
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			for (int i = 0; i < Count; i++)
			{
				ITemperatureStatusEvent evt = this[i];
				if (selector.Exclude(evt))
				{
					result.Add(evt);
				}
			}
			return result;
		}


		/// <summary>
		/// Used to cast a TemperatureStatusEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(TemperatureStatusEventCollection src)
		{
			// Builds a new general event collection, independent in membership from this one.
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a MonitorEventCollection to a TemperatureStatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator TemperatureStatusEventCollection(MonitorEventCollection src)
		{
			// ConvertFrom decides which general events are taken; the result is a new instance.
			TemperatureStatusEventCollection result = new TemperatureStatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}

        /// <summary>
		/// Used to cast a TemperatureStatusEventCollection to a StatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator StatusEventCollection(TemperatureStatusEventCollection src)
		{
			// Builds a new general status collection from this one.
			StatusEventCollection result = new StatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}
		/// <summary>
		/// Used to cast a StatusEventCollection to a TemperatureStatusEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator TemperatureStatusEventCollection(StatusEventCollection src)
		{
			// ConvertFrom decides which general status events are taken; the result is a new
			// instance.
			TemperatureStatusEventCollection result = new TemperatureStatusEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}
}
