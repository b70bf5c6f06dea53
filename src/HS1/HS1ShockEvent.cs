/*
 * Shock-delivered event that turns a raw impedance reading into patient ohms, looks up the
 * delivered energy in HS1Biphasic adult or pediatric tables, and adds ptPediatric or ptAdult when
 * serialized.
 */
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class HS1ShockEvent : ShockEvent
	{
		static HS1Biphasic biphasic = new HS1Biphasic();
		uint mPatientImpedance;
		protected int mOhms;
		bool mIsPediatric;

		public HS1ShockEvent(int shock_index, ushort impedance, bool is_pediatric)
			: base(MonitorEventType.shockDelivered, shock_index, true)
		{
			mPatientImpedance = impedance;
			mIsPediatric = is_pediatric;
			if (impedance != 0)
			{
				// Integer division: an impedance of 7700 gives 100 - 10 = 90 ohms for an adult,
				// and 70 after the pediatric 20-ohm reduction.
				mOhms = impedance / 77 - 10;
				decimal dec = 0;
				if (is_pediatric)
				{
					mOhms -= 20;
					dec = biphasic.PediatricEnergyLU(mOhms);
				}
				else
				{
					dec = biphasic.AdultEnergyLU(mOhms);
				}
				// Energy and Impedance are set only for positive ohms; an impedance of 700 gives 9
				// - 10 = -1, so neither is set.
				if (mOhms > 0)
				{
					Energy = new Measurement(dec, MeasurementUnit.joules, MeasurementType.energy);
					Impedance = new Measurement(mOhms, MeasurementUnit.ohms, MeasurementType.ptImpedance);
				}
			}
		}

		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			if (mIsPediatric)
				evt.Add("ptPediatric");
			else
				evt.Add("ptAdult");
		}
	}
}
