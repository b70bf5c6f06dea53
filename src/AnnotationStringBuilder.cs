/*
 * Builds one line of event text: "Evt " plus the event type, then parameters joined by ", " after
 * a leading ": ". The IEvt Add methods forward to the Append overloads, except the blood-pressure
 * overload, which writes into the same StringBuilder itself. mNParam counts the parameters written
 * so far, and ToString returns the text built up to that point.
 */
using System;
using System.Text;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
    /// Event string builder
	/// </summary>
	internal class AnnotationStringBuilder : IEvt
    {
		public AnnotationStringBuilder(MonitorEventType ev_type)
		{
			mSB.Append("Evt ").Append(ev_type);
		}
		
		/// <summary>
		/// Append an event parameter which only has a name
		/// </summary>
		public AnnotationStringBuilder Append(string param_name)
        {
			// The first parameter gets ": " and later ones ", ", so parameters named a and b give
			// "Evt X: a, b".
			if(mNParam == 0)
				mSB.Append(": ").Append(param_name);
			else
				mSB.Append(", ").Append(param_name);
			
			mNParam++;
			
			return this;
		}
		
		/// <summary>
		/// Append a valued event parameter
		/// </summary>
		public AnnotationStringBuilder Append<T>(string param_name, T val)
        {
			if(mNParam == 0)
				mSB.Append(": ");
			else
				mSB.Append(", ");
			
			mSB.Append(param_name).Append("=").Append(val);
			
			mNParam++;
			
			return this;
		}
		
		/// <summary>
		/// Append an measurement parameter wiht unit
		/// </summary>
		public AnnotationStringBuilder Append<T>(string param_name, T val, MeasurementUnit unit)
        {
			if(mNParam == 0)
				mSB.Append(": ");
			else
				mSB.Append(", ");
			
			// The unit's text follows the value with no space, unlike the blood-pressure form
			// below, which puts a space before the unit.
			mSB.Append(param_name).Append("=").Append(val).Append(unit);
			
			mNParam++;
			
			return this;
		}
		
		/// <summary>
		/// getter
		/// </summary>
		public override string ToString()
		{
            return mSB.ToString();
        }

        private void AppendSeparator()
        {
            if (mNParam == 0)
                mSB.Append(": ");
            else
                mSB.Append(", ");
        }

		#region IEvt Members

		public void Add(string name)
        {
			Append(name);
		}

		public void Add(IMeasurement mea)
        {
			this.Append(mea.TypeOfMeasurement.ToString(), mea.DecimalValue, mea.Unit);
		}

		public void Add(IBP3 bp3)
		{
			// 65.0/42.0(52.9)
			MeasurementUnit unit = MeasurementUnit.none;
			// Must run before mNParam is incremented at the end, so the separator reflects how
			// many parameters came before.
			AppendSeparator();
			
			// A missing component leaves its slot empty, for example "src=120/(90)" when Diastolic
			// is null.
			mSB.Append(BPUtility.ToString(bp3.Source)).Append("=");
			if(bp3.Systolic != null)
			{
				mSB.Append(bp3.Systolic.DecimalValue);
				// When several components are present, the unit of the last non-null one (Mean,
				// then Diastolic, then Systolic) is the one printed.
				unit = bp3.Systolic.Unit;
			}
			
			mSB.Append("/");
			if(bp3.Diastolic != null)
			{
				mSB.Append(bp3.Diastolic.DecimalValue);
				unit = bp3.Diastolic.Unit;
			}

			mSB.Append("(");
			if(bp3.Mean != null)
			{
				mSB.Append(bp3.Mean.DecimalValue);
				unit = bp3.Mean.Unit;
			}
            mSB.Append(")");

			// If every component is null, unit stays none and no unit suffix is written.
			if(unit != MeasurementUnit.none)
				mSB.Append(" ").Append(unit);
            
            if (bp3 is INBP3)
            {
                INBP3 inbp3 = bp3 as INBP3;

                mSB.Append(" ").Append(inbp3.TimeTakenMS);
            }

			// This overload writes directly instead of going through Append, so it must bump the
			// count itself, or the next parameter would get ": " again.
			mNParam++;
        }

		
        public void Add(string name, DateTime val)
        {
			this.Append<DateTime>(name, val);
		}

		public void Add<T>(ErXmlParamType p_type, T val)
        {
			this.Append<T>(p_type.ToString(), val);
		}
		
		public void Add<T>(string name, T val)
        {
			this.Append<T>(name, val);
		}

		public void Add<T>(string name, T val, MeasurementUnit unit)
        {
			this.Append(name, val, unit);
		}

		public void Add(SerializationPassThruEventParams ps)
        {
		}

		#endregion
		
		private int mNParam;
		
		private StringBuilder mSB = new StringBuilder();
	}
}
