/*
 * Boolean patient event whose true value means pediatric; serialization appends "ptPediatric" or
 * "ptAdult" after the base fields.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PatientAgeTypeEvent : PatientBoolInfoEvent, IPatientAgeTypeEvent
	{
		/// <summary>
		/// The one-argument form fixes the type to ptAgeType, while the two-argument form lets the
		/// caller choose it.
		/// </summary>
		public PatientAgeTypeEvent(bool is_pediatric): this(MonitorEventType.ptAgeType, is_pediatric) {}
		public PatientAgeTypeEvent(MonitorEventType ev_type, bool is_pediatric) : base(ev_type, is_pediatric) {}
	
		public bool IsPediatric
		{ get { return IsTrue; } }
		
		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			evt.Add(IsPediatric ? "ptPediatric" : "ptAdult");
		}

	}
}
