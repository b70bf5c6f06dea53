/*
 * Supplies the Biphasic joule tables; the adult values equal HS1Biphasic's, while the pediatric
 * values differ.
 */
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
		class FRxBiphasic : Biphasic
		{

			public FRxBiphasic ()
			{
				AdultJoules = new decimal[] { 128, 150, 155, 157, 159, 160, 158 };
				PediatricJoules = new decimal[] { 43.3m, 50.2m, 51.8m, 52.4m, 52.3m, 50.2m, 48.1m };
			}
	}
}
