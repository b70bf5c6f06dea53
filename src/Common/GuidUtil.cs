/*
 * Guid.ToByteArray stores the first three fields little-endian; reversing bytes 0-3, 4-5 and 6-7
 * gives network order.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.Common
{
	internal static class GuidUtil
	{
        public static byte[] NetworkOrderedBytes(Guid guid)
		{
            byte[] b = guid.ToByteArray();
			Swap(ref b[0], ref b[3]);
			Swap(ref b[1], ref b[2]);
			Swap(ref b[4], ref b[5]);
			Swap(ref b[6], ref b[7]);
			return b;
		}
		private static void Swap(ref byte b1, ref byte b2)
		{
			byte t = b1;
			b1 = b2;
			b2 = t;
		}
	}
}
