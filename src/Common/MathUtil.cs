using System;

namespace Zentevik.LanmeBex.DataSDK.Common
{
	internal class MathUtil
	{
		/// <summary>
		/// Rounds down to the nearest multiple of the nice number. Accepts
		/// negative integers, which are rounded away from zero.
		/// </summary>
		public static int RoundDownNice(int v, int nice_round_number)
		{
			if (nice_round_number == 0)
			{
				Exception ex = new ArgumentOutOfRangeException("nice_round_number cannot be zero");
				TraceLog.LogException(ex);
				throw ex;
			}

			// The C# % operator takes the sign of v, so for v = -7 and n = 5 the remainder is -2.
			// The result is -7-(5-2) = -10.
			int remainder = v % nice_round_number;
			if (remainder == 0)
			{
				return v;
			}

			if (v < 0)
			{
				return v - (nice_round_number+remainder);
			}

			return v - remainder;
		}

		/// <summary>
		/// Rounds up to the nearest multiple of the nice number. Negative
		/// values are rounded towards zero.
		/// </summary>
		public static int RoundUpNice(int v, int nice_round_number)
		{
			if (nice_round_number == 0)
			{
				Exception ex = new ArgumentOutOfRangeException("nice_round_number cannot be zero");
				TraceLog.LogException(ex);
				throw ex;
			}

			int remainder = v % nice_round_number;
			if (remainder == 0)
			{
				return v;
			}

			if (v < 0)
			{
				// With v = -7 and n = 5, -7-(-2) gives -5, the multiple nearer zero.
				return v - remainder;
			}

			// With v = 7 and n = 5 the result is 7+(5-2) = 10. Values near int.MaxValue overflow
			// without a check.
			return v + (nice_round_number-remainder);
		}

		/// <summary>
		/// Returns the floor of provided value as rounded by the round number.
		/// Negative values are rounded away from zero.
		/// </summary>
		public static float RoundDownNice(float v, float nice_round_number)
		{
			if (nice_round_number == 0)
			{
				Exception ex = new ArgumentOutOfRangeException("nice_round_number cannot be zero");
				TraceLog.LogException(ex);
				throw ex;
			}

			// Float % is exact, but values like 0.1 cannot be represented exactly, so the results
			// may not be exact multiples.
			float remainder = v % nice_round_number;
			if (remainder == 0)
			{
				return v;
			}

			if (v < 0)
			{
				return v - (nice_round_number+remainder);
			}

			return v - remainder;
		}

		/// <summary>
		/// Rounds up to the nearest multiple of the nice number. Negative
		/// values are rounded towards zero.
		/// </summary>
		public static float RoundUpNice(float v, float nice_round_number)
		{
			if (nice_round_number == 0)
			{
				Exception ex = new ArgumentOutOfRangeException("nice_round_number cannot be zero");
				TraceLog.LogException(ex);
				throw ex;
			}

			float remainder = v % nice_round_number;
			if (remainder == 0)
			{
				return v;
			}

			if (v < 0)
			{
				return v - remainder;
			}

			return v + (nice_round_number-remainder);
		}

		public MathUtil()
		{
		}
	}
}
