/*
 * Shock event that reuses HS1ShockEvent's handling but then replaces Energy with an FRxBiphasic
 * adult or pediatric lookup on the derived ohms; unlike the base, Energy is set even when
 * impedance is 0 or ohms are not positive.
 */
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class FRxShockEvent : HS1ShockEvent
	{
		static FRxBiphasic biphasic = new FRxBiphasic();

		public FRxShockEvent(int shock_index, ushort impedance, bool is_pediatric) : base(shock_index, impedance, is_pediatric)
		{
			// This supercedes the HS1ShockEvent setting - everything else is same.
			decimal dec;
			if (is_pediatric)
				dec = biphasic.PediatricEnergyLU(mOhms);
			else
				dec = biphasic.AdultEnergyLU(mOhms);

			Energy = new Measurement(dec, MeasurementUnit.joules, MeasurementType.energy);
		}
	}
}
