using System;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    /// <summary>
    /// custom derived cpr ventilation event for MRx and MRx Premium, implements the MRxStyleDelayTime
    /// </summary>
    internal class MRxCprVentilationEvent : CprEvent, ICprVentilationEvent
    {
        /// <summary>
        /// constructor
        /// </summary>
        public MRxCprVentilationEvent(eventListEvt evt)
            : base (MonitorEventType.cprVentEvent, evt)
        {
            mDelayTime = evt.GetIntegerParam(DelayTimeParamName);
            // Removed from the pass-through parameters so the delay is not written out again as a
            // raw parameter.
            mPassThruParams.Remove(DelayTimeParamName);

            mDt = evt.GetMRxMeasurementParam(MeasurementType.ventInflationTime);
            // Each measurement is taken out of the pass-through list only when present, so
            // Serialize adds it exactly once.
            if (mDt != null) { mPassThruParams.Remove(MeasurementType.ventInflationTime); }

            mDz = evt.GetMRxMeasurementParam(MeasurementType.ventVolumeZ);
            if (mDz != null)  { mPassThruParams.Remove(MeasurementType.ventVolumeZ); }
        }

        /// <summary>
        /// this is called by MRxCprVentilationEvent since it does not use ErXmlDeviceCprVentilationEvent
        /// to create new object, thus it needs a trigger to update its internal epoch, whereas
        /// ErXmlDeviceCprVentilationEvent.IntelligentClone() take care of the trigger automatically
        /// </summary>
        public void AdjustWithDelayTime()
        {
            // Has no effect without a delay parameter. Calling it twice subtracts the delay twice.
            if (mDelayTime.HasValue)
            {
                // The delay moves the event earlier, for example 5000 ms with a 300 ms delay gives
                // 4700 ms.
                int ms = Milliseconds - mDelayTime.Value;
                SetEventData(Epoch, ms);
            }
        }

        public IMeasurement Dt { get { return mDt; } }
        public IMeasurement Dz { get { return mDz; } }

        /// <summary>
        /// serialize Dt, and Dz
        /// </summary>
        /// <param name="evt">the IEvt object</param>
        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            if (mDt != null) { evt.Add(mDt); }
            if (mDz != null) { evt.Add(mDz); }
        }

        /// <summary>
        /// use ErXML alternative delay time in MRx era
        /// </summary>
        private const string DelayTimeParamName = "ventDelayTime";

        /// <summary>
        /// backing store for the delay time
        /// </summary>
        private Nullable<int> mDelayTime = null;

        /// <summary>
        /// backing store for the inhalation time
        /// </summary>
        private Measurement mDt = null;

        /// <summary>
        /// backing store for the thoracic impedance
        /// </summary>
        private Measurement mDz = null;
    }
}
