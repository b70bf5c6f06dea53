/*
 * Boolean patient event of type ptSex where true means male; serialization appends "ptMale" or
 * "ptFemale" after the base fields.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PatientSexEvent : PatientBoolInfoEvent, IPatientSexEvent
	{
		public PatientSexEvent(bool is_male): base(MonitorEventType.ptSex, is_male) {}

		public bool IsMale
		{ get { return IsTrue; } }
		
		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			evt.Add(IsMale ? "ptMale" : "ptFemale");
		}

	}
}
