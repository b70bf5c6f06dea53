/*
 * Device class for the HS1 model that reads and writes its configuration as HS1Configuration and
 * allows the serial number to be set only once.
 */
using System;
using System.Runtime.CompilerServices;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class SarapoDevice : HS1Device
	{
		public SarapoDevice()
		{}

		public CommErrorCode GetDeviceConfiguration(out HS1Configuration config_data)
		{
			HS1ConfigurationBase base_data;
			CommErrorCode err = GetConfigurationFromDevice(out base_data);
			// The as cast gives null, while still returning OK, when the device returns another
			// configuration type.
			if (err == CommErrorCode.OK)
				config_data = base_data as HS1Configuration;
			else
				config_data = null;
			return err;
		}

		public CommErrorCode SetDeviceConfiguration(HS1Configuration config_data)
		{
			// The check needs the exact type, so subclasses of HS1Configuration are rejected; null
			// passes through to SetConfigurationToDevice.
			if (config_data != null && !config_data.GetType().Equals(typeof(HS1Configuration)))
				throw new ArgumentException("Config data type "+config_data.GetType().Name+" is not for HS1 proper");

			return SetConfigurationToDevice(config_data);
		}
		
		#region internals

		#region Implements HS1DeviceBase

		public override string SerialNumber
		{
			get
			{
				return base.SerialNumber;
			}
			internal set
			{
				// Once assigned, the serial number cannot change, and null is never accepted.
				if (mDeviceSerialNumber != null)
					throw new InvalidOperationException("Device serial number is locked");
				if (value == null)
					throw new ArgumentNullException("SerialNumber");
				mDeviceSerialNumber = value;
			}
		}
		#endregion
		#endregion
	}
}
