/*
 * Provides device info for the HS1 family. It is filled either from a device info record or, in
 * HS1DeviceInfoCod, from explicit strings. Static helpers decide family membership by name,
 * comparing case-insensitively against HS1, HS1a, FRx and FRxa.
 */
using System;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    internal class HS1DeviceInfo: DeviceInfo
    {
        #region Constructor
        /// <summary>
        /// Copies the record's device id into the device name, along with the model, serial,
        /// hardware and code revisions and the language.
        /// </summary>
        internal HS1DeviceInfo(DeviceInfoRecord dev_rec)
        {
            mDeviceName  = dev_rec.DeviceId;
            mModel = dev_rec.ModelNum;
            mSerialNumber = dev_rec.SerialNum;
            mHardwareVersion = dev_rec.HwRev;
            mSoftwareVersion = dev_rec.CodeRev;
            mLanguage = dev_rec.Language;
        }

        protected HS1DeviceInfo()
        {
        }
        #endregion

        internal bool IsFRx
        {
            get 
            {
                // Compares the stored name without trimming, so a name with trailing blanks gives
                // false here even though IsOfDevice accepts it.
                return String.Compare("FRx", mDeviceName, true) == 0 || String.Compare("FRxa", mDeviceName, true) == 0;
            }
        }

        internal bool IsHS1
        {
            get
            {
                return String.Compare("HS1", mDeviceName, true) == 0 || String.Compare("HS1a", mDeviceName, true) == 0;
            }
        }

        internal static bool IsOfDevice(IDeviceInfo dev_info)
        {
            return IsOfDevice(dev_info.DeviceName);
        }

        /// <summary>
        /// A null name gives false. Otherwise surrounding white space is trimmed before the four
        /// case-insensitive comparisons, so " hs1a " matches.
        /// </summary>
        internal static bool IsOfDevice(string device_name)
        {
            if (device_name != null)
            {
                device_name = device_name.Trim();   // device name in the ER file has trailing white space
                return String.Compare("HS1", device_name, true) == 0
                    || String.Compare("HS1a", device_name, true) == 0
                    || String.Compare("FRx", device_name, true) == 0
                    || String.Compare("FRxa", device_name, true) == 0;
            }
            return false;
        }
    }

    internal class HS1DeviceInfoCod : HS1DeviceInfo
    {
        /// <summary>
        /// Leaves mLanguage unset, unlike the record-based constructor.
        /// </summary>
        internal HS1DeviceInfoCod(string name, string model, string serial_num, string hw_ver, string sw_ver)
            : base()
        {
            mDeviceName = name;
            mModel = model;
            mSerialNumber = serial_num;
            mHardwareVersion = hw_ver;
            mSoftwareVersion = sw_ver;
        }
    }
}
