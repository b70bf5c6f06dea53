/*
 * Alarm for one vital value crossing a limit, holding the value, the limit and whether it was
 * exceeded from above. Related measurements and BP3 readings are attached through the AlarmEvent
 * Add overloads. Factory builds any subclass through its parameterless constructor and then sets
 * the fields directly. Serialize writes the base fields, then the limit. It writes the value only
 * if no attached measurement already has the same type.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class VitalAlarmEvent : AlarmEvent, IVitalAlarmEvent
    {
        protected IMeasurement mLimit;
        protected Vital mValue;
        protected bool mExceededAbove;

        public VitalAlarmEvent(Vital val, IMeasurement limit, bool exceeded_above)
        {
            mValue = val;
            mLimit = limit;
            mExceededAbove = exceeded_above;
        }

        /// <summary>
        /// This overload skips null collections. Factory and the cpp factory pass theirs to Add
        /// unchecked.
        /// </summary>
        internal VitalAlarmEvent(Vital val, IMeasurement limit, bool exceeded_above, VitalCollection vs, BP3Collection bp3s)
            : this(val, limit, exceeded_above)
        {
            if (vs != null)
                this.Add(vs);
            if (bp3s != null)
                this.Add(bp3s);
        }

        internal void Add(VitalCollection vs)
        {
            // The cast selects the MeasurementCollection overload. Without it this call would
            // resolve back to this same method.
            this.Add((MeasurementCollection)vs);
        }

        #region IVitalEvent and ICppAlarmEvent Members

        public int Value
        {
            get { return mValue.Value; }
        }

        public decimal DecimalValue
        {
            get { return mValue.DecimalValue; }
        }

        public MeasurementUnit Unit
        {
            get { return mValue.Unit; }
        }

        public MeasurementType TypeOfMeasurement
        {
            get { return mValue.TypeOfMeasurement; }
        }

        public string ToShortString()
        {
            return mValue.ToShortString();
        }

        #endregion

        #region IVitalAlarmEvent Members

        public IMeasurement Limit
        {
            get { return mLimit; }
        }

        public bool ExceededAbove
        {
            get { return mExceededAbove; }
        }

        #endregion

        /// <summary>
        /// T's own constructor runs first, and the three fields are then overwritten. So T needs
        /// only a parameterless constructor, not one matching these arguments.
        /// </summary>
        public static T Factory<T>(Vital v, IMeasurement limit, bool exceeded_above, MeasurementCollection ms, BP3Collection bp3s) where T : VitalAlarmEvent, new()
        {
            T vae = new T();
            vae.mLimit = limit;
            vae.mValue = v;
            vae.mExceededAbove = exceeded_above;
            vae.Add(ms);
            vae.Add(bp3s);
            return vae;
        }

        public override void Serialize(ErXml.IEvt evt)
        {
            base.Serialize(evt);
            if (mLimit != null)
                evt.Add(mLimit);
            // Prevents a duplicate entry. For example, if a cpp reading is already among the
            // attached measurements, the cpp value is not written again.
            if (mValue != null && !this.HasMeasurement(mValue.TypeOfMeasurement))
                evt.Add((IMeasurement)mValue);
        }
    }
}
