using System;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    /// <summary>
    /// helper to identify MRx devices by their device name
    /// </summary>
    internal static class MRxDeviceInfo
    {
        /// <summary>
        /// check if the specified device is MRx
        /// </summary>
        /// <param name="device_name">the device name</param>
        /// <returns>whether MRx logic should apply in decoding, etc.</returns>
        public static bool IsOfDevice(string device_name)
        {
            // Case-insensitive and ignores surrounding spaces, so " lanmebex mrx " matches. Null
            // never matches.
            return device_name != null && String.Compare(device_name.Trim(), "LanmeBex MRx", true) == 0;
        }
    }
}
