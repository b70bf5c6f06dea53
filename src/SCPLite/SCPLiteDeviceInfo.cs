/*
 * Fills the DeviceInfo fields from SCP-Lite device values, with overloads taking either raw values
 * or ready-made strings.
 */
using System;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
    internal class SCPLiteDeviceInfo : DeviceInfo
    {
        public void SetSwVerison(byte[] version)
        {
           mSoftwareVersion = AsciiEncoderUtil.GetStringNoNullChar(version);
        }

        public void SetSwVerison(string version)
        {
           mSoftwareVersion = version;
        }

        public void SetHwVersion(ushort version)
        {
            // "{0:d}" formats the number in decimal, so 258 becomes "258".
            mHardwareVersion = String.Format("{0:d}", version);
        }
        public void SetHwVersion(string version)
        {
            mHardwareVersion = version;
        }
        public void SetSerialNumber(string serial_number)
        {
           // A null serial number leaves the current value unchanged.
           if (serial_number != null) mSerialNumber = serial_number; 
        }

        public void SetModelNumber(string model_number)
        {
            // A non-null model number also becomes the device name; null changes neither field.
            if (model_number != null) 
            { 
                mModel = model_number;
                mDeviceName = model_number; // use model number as device name
            }
        }

        public void SetLanguage(ushort lang)
        {
            mLanguage = String.Format("{0:d}", lang);
        }
        public void SetLanguage(string lang)
        {
            mLanguage = lang;
        }
    }
}
