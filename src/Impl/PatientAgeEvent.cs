/*
 * Patient-age monitor event that accepts only age-typed measurements, serializes the age after the
 * base fields, and can produce an anonymized copy that caps ages in years at 90.
 */
using System;
using System.Security.Cryptography;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PatientAgeEvent : MonitorEvent, IPatientAgeEvent
	{
		private Measurement mAge;
		private static readonly Measurement Age90 = new Measurement((decimal)90, MeasurementUnit.years, MeasurementType.age); 
		
		/// <summary>
		/// Null or non-age measurements are logged and thrown, so mAge is always a non-null age
		/// measurement.
		/// </summary>
		public PatientAgeEvent(Measurement age) : base(MonitorEventType.ptAge) {
			
			if (age == null)
			{
				ArgumentException ex = new ArgumentNullException("age");
				TraceLog.LogException(ex);
				throw ex;
			}
			if (MeasurementType.age != age.TypeOfMeasurement)
			{
				ArgumentException ex = new ArgumentException("age measuremnt must be off MeasurementType.age", "age");
				TraceLog.LogException(ex);
				throw ex;
			}
			mAge = age;
		}
		
		public IMeasurement Age
		{ get { return mAge; } }
		
		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			evt.Add(mAge);
		}

		/// <summary>
		/// An age of 93 years becomes the shared 90-year measurement, while 45 years or any
		/// non-year unit passes through; the copy keeps the original Epoch and Milliseconds.
		/// </summary>
		public IMonitorEvent Anonymized()
		{
			Measurement age = mAge;
			// 90+ only
			if (age.Unit == MeasurementUnit.years && age.Value >= 90)
				age = Age90;
			
			PatientAgeEvent p = new PatientAgeEvent(age);
			p.SetEventData(Epoch, Milliseconds);
			return p;
		}
	}
}
