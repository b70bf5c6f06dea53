/*
 * Maps a patient impedance in ohms to a delivered energy by choosing among seven impedance steps;
 * subclasses fill in the joule tables.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal abstract class Biphasic
	{

		protected decimal[] AdultJoules;

		protected decimal[] PediatricJoules;
		
		/// <summary>
		/// Returns the entry at the first midpoint above ohms. For 70 ohms, 38 and 63 are passed
		/// and 88 stops the search, giving index 2; 163 ohms or more takes the last entry.
		/// </summary>
		public decimal AdultEnergyLU ( int ohms )
		{
			for ( int ii = 0; ii < MidpointOhms.Length; ii++ )
			{
				if ( ohms < MidpointOhms[ ii ] )
				{
					return AdultJoules[ ii ];
				}
			}

			return AdultJoules[ AdultJoules.Length - 1 ];
		}

		public decimal PediatricEnergyLU ( int ohms )
		{
			for ( int ii = 0; ii < MidpointOhms.Length; ii++ )
			{
				if ( ohms < MidpointOhms[ ii ] )
				{
					return PediatricJoules[ ii ];
				}
			}

			return PediatricJoules[ PediatricJoules.Length - 1 ];
		}

		protected int[] ImpedanceOhms = new int[] { 25, 50, 75, 100, 125, 150, 175 };
		/// <summary>
		/// Each midpoint lies about halfway between neighbouring ImpedanceOhms values, so six
		/// midpoints make seven bands.
		/// </summary>
		static protected int[] MidpointOhms = new int[] { 38, 63, 88, 113, 138, 163 };
	}
}
