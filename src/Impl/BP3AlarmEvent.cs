/*
 * Alarm event for a three-value blood-pressure reading. The alarmed value is wrapped as a
 * BP1Measurement and passed with the limit to the vital-alarm base. Systolic, diastolic, mean and
 * source are read live from the held IBP3. Each subclass supplies AlarmedBPType, which Serialize
 * writes as "alarmSource" after the base fields, followed by the source as "measLabel".
 */
using System;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    abstract class BP3AlarmEvent : VitalAlarmEvent, IBP3AlarmEvent
    {
        IBP3 mBP3;

        protected BP3AlarmEvent(IMeasurement val, IMeasurement limit, bool exceeded_above, IBP3 bp3)
            : base(new BP1Measurement(val), limit, exceeded_above)
        {
            // Fails at construction so the pass-through getters below never dereference a null
            // reading.
            if (bp3 == null) throw new System.ArgumentNullException("bp3");
            mBP3 = bp3;
        }

        #region IBPSystAlarmEvent Members

        public IMeasurement Systolic
        {
            get { return mBP3.Systolic; }
        }

        #endregion

        #region IBPDiastAlarmEvent Members

        public IMeasurement Diastolic
        {
            get { return mBP3.Diastolic; }
        }

        #endregion

        #region IBPMeanAlarmEvent Members

        public IMeasurement Mean
        {
            get { return mBP3.Mean; }
        }

        #endregion

        #region IBP3Event Members

        public BPSource Source
        {
            get { return mBP3.Source; }
        }

        #endregion

        #region IBP3AlarmEvent Members

        public abstract BPType AlarmedBPType { get; }

        #endregion

        public override void Serialize(ErXml.IEvt evt)
        {
            base.Serialize(evt);
            evt.Add("alarmSource", BPUtility.ToString(AlarmedBPType));
            evt.Add("measLabel", BPUtility.ToString(Source));
        }

        public override string FormatCaption()
        {
            // The source is the only argument, so the caption format can use only {0}.
            return string.Format(CaptionFormatString, Source);
        }
    }
}
