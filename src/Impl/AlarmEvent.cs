/*
 * Alarm event that collects vital measurements and blood-pressure triples and writes them after
 * the base event data when serialized. Each Add overload ignores a null argument. The Measurements
 * and BP3s getters build new collection objects from the internal lists on every read.
 */
using System.Xml.Serialization;

using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class AlarmEvent : MonitorEvent, IAlarmEvent
	{
		public AlarmEvent () : base ()
		{ }

		public AlarmEvent ( MonitorEventType ev_type ) : base ( ev_type ) { }

		/// <summary>
		/// A linear scan; it returns false when no measurements have been added.
		/// </summary>
		protected bool HasMeasurement ( MeasurementType t )
		{
			foreach ( IMeasurement m in mMeasurements )
			{
				if ( m.TypeOfMeasurement == t )
				{
					return true;
				}
			}

			return false;
		}


		public override void Serialize(ErXml.IEvt evt)
		{
			base.Serialize (evt);

			SerializeVitalReadings (evt);
		}

		internal void Add ( MeasurementCollection ms )
		{
			if ( ms != null )
			{
				mMeasurements.Add ( ms );
			}
		}

		internal void Add ( IMeasurement m )
		{
			if ( m != null )
			{
				mMeasurements.Add ( m );
			}
		}

		internal void Add ( BP3Collection bp3s )
		{
			if ( bp3s != null )
			{
				mBP3s.Add ( bp3s );
			}
		}

		internal void Add ( IBP3 bp3 )
		{
			if ( bp3 != null )
			{
				mBP3s.Add ( bp3 );
			}
		}

		
		/// <summary>
		/// Measurements are written before BP triples, so the output keeps that order.
		/// </summary>
		protected void SerializeVitalReadings ( IEvt evt )
		{
			for ( int ii = 0; ii < mMeasurements.Count; ii++ )
			{
				evt.Add ( mMeasurements [ ii ] );
			}

			for ( int ii = 0; ii < mBP3s.Count; ii++ )
			{
				evt.Add ( mBP3s [ ii ] );
			}
		}

		public MeasurementCollection Measurements
		{
			get
			{
				return new MeasurementCollection ( mMeasurements );
			}
		}

		public BP3Collection BP3s
		{
			get
			{
				return new BP3Collection ( mBP3s );
			}
		}

		#region fields
		protected MeasurementCollection mMeasurements = new MeasurementCollection ();

		protected BP3Collection mBP3s = new BP3Collection ();

		#endregion fields
	}
}
