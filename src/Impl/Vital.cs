/*
 * Holds one measurement and exposes its value, unit, type and short text by delegation. The
 * numeric constructors build a fresh Measurement. The Measurement and Vital constructors reuse the
 * given object. A null argument to those two is logged to the trace log and then thrown as a
 * NullReferenceException.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class Vital : IVital
    {
        protected IMeasurement mMeasurement;

        protected Vital(int v, MeasurementUnit u, MeasurementType t) { mMeasurement = new Measurement(v, u, t); }
        protected Vital(decimal v, MeasurementUnit u, MeasurementType t) { mMeasurement = new Measurement(v, u, t); }
        protected Vital(Measurement m)
        {
            // Logging before the throw leaves a record in the trace log even if a caller swallows
            // the exception.
            if (m != null) mMeasurement = m;
            else
            {
                Exception ex = new NullReferenceException("Measurement m");
                TraceLog.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Copies the interface's value, unit and type into a new Measurement instead of keeping
        /// the reference. A null m fails on the first dereference, before any logging.
        /// </summary>
        internal Vital(IMeasurement m) : this(m.DecimalValue, m.Unit, m.TypeOfMeasurement) { }

        protected Vital(Vital another)
        {
            // Shares the other vital's measurement object rather than copying it.
            if (another != null) mMeasurement = another.mMeasurement;
            else
            {
                Exception ex = new NullReferenceException("Vital another");
                TraceLog.LogException(ex);
                throw ex;
            }
        }


        #region IVital Members

        public virtual int Value
        {
            get { return mMeasurement.Value; }
        }

        public virtual decimal DecimalValue
        {
            get { return mMeasurement.DecimalValue; }
        }

        public virtual MeasurementUnit Unit
        {
            get { return mMeasurement.Unit; }
        }

        public virtual MeasurementType TypeOfMeasurement
        {
            get { return mMeasurement.TypeOfMeasurement; }
        }

        #endregion

        #region IVital Members


        public string ToShortString()
        {
            return mMeasurement.ToShortString();
        }

        #endregion
    }
}
