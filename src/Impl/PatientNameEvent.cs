/*
 * Patient-name event that carries a name and its kind; anonymizing masks the name with asterisks
 * but keeps the kind and the original Epoch and Milliseconds.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using System.Security.Cryptography;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PatientNameEvent : MonitorEvent, IPatientNameEvent
	{
		private string mName;
		private TypeOfPatientName mTypeOfName = TypeOfPatientName.Unspecified;
		
		public PatientNameEvent(string name, TypeOfPatientName t) : base(MonitorEventType.ptName) {
			mName = name; mTypeOfName = t;
		}
		/// <summary>
		/// A null name reads as empty, so serialization never passes null.
		/// </summary>
		public string Name
		{ get { return (mName == null) ? "" : mName; } }
		
		public TypeOfPatientName NameType
		{ get { return mTypeOfName; } }
		
		/// <summary>
		/// Only first and last names add a name field; any other kind, including Unspecified,
		/// serializes the base fields alone.
		/// </summary>
		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			
			switch (mTypeOfName)
			{
			case TypeOfPatientName.FirstName:
				evt.Add("ptNameFirst", Name); break;
			case TypeOfPatientName.LastName:
				evt.Add("ptNameLast", Name); break;
			}
		}
		
		public IMonitorEvent Anonymized()
		{
			PatientNameEvent p = new PatientNameEvent("********", mTypeOfName);
			p.SetEventData(Epoch, Milliseconds);
			return p;
		}

	}
}
