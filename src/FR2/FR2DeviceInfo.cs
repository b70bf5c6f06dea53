/*
 * Recognises FR2 devices by model string, compared case-insensitively after trimming; a null model
 * never matches.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.FR2
{
	internal static class FR2DeviceInfo
	{
		public static bool IsOfDevice ( IDeviceInfo dev_info )
		{
			return IsOfDevice ( dev_info.Model );
		}

		public static bool IsOfDevice ( string model )
		{
			return model != null && string.Compare ( "FR2", model.Trim (), true ) == 0;
		}

	}
}
