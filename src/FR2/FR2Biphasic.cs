/*
 * Supplies the adult and pediatric joule tables for Biphasic lookups, one value per impedance
 * band.
 */
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.FR2
{
	internal class FR2Biphasic : Biphasic
	{
		public FR2Biphasic ()
		{
			AdultJoules = new decimal[] { 140, 150, 153, 157, 161, 157, 151 };
			PediatricJoules = new decimal[] { 35, 48, 53, 55, 54, 54, 53 };
		}
	}
}
