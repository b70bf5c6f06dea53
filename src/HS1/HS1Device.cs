/*
 * Sets the device name to "Lanmebex HS1" by default. The static constructor replaces it with the
 * app setting when one is present, before first use. DeviceName and IrDADeviceName both return
 * that same value.
 */
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    public class HS1Device : HS1BaseDevice
    {
        private static string sDeviceName = "Lanmebex HS1";

        static HS1Device()
        {
            // A null result, meaning the setting is absent, keeps the default name.
            string dev_name = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DeviceSDK.HS1.HS1Device.DeviceName");
            if (dev_name != null)
            {
                TraceLog.LogNoFilter("HS1 Device name overriden to '{0}'", dev_name);
                sDeviceName = dev_name;
            }
        }
        public HS1Device()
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
