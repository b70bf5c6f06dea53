/*
 * Patient-ID event that serializes the ID under "ptId", reporting null as empty; its anonymized
 * copy replaces the ID with a fixed asterisk mask.
 */
using System.Security.Cryptography;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PatientIdEvent : MonitorEvent, IPatientIdEvent
	{
		private string mPatientId;
		
		public PatientIdEvent(string id) : base(MonitorEventType.ptId) {
			mPatientId = id;
		}
		
		public string PatientId
		{ get { return (mPatientId == null) ? "" : mPatientId; } }

		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			evt.Add("ptId", PatientId);
		}

		/// <summary>
		/// Only the ID is masked; the copy keeps the original Epoch and Milliseconds.
		/// </summary>
		public IMonitorEvent Anonymized()
		{
			PatientIdEvent p = new PatientIdEvent("********");
			p.SetEventData(Epoch, Milliseconds);
			return p;
		}
	}

}
