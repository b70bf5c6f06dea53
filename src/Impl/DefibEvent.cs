using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// Represents DefibrillationEvents.
	/// </summary>
	internal class DefibEvent : MonitorEvent, IDefibEvent
	{
		#region public members
		/// <summary>
		/// DefibEvent holds measurements and BP3 values and writes them after the base event data
		/// when serialized.
		/// </summary>
		public DefibEvent()
		{

		}

		public DefibEvent(MonitorEventType t)
			: base(t)
		{

		}

		#region data accessors

		/// <summary>
		/// Adds measurement, but does not allow duplicates.
		/// </summary>
		/// <param name="ms"></param>
		internal void Add(MeasurementCollection ms)
		{
			if (ms != null)
			{
				mMeasurements.Add(ms);
			}
		}

		internal void Add(IMeasurement m)
		{
			if (m != null)
			{
				mMeasurements.Add(m);
			}
		}

		/// <summary>
		/// Adds BP3, but does not allow duplicates.
		/// </summary>
		/// <param name="bp3s"></param>
		internal void Add(BP3Collection bp3s)
		{
			if (bp3s != null)
			{
				mBP3s.Add(bp3s);
			}
		}

		internal void Add(IBP3 bp3)
		{
			if (bp3 != null)
			{
				mBP3s.Add(bp3);
			}
		}
		#endregion
		#endregion

		#region protected/private members

		/// <summary>
		/// Called by derived classes to serializes all data into a Evt.
		/// </summary>
		/// <param name="evt"></param>
		protected void SerializeVitalReadings(IEvt evt)
		{
			// vitals were stored in two seperated collections
			// so pick them out from the point of storage-efficiency
			// as they were added. When serializing, just put them back in.
			for (int i = 0; i < mMeasurements.Count; ++i)
			{
				evt.Add(mMeasurements[i]);
			}
			for (int i = 0; i < mBP3s.Count; ++i)
			{
				evt.Add(mBP3s[i]);
			}
		}
		#endregion

		MeasurementCollection mMeasurements = new MeasurementCollection();
		BP3Collection mBP3s = new BP3Collection();

		#region IDefibEvent Members
		public MeasurementCollection Measurements
		{
			get
			{
				// Returns a new collection each time, so callers cannot change the event's own
				// list through it.
				return new MeasurementCollection(mMeasurements);
			}
		}

		public BP3Collection BP3s
		{
			get
			{
				return new BP3Collection(mBP3s);
			}
		}
		#endregion

		#region IMonitorEvent Members
		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			// Base event data is written first and the vital readings after it.
			SerializeVitalReadings(evt);
		}
		#endregion
	}
}
