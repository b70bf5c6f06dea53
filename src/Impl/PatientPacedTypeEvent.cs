/*
 * Boolean patient event of type ptPacedType whose true value means paced, serialized after the
 * base fields as "ptPaced" or "ptNonPaced".
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PatientPacedTypeEvent : PatientBoolInfoEvent, IPatientPacedTypeEvent
	{
		public PatientPacedTypeEvent(bool is_paced): base(MonitorEventType.ptPacedType, is_paced) {}

		public bool IsPaced
		{ get { return IsTrue; } }
		
		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			evt.Add(IsPaced ? "ptPaced" : "ptNonPaced");
		}

	}
}
