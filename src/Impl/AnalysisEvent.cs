/*
 * Provides a monitor event that carries measurements and BP3 readings. Each Add overload ignores
 * null, so callers can pass optional values directly. The Measurements and BP3s properties return
 * new collection objects built from the held ones. Serialize writes the base event content, then
 * every measurement, then every BP3 reading.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    internal class AnalysisEvent : MonitorEvent, IAnalysisEvent
    {
        private MeasurementCollection mMeasurements = new MeasurementCollection();
        private BP3Collection mBP3s = new BP3Collection();

        public AnalysisEvent(MonitorEventType t)
            : base(t)
        {
        }

        protected AnalysisEvent()
        {
        }

        internal void Add(MeasurementCollection ms)
        {
            if (ms != null)
                mMeasurements.Add(ms);
        }
        
        internal void Add(IMeasurement m)
        {
            if (m != null)
                mMeasurements.Add(m);
        }

        internal void Add(BP3Collection bp3s)
        {
            if (bp3s != null)
                mBP3s.Add(bp3s);
        }

        internal void Add(IBP3 bp3)
        {
            if (bp3 != null)
                mBP3s.Add(bp3);
        }

        /// <summary>
        /// Writes measurements before BP3 readings, each in insertion order. Serialize relies on
        /// this order after the base content.
        /// </summary>
        protected void SerializeVitalReadings(IEvt evt)
        {
            for (int i = 0; i < mMeasurements.Count; i++)
                evt.Add(mMeasurements[i]);
            for (int i = 0; i < mBP3s.Count; i ++)
                evt.Add(mBP3s[i]);
        }

        #region IVitalReadings Members

        public MeasurementCollection Measurements
        {
            get { return new MeasurementCollection(mMeasurements);; }
        }

        public BP3Collection BP3s
        {
            get { return new BP3Collection(mBP3s); }
        }

        #endregion

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            SerializeVitalReadings(evt);
        }
    }
}
