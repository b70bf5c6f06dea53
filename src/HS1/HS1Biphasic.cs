/*
 * Supplies the HS1 adult and pediatric joule tables, one entry per impedance band, for Biphasic
 * lookups.
 */
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class HS1Biphasic : Biphasic
	{
		public HS1Biphasic ()
		{
			AdultJoules = new decimal [ ] { 128, 150, 155, 157, 159, 160, 158 };
			PediatricJoules = new decimal [ ] { 35, 46, 52, 54, 56, 57, 55 };
		}
	}
}
