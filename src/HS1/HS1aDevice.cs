/*
 * Sets the device name to "Lanmebex HS1a" by default. The static constructor replaces it with its
 * own app setting when present, before first use. DeviceName and IrDADeviceName both return that
 * one value.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    public class HS1aDevice : HS1BaseDevice
    {
        private static string sDeviceName = "Lanmebex HS1a";

        static HS1aDevice()
        {
            // When the setting is absent the call yields null, and the default name stays.
            string dev_name = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DeviceSDK.HS1.HS1aDevice.DeviceName");
            if (dev_name != null)
            {
                TraceLog.LogNoFilter("HS1a Device name overriden to '{0}'", dev_name);
                sDeviceName = dev_name;
            }
        }

        public HS1aDevice()
            : base()
        {
        }

        public sealed override string DeviceName
        {
            get { return sDeviceName; }
        }

        public static string IrDADeviceName { get { return sDeviceName; } }
    }
}
