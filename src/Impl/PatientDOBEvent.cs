/*
 * Date-of-birth event that writes the date as yyyy-MM-dd under "dateTime" and can anonymize it to
 * January 1 of a clamped year.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PatientDOBEvent : MonitorEvent, IPatientDOBEvent
	{
		private DateTime mDOB;
		
		public PatientDOBEvent(DateTime dob) : base(MonitorEventType.ptDateOfBirth) {
			mDOB = dob;
		}
		
		public DateTime DOB
		{ get { return mDOB; } }

		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			string d = XmlConvert.ToString(mDOB, "yyyy-MM-dd");
			evt.Add("dateTime", d);
		}
		
		/// <summary>
		/// The year is raised to at least the year 90 years before Epoch, and month and day are
		/// dropped; a birth 95 years before Epoch becomes January 1 of the year 90 years before.
		/// </summary>
		public IMonitorEvent Anonymized()
		{
			DateTime rTime = Epoch.AddYears(-90);
			int year = Math.Max(mDOB.Year, rTime.Year);
			DateTime dob = new DateTime(year, 1, 1);
			PatientDOBEvent p = new PatientDOBEvent(dob);
			p.SetEventData(Epoch, Milliseconds);
			return p;
		}
	}
}
