/*
 * Value, unit and measurement type fixed at construction. Value exposes an integer view of the
 * stored decimal. ToShortString joins the number with the unit's notation, which a shared resource
 * manager looks up.
 */
using System.Text;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class Measurement : IMeasurement
    {
        decimal             mValue;
        MeasurementUnit     mUnit;
        MeasurementType     mType;

        /// <summary>
        /// A single lookup object is shared by every instance for unit notation text.
        /// </summary>
        static MeasurementUnitNotationeRM sUnitRscMgr = new MeasurementUnitNotationeRM();

        public Measurement(int v, MeasurementUnit u, MeasurementType t) { mValue = v; mUnit = u; mType = t; }
        public Measurement(decimal v, MeasurementUnit u, MeasurementType t) { mValue = v; mUnit = u; mType = t; }
        /// <summary>
        /// Takes a snapshot of another measurement's decimal value, unit and type, not a reference
        /// to it.
        /// </summary>
        public Measurement(IMeasurement another) : this(another.DecimalValue, another.Unit, another.TypeOfMeasurement) { }

        #region IMeasurement Members

        public virtual int Value
        {
            // The cast truncates toward zero, so 98.7 gives 98 and -2.5 gives -2. DecimalValue
            // keeps the fraction.
            get { return (int)mValue; }
        }

        public virtual decimal DecimalValue
        {
            get { return mValue; }
        }

        public virtual MeasurementUnit Unit
        {
            get { return mUnit; }
        }

        public virtual MeasurementType TypeOfMeasurement
        {
            get { return mType; }
        }

        public string ToShortString()
        {
            // No separator is inserted, so the unit text follows the number directly, as in 120
            // followed by the looked-up notation.
            string str = string.Format("{0}{1}", this.mValue, sUnitRscMgr.GetString(this.mUnit));
            return str;
        }

        #endregion
    }
}
