/*
 * Twelve sealed collections, each a Collection_CommonEvent<T> bound to one event interface, give
 * the same filtering and conversion methods for different event kinds. Filtering comes in two
 * forms. One hands a predicate to the base Select, which fills a collection created here. The
 * other turns a MonitorEventType list into a MonitorEventSelector and applies its Select or
 * Exclude test to each element in index order, putting results into a new collection of the same
 * type. Every explicit conversion operator creates the target collection and calls ConvertFrom on
 * it, so the base ConvertFrom decides what survives a conversion.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK
{
	#region EtCO2EventCollection

	/// <summary>
	/// Typed collection for IEtCO2Event items. Storage, Add, Count, the indexer and ConvertFrom all
	/// come from Collection_CommonEvent&lt;IEtCO2Event&gt;; this class only adds typed filters and
	/// casts.
	/// </summary>
	public sealed class EtCO2EventCollection : Collection_CommonEvent<IEtCO2Event>
	{
		#region Constructors

		/// <summary>
		/// Declaring the copy constructor removes the implicit parameterless one, so this empty
		/// constructor is needed. Every filter and conversion below calls it to get an empty
		/// target.
		/// </summary>
		public EtCO2EventCollection()
		{
		}

		/// <summary>
		/// Starts empty and passes the whole other collection to the base Add overload that accepts
		/// a collection. The new instance then holds whatever that overload takes from another.
		/// </summary>
		public EtCO2EventCollection(EtCO2EventCollection another)
		{
			this.Add(another);
		}

		#endregion

		/// <summary>
		/// The base Select(predicate, target) walks the items and writes matches into the target it
		/// is given. That is why the fresh collection is created before the call and returned after
		/// it. An empty source gives an empty collection, not null.
		/// </summary>
		public EtCO2EventCollection Select(Predicate<IEtCO2Event> predicate)
		{
			EtCO2EventCollection selection = new EtCO2EventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		/// <summary>
		/// Keeps each event the selector built from evs accepts. Example: for items [a, b, c] where
		/// the selector accepts a and c, the loop visits indices 0, 1 and 2 and adds a, then c, so
		/// the result keeps source order.
		/// </summary>
		public EtCO2EventCollection Select(params MonitorEventType[] evs)
		{
			EtCO2EventCollection selection = new EtCO2EventCollection();
			// Built once per call from the requested types, then reused for every element.
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			// Matches are added to selection, not to this, so Count stays fixed while the loop
			// runs.
			for (int i=0; i<this.Count; i++)
			{
				IEtCO2Event ev = this[i];

				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		/// <summary>
		/// Uses a selector built from the same kind of type list as Select, but keeps the events
		/// for which sel.Exclude returns true. Which events those are for a given list is decided
		/// inside MonitorEventSelector.
		/// </summary>
		public EtCO2EventCollection Exclude(params MonitorEventType[] evs)
		{
			EtCO2EventCollection exclusion = new EtCO2EventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IEtCO2Event ev = this[i];

				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions
		
		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(EtCO2EventCollection src)
		{		
			// A user-defined conversion to a base class would not compile, so this is not a
			// reference cast. A separate MonitorEventCollection is created and ConvertFrom(src)
			// fills it, and src keeps its own type and contents object.
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator EtCO2EventCollection(MonitorEventCollection src)
		{
			// Narrowing follows the same pattern. Which elements of src reach the typed collection
			// is decided by ConvertFrom on Collection_CommonEvent<IEtCO2Event>, not here.
			EtCO2EventCollection type = new EtCO2EventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//from Base VitalEventCollection
		public static explicit operator VitalEventCollection(EtCO2EventCollection src)
		{		
			// Toward VitalEventCollection: create the target, then let its ConvertFrom read src.
			VitalEventCollection type = new VitalEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator EtCO2EventCollection(VitalEventCollection src)
		{		
			// A VitalEventCollection becomes an EtCO2EventCollection only through this
			// new-instance conversion, never as the same object.
			EtCO2EventCollection type = new EtCO2EventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion

	#region HeartRateEventCollection

	/// <summary>
	/// Same members as the EtCO2 collection, bound to IHeartRateEvent. The methods repeat the
	/// sibling classes with only the element type changed and share no code beyond the base class.
	/// </summary>
	public sealed class HeartRateEventCollection : Collection_CommonEvent<IHeartRateEvent>
	{
		#region Constructors

		public HeartRateEventCollection()
		{
		}

		/// <summary>
		/// Seeds the new instance through the base Add overload that takes a whole collection.
		/// </summary>
		public HeartRateEventCollection(HeartRateEventCollection another)
		{
			this.Add(another);
		}

		#endregion

		/// <summary>
		/// The matching runs in base.Select. The object returned is always the one created on the
		/// line below, whether or not anything matched.
		/// </summary>
		public HeartRateEventCollection Select(Predicate<IHeartRateEvent> predicate)
		{
			HeartRateEventCollection selection = new HeartRateEventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		/// <summary>
		/// Returns a new HeartRateEventCollection even when nothing matches, so callers can check
		/// Count instead of testing for null.
		/// </summary>
		public HeartRateEventCollection Select(params MonitorEventType[] evs)
		{
			HeartRateEventCollection selection = new HeartRateEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IHeartRateEvent ev = this[i];

				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		/// <summary>
		/// Select and Exclude each build their own selector and make their own pass over the
		/// source. Calling both with the same evs costs two full iterations.
		/// </summary>
		public HeartRateEventCollection Exclude(params MonitorEventType[] evs)
		{
			HeartRateEventCollection exclusion = new HeartRateEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IHeartRateEvent ev = this[i];

				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions
		
		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(HeartRateEventCollection src)
		{		
			// The operator only picks the target type; ConvertFrom on the new
			// MonitorEventCollection moves the elements.
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator HeartRateEventCollection(MonitorEventCollection src)
		{
			HeartRateEventCollection type = new HeartRateEventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//from Base VitalEventCollection
		public static explicit operator VitalEventCollection(HeartRateEventCollection src)
		{		
			VitalEventCollection type = new VitalEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator HeartRateEventCollection(VitalEventCollection src)
		{		
			// The result is filled by ConvertFrom, so it is independent of src as an object.
			HeartRateEventCollection type = new HeartRateEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion

	#region PulseRateEventCollection

	/// <summary>
	/// Collection bound to IPulseRateEvent, with the same predicate filter, type-list filters and
	/// four casts as its siblings.
	/// </summary>
	public sealed class PulseRateEventCollection : Collection_CommonEvent<IPulseRateEvent>
	{
		#region Constructors

		public PulseRateEventCollection()
		{
		}

		/// <summary>
		/// The copy's contents are whatever the base collection Add puts in from another.
		/// </summary>
		public PulseRateEventCollection(PulseRateEventCollection another)
		{
			this.Add(another);
		}

		#endregion

		/// <summary>
		/// The predicate receives IPulseRateEvent directly, so no cast is needed inside it.
		/// </summary>
		public PulseRateEventCollection Select(Predicate<IPulseRateEvent> predicate)
		{
			PulseRateEventCollection selection = new PulseRateEventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		public PulseRateEventCollection Select(params MonitorEventType[] evs)
		{
			PulseRateEventCollection selection = new PulseRateEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IPulseRateEvent ev = this[i];

				// An event is added only when the selector accepts it. Rejected events are skipped
				// without affecting later indices.
				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		public PulseRateEventCollection Exclude(params MonitorEventType[] evs)
		{
			PulseRateEventCollection exclusion = new PulseRateEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IPulseRateEvent ev = this[i];

				// Kept elements are added in the order they appear in this collection.
				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions
		
		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(PulseRateEventCollection src)
		{		
			// Every cast in this region follows the same steps: a new target is created, then
			// ConvertFrom(src) is called on it.
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator PulseRateEventCollection(MonitorEventCollection src)
		{
			PulseRateEventCollection type = new PulseRateEventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//from Base VitalEventCollection
		public static explicit operator VitalEventCollection(PulseRateEventCollection src)
		{		
			VitalEventCollection type = new VitalEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator PulseRateEventCollection(VitalEventCollection src)
		{		
			PulseRateEventCollection type = new PulseRateEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion

	#region RespiratoryRateEventCollection

	/// <summary>
	/// Collection bound to IRespiratoryRateEvent. Filtering and casting behave exactly as in the
	/// other plain event collections in this file.
	/// </summary>
	public sealed class RespiratoryRateEventCollection : Collection_CommonEvent<IRespiratoryRateEvent>
	{
		#region Constructors

		public RespiratoryRateEventCollection()
		{
		}

		public RespiratoryRateEventCollection(RespiratoryRateEventCollection another)
		{
			this.Add(another);
		}

		#endregion

		/// <summary>
		/// The predicate overload leaves the iteration and the test to base.Select, so any
		/// predicate rule lives there.
		/// </summary>
		public RespiratoryRateEventCollection Select(Predicate<IRespiratoryRateEvent> predicate)
		{
			RespiratoryRateEventCollection selection = new RespiratoryRateEventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		/// <summary>
		/// The params form lets callers write Select(a, b) without building an array. The list goes
		/// straight into MonitorEventSelector.
		/// </summary>
		public RespiratoryRateEventCollection Select(params MonitorEventType[] evs)
		{
			RespiratoryRateEventCollection selection = new RespiratoryRateEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IRespiratoryRateEvent ev = this[i];

				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		/// <summary>
		/// Exclude returns a new collection; this one is not narrowed in place.
		/// </summary>
		public RespiratoryRateEventCollection Exclude(params MonitorEventType[] evs)
		{
			RespiratoryRateEventCollection exclusion = new RespiratoryRateEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IRespiratoryRateEvent ev = this[i];

				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions
		
		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(RespiratoryRateEventCollection src)
		{		
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator RespiratoryRateEventCollection(MonitorEventCollection src)
		{
			// Narrowing from MonitorEventCollection gives a new RespiratoryRateEventCollection
			// filled by ConvertFrom.
			RespiratoryRateEventCollection type = new RespiratoryRateEventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//from Base VitalEventCollection
		public static explicit operator VitalEventCollection(RespiratoryRateEventCollection src)
		{		
			VitalEventCollection type = new VitalEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator RespiratoryRateEventCollection(VitalEventCollection src)
		{		
			RespiratoryRateEventCollection type = new RespiratoryRateEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion

	#region SpO2EventCollection

	/// <summary>
	/// Collection bound to ISpO2Event, with the usual two filter forms and casts to and from
	/// MonitorEventCollection and VitalEventCollection.
	/// </summary>
	public sealed class SpO2EventCollection : Collection_CommonEvent<ISpO2Event>
	{
		#region Constructors

		public SpO2EventCollection()
		{
		}

		/// <summary>
		/// Copy constructor: starts empty, then adds another through the base collection Add
		/// overload.
		/// </summary>
		public SpO2EventCollection(SpO2EventCollection another)
		{
			this.Add(another);
		}

		#endregion

		public SpO2EventCollection Select(Predicate<ISpO2Event> predicate)
		{
			SpO2EventCollection selection = new SpO2EventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		/// <summary>
		/// Index-based loop over Count and the indexer. An empty source skips the loop and returns
		/// an empty collection.
		/// </summary>
		public SpO2EventCollection Select(params MonitorEventType[] evs)
		{
			SpO2EventCollection selection = new SpO2EventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				ISpO2Event ev = this[i];

				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		/// <summary>
		/// The selector is created afresh on each call, so no state carries over between calls.
		/// </summary>
		public SpO2EventCollection Exclude(params MonitorEventType[] evs)
		{
			SpO2EventCollection exclusion = new SpO2EventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				ISpO2Event ev = this[i];

				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions
		
		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(SpO2EventCollection src)
		{		
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator SpO2EventCollection(MonitorEventCollection src)
		{
			SpO2EventCollection type = new SpO2EventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//from Base VitalEventCollection
		public static explicit operator VitalEventCollection(SpO2EventCollection src)
		{		
			// Widening to VitalEventCollection builds a new object rather than reinterpreting src.
			VitalEventCollection type = new VitalEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator SpO2EventCollection(VitalEventCollection src)
		{		
			SpO2EventCollection type = new SpO2EventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion

	#region TemperatureEventCollection

	/// <summary>
	/// Collection bound to ITemperatureEvent. Its members repeat the sibling classes with the
	/// element type changed.
	/// </summary>
	public sealed class TemperatureEventCollection : Collection_CommonEvent<ITemperatureEvent>
	{
		#region Constructors

		public TemperatureEventCollection()
		{
		}

		public TemperatureEventCollection(TemperatureEventCollection another)
		{
			this.Add(another);
		}

		#endregion

		/// <summary>
		/// Because base.Select writes into the target it receives, the return type can be
		/// TemperatureEventCollection rather than the base type.
		/// </summary>
		public TemperatureEventCollection Select(Predicate<ITemperatureEvent> predicate)
		{
			TemperatureEventCollection selection = new TemperatureEventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		public TemperatureEventCollection Select(params MonitorEventType[] evs)
		{
			TemperatureEventCollection selection = new TemperatureEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				ITemperatureEvent ev = this[i];

				// sel.Select(ev) decides inclusion; its rule comes from the types passed to the
				// constructor above.
				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		public TemperatureEventCollection Exclude(params MonitorEventType[] evs)
		{
			// Built from evs exactly as in Select; only the test called in the loop differs.
			TemperatureEventCollection exclusion = new TemperatureEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				ITemperatureEvent ev = this[i];

				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions
		
		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(TemperatureEventCollection src)
		{		
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator TemperatureEventCollection(MonitorEventCollection src)
		{
			TemperatureEventCollection type = new TemperatureEventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//from Base VitalEventCollection
		public static explicit operator VitalEventCollection(TemperatureEventCollection src)
		{		
			VitalEventCollection type = new VitalEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator TemperatureEventCollection(VitalEventCollection src)
		{		
			// The typed collection receives whatever ConvertFrom takes from the
			// VitalEventCollection.
			TemperatureEventCollection type = new TemperatureEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion

	#region CppEventCollection

	/// <summary>
	/// Collection bound to ICppEvent, with the same filters and casts to and from
	/// MonitorEventCollection and VitalEventCollection.
	/// </summary>
	public sealed class CppEventCollection : Collection_CommonEvent<ICppEvent>
	{
		#region Constructors

		public CppEventCollection()
		{
		}

		/// <summary>
		/// The other collection is passed whole to the base Add overload, not item by item here.
		/// </summary>
		public CppEventCollection(CppEventCollection another)
		{
			this.Add(another);
		}

		#endregion

		public CppEventCollection Select(Predicate<ICppEvent> predicate)
		{
			CppEventCollection selection = new CppEventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		/// <summary>
		/// Iterates in index order, so results keep the order of this collection.
		/// </summary>
		public CppEventCollection Select(params MonitorEventType[] evs)
		{
			CppEventCollection selection = new CppEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				ICppEvent ev = this[i];

				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		public CppEventCollection Exclude(params MonitorEventType[] evs)
		{
			CppEventCollection exclusion = new CppEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				ICppEvent ev = this[i];

				// Kept when sel.Exclude(ev) is true. The evs list is read only through the
				// selector.
				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions
		
		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(CppEventCollection src)
		{		
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator CppEventCollection(MonitorEventCollection src)
		{
			// Narrowing from MonitorEventCollection creates the typed target and calls
			// ConvertFrom, just as widening does.
			CppEventCollection type = new CppEventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//from Base VitalEventCollection
		public static explicit operator VitalEventCollection(CppEventCollection src)
		{		
			VitalEventCollection type = new VitalEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator CppEventCollection(VitalEventCollection src)
		{		
			CppEventCollection type = new CppEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion

	#region VitalAlarmEventCollection

	/// <summary>
	/// Collection bound to IVitalAlarmEvent. Besides the usual filters it has three pairs of casts:
	/// with MonitorEventCollection, AlarmEventCollection and VitalEventCollection.
	/// </summary>
	public sealed class VitalAlarmEventCollection : Collection_CommonEvent<IVitalAlarmEvent>
	{
		#region Constructors

		public VitalAlarmEventCollection()
		{
		}

		public VitalAlarmEventCollection(VitalAlarmEventCollection another)
		{
			this.Add(another);
		}

		#endregion

		/// <summary>
		/// Same predicate pattern: base.Select fills the VitalAlarmEventCollection created here.
		/// </summary>
		public VitalAlarmEventCollection Select(Predicate<IVitalAlarmEvent> predicate)
		{
			VitalAlarmEventCollection selection = new VitalAlarmEventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		public VitalAlarmEventCollection Select(params MonitorEventType[] evs)
		{
			VitalAlarmEventCollection selection = new VitalAlarmEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			// The loop bound is re-read each pass; only selection grows while it runs.
			for (int i=0; i<this.Count; i++)
			{
				IVitalAlarmEvent ev = this[i];

				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		/// <summary>
		/// Exclude makes its own pass with its own selector.
		/// </summary>
		public VitalAlarmEventCollection Exclude(params MonitorEventType[] evs)
		{
			VitalAlarmEventCollection exclusion = new VitalAlarmEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IVitalAlarmEvent ev = this[i];

				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions
		
		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(VitalAlarmEventCollection src)
		{		
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator VitalAlarmEventCollection(MonitorEventCollection src)
		{
			VitalAlarmEventCollection type = new VitalAlarmEventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//From Base AlarmEventCollection
		public static explicit operator AlarmEventCollection(VitalAlarmEventCollection src)
		{		
			// Toward AlarmEventCollection: new target, then ConvertFrom(src).
			AlarmEventCollection type = new AlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator VitalAlarmEventCollection(AlarmEventCollection src)
		{		
			// From AlarmEventCollection: what arrives is decided by the typed target's
			// ConvertFrom.
			VitalAlarmEventCollection type = new VitalAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}


		//From Base VitalEventCollection
		public static explicit operator VitalEventCollection(VitalAlarmEventCollection src)
		{		
			// The third cast pair links vital alarms with VitalEventCollection in both directions.
			VitalEventCollection type = new VitalEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator VitalAlarmEventCollection(VitalEventCollection src)
		{		
			VitalAlarmEventCollection type = new VitalAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}


		#endregion
	}

	#endregion

	#region EtCO2AlarmEventCollection

	/// <summary>
	/// Collection bound to IEtCO2AlarmEvent. It has four pairs of casts: with
	/// MonitorEventCollection, AlarmEventCollection, VitalAlarmEventCollection and
	/// EtCO2EventCollection.
	/// </summary>
	public sealed class EtCO2AlarmEventCollection : Collection_CommonEvent<IEtCO2AlarmEvent>
	{
		#region Constructors

		public EtCO2AlarmEventCollection()
		{
		}

		/// <summary>
		/// Copy constructor: starts empty, then the base Add overload takes the whole other
		/// collection.
		/// </summary>
		public EtCO2AlarmEventCollection(EtCO2AlarmEventCollection another)
		{
			this.Add(another);
		}

		#endregion

		public EtCO2AlarmEventCollection Select(Predicate<IEtCO2AlarmEvent> predicate)
		{
			EtCO2AlarmEventCollection selection = new EtCO2AlarmEventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		/// <summary>
		/// Keeps selector-accepted events in source order in a new EtCO2AlarmEventCollection.
		/// </summary>
		public EtCO2AlarmEventCollection Select(params MonitorEventType[] evs)
		{
			EtCO2AlarmEventCollection selection = new EtCO2AlarmEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IEtCO2AlarmEvent ev = this[i];

				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		/// <summary>
		/// The exclusion result is a new collection; this one stays as it was.
		/// </summary>
		public EtCO2AlarmEventCollection Exclude(params MonitorEventType[] evs)
		{
			EtCO2AlarmEventCollection exclusion = new EtCO2AlarmEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IEtCO2AlarmEvent ev = this[i];

				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions

		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(EtCO2AlarmEventCollection src)
		{		
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator EtCO2AlarmEventCollection(MonitorEventCollection src)
		{
			EtCO2AlarmEventCollection type = new EtCO2AlarmEventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//From Base AlarmEventCollection
		public static explicit operator AlarmEventCollection(EtCO2AlarmEventCollection src)
		{		
			// Converts to AlarmEventCollection by creating the target and calling its ConvertFrom.
			AlarmEventCollection type = new AlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator EtCO2AlarmEventCollection(AlarmEventCollection src)
		{		
			EtCO2AlarmEventCollection type = new EtCO2AlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		//From Base VitalAlarmEventCollection
		public static explicit operator VitalAlarmEventCollection(EtCO2AlarmEventCollection src)
		{		
			// Toward VitalAlarmEventCollection: the result is a separate object filled by
			// ConvertFrom.
			VitalAlarmEventCollection type = new VitalAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator EtCO2AlarmEventCollection(VitalAlarmEventCollection src)
		{		
			EtCO2AlarmEventCollection type = new EtCO2AlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		//from base EtCO2EventCollection
		public static explicit operator EtCO2EventCollection(EtCO2AlarmEventCollection src)
		{		
			// The cast between the alarm and plain EtCO2 collections is declared here. C# requires
			// a user-defined conversion to be declared in its source or target type, so
			// EtCO2EventCollection has none for it.
			EtCO2EventCollection type = new EtCO2EventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator EtCO2AlarmEventCollection (EtCO2EventCollection src)
		{		
			// From plain EtCO2 events to the alarm collection: ConvertFrom on the new alarm
			// collection decides what is carried over.
			EtCO2AlarmEventCollection type = new EtCO2AlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion

	#region HeartRateAlarmEventCollection

	/// <summary>
	/// Collection bound to IHeartRateAlarmEvent. It has the same four cast pairs as the EtCO2 alarm
	/// collection, with the last pair going to and from HeartRateEventCollection.
	/// </summary>
	public sealed class HeartRateAlarmEventCollection : Collection_CommonEvent<IHeartRateAlarmEvent>
	{
		#region Constructors

		public HeartRateAlarmEventCollection()
		{
		}

		public HeartRateAlarmEventCollection(HeartRateAlarmEventCollection another)
		{
			this.Add(another);
		}

		#endregion

		/// <summary>
		/// base.Select fills the new HeartRateAlarmEventCollection with the items the predicate
		/// accepts.
		/// </summary>
		public HeartRateAlarmEventCollection Select(Predicate<IHeartRateAlarmEvent> predicate)
		{
			HeartRateAlarmEventCollection selection = new HeartRateAlarmEventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		public HeartRateAlarmEventCollection Select(params MonitorEventType[] evs)
		{
			HeartRateAlarmEventCollection selection = new HeartRateAlarmEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IHeartRateAlarmEvent ev = this[i];

				// Only items the selector accepts are passed to Add.
				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		/// <summary>
		/// An empty evs array is passed to the selector as is; what it then excludes depends on
		/// MonitorEventSelector.
		/// </summary>
		public HeartRateAlarmEventCollection Exclude(params MonitorEventType[] evs)
		{
			HeartRateAlarmEventCollection exclusion = new HeartRateAlarmEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IHeartRateAlarmEvent ev = this[i];

				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions

		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(HeartRateAlarmEventCollection src)
		{		
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator HeartRateAlarmEventCollection(MonitorEventCollection src)
		{
			HeartRateAlarmEventCollection type = new HeartRateAlarmEventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//From Base AlarmEventCollection
		public static explicit operator AlarmEventCollection(HeartRateAlarmEventCollection src)
		{		
			AlarmEventCollection type = new AlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator HeartRateAlarmEventCollection(AlarmEventCollection src)
		{		
			HeartRateAlarmEventCollection type = new HeartRateAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		//From Base VitalAlarmEventCollection
		public static explicit operator VitalAlarmEventCollection(HeartRateAlarmEventCollection src)
		{		
			// Widening to VitalAlarmEventCollection by creating the target and calling
			// ConvertFrom.
			VitalAlarmEventCollection type = new VitalAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator HeartRateAlarmEventCollection(VitalAlarmEventCollection src)
		{		
			HeartRateAlarmEventCollection type = new HeartRateAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		//from base HeartRateEventCollection
		public static explicit operator HeartRateEventCollection(HeartRateAlarmEventCollection src)
		{		
			// Converts toward the plain heart-rate collection. Like every cast here, it gives a
			// new object.
			HeartRateEventCollection type = new HeartRateEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator HeartRateAlarmEventCollection (HeartRateEventCollection src)
		{		
			HeartRateAlarmEventCollection type = new HeartRateAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion
	
	#region PulseRateAlarmEventCollection

	/// <summary>
	/// Collection bound to IPulseRateAlarmEvent, with the same filters and four cast pairs as the
	/// other per-vital alarm collections.
	/// </summary>
	public sealed class PulseRateAlarmEventCollection : Collection_CommonEvent<IPulseRateAlarmEvent>
	{
		#region Constructors

		public PulseRateAlarmEventCollection()
		{
		}

		public PulseRateAlarmEventCollection(PulseRateAlarmEventCollection another)
		{
			this.Add(another);
		}

		#endregion

		/// <summary>
		/// The returned collection is the fresh one, filled by base.Select.
		/// </summary>
		public PulseRateAlarmEventCollection Select(Predicate<IPulseRateAlarmEvent> predicate)
		{
			PulseRateAlarmEventCollection selection = new PulseRateAlarmEventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		/// <summary>
		/// A new selector per call; results are in source order.
		/// </summary>
		public PulseRateAlarmEventCollection Select(params MonitorEventType[] evs)
		{
			PulseRateAlarmEventCollection selection = new PulseRateAlarmEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IPulseRateAlarmEvent ev = this[i];

				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		public PulseRateAlarmEventCollection Exclude(params MonitorEventType[] evs)
		{
			PulseRateAlarmEventCollection exclusion = new PulseRateAlarmEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IPulseRateAlarmEvent ev = this[i];

				// Adds an event only when sel.Exclude reports true for it.
				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions

		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(PulseRateAlarmEventCollection src)
		{		
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator PulseRateAlarmEventCollection(MonitorEventCollection src)
		{
			PulseRateAlarmEventCollection type = new PulseRateAlarmEventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//From Base AlarmEventCollection
		public static explicit operator AlarmEventCollection(PulseRateAlarmEventCollection src)
		{		
			// AlarmEventCollection target, filled by ConvertFrom(src).
			AlarmEventCollection type = new AlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator PulseRateAlarmEventCollection(AlarmEventCollection src)
		{		
			PulseRateAlarmEventCollection type = new PulseRateAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		//From Base VitalAlarmEventCollection
		public static explicit operator VitalAlarmEventCollection(PulseRateAlarmEventCollection src)
		{		
			VitalAlarmEventCollection type = new VitalAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator PulseRateAlarmEventCollection(VitalAlarmEventCollection src)
		{		
			PulseRateAlarmEventCollection type = new PulseRateAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		//from base PulseRateEventCollection
		public static explicit operator PulseRateEventCollection(PulseRateAlarmEventCollection src)
		{		
			// Alarm-to-plain pulse-rate cast; the plain collection's ConvertFrom decides what it
			// keeps.
			PulseRateEventCollection type = new PulseRateEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator PulseRateAlarmEventCollection (PulseRateEventCollection src)
		{		
			PulseRateAlarmEventCollection type = new PulseRateAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion
	
	#region RespiratoryRateAlarmEventCollection

	/// <summary>
	/// Collection bound to IRespiratoryRateAlarmEvent. It closes the set of per-vital alarm
	/// collections and has the same members as they do.
	/// </summary>
	public sealed class RespiratoryRateAlarmEventCollection : Collection_CommonEvent<IRespiratoryRateAlarmEvent>
	{
		#region Constructors

		public RespiratoryRateAlarmEventCollection()
		{
		}

		/// <summary>
		/// Contents come from passing another to the base collection Add overload.
		/// </summary>
		public RespiratoryRateAlarmEventCollection(RespiratoryRateAlarmEventCollection another)
		{
			this.Add(another);
		}

		#endregion

		public RespiratoryRateAlarmEventCollection Select(Predicate<IRespiratoryRateAlarmEvent> predicate)
		{
			RespiratoryRateAlarmEventCollection selection = new RespiratoryRateAlarmEventCollection();

			base.Select(predicate, selection);

			return selection;
		}

		/// <summary>
		/// Walks indices 0 to Count-1 and collects what the selector accepts into a new collection.
		/// </summary>
		public RespiratoryRateAlarmEventCollection Select(params MonitorEventType[] evs)
		{
			RespiratoryRateAlarmEventCollection selection = new RespiratoryRateAlarmEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IRespiratoryRateAlarmEvent ev = this[i];

				if(sel.Select(ev))
				{
					selection.Add(ev);
				}						
			}

			return selection;
		}

		/// <summary>
		/// Same loop as Select, with sel.Exclude as the test.
		/// </summary>
		public RespiratoryRateAlarmEventCollection Exclude(params MonitorEventType[] evs)
		{
			RespiratoryRateAlarmEventCollection exclusion = new RespiratoryRateAlarmEventCollection();
			MonitorEventSelector sel = new MonitorEventSelector(evs);

			for (int i=0; i<this.Count; i++)
			{
				IRespiratoryRateAlarmEvent ev = this[i];

				if(sel.Exclude(ev))
				{
					exclusion.Add(ev);
				}						
			}

			return exclusion;
		}		

		#region Explicit Conversions
		
		//From Base MonitorEventCollection
		public static explicit operator MonitorEventCollection(RespiratoryRateAlarmEventCollection src)
		{		
			// Widening to MonitorEventCollection through a new object and ConvertFrom.
			MonitorEventCollection type = new MonitorEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator RespiratoryRateAlarmEventCollection(MonitorEventCollection src)
		{
			RespiratoryRateAlarmEventCollection type = new RespiratoryRateAlarmEventCollection();
			type.ConvertFrom(src);	
			return type;
		}	

		//From Base AlarmEventCollection
		public static explicit operator AlarmEventCollection(RespiratoryRateAlarmEventCollection src)
		{		
			AlarmEventCollection type = new AlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator RespiratoryRateAlarmEventCollection(AlarmEventCollection src)
		{		
			RespiratoryRateAlarmEventCollection type = new RespiratoryRateAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		//From Base VitalAlarmEventCollection
		public static explicit operator VitalAlarmEventCollection(RespiratoryRateAlarmEventCollection src)
		{		
			VitalAlarmEventCollection type = new VitalAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static explicit operator RespiratoryRateAlarmEventCollection(VitalAlarmEventCollection src)
		{		
			RespiratoryRateAlarmEventCollection type = new RespiratoryRateAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		//from base RespiratoryRateEventCollection
		public static  explicit operator RespiratoryRateEventCollection(RespiratoryRateAlarmEventCollection src)
		{		
			// Plain RespiratoryRateEventCollection built from the alarm collection by its own
			// ConvertFrom.
			RespiratoryRateEventCollection type = new RespiratoryRateEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		public static  explicit operator RespiratoryRateAlarmEventCollection(RespiratoryRateEventCollection src)
		{		
			// The reverse cast into the alarm collection uses the same create-then-ConvertFrom
			// steps as every other conversion in this file.
			RespiratoryRateAlarmEventCollection type = new RespiratoryRateAlarmEventCollection();
			type.ConvertFrom(src);
			return type;
		}

		#endregion
	}

	#endregion
}
