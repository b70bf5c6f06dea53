/*
 * Device class for the G5 model that reads and writes its configuration as G5Configuration and
 * allows the serial number to be set only once.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class SarapoG5Device : HS1aDevice
	{
		public SarapoG5Device()
		{}

		public CommErrorCode GetDeviceConfiguration(out G5Configuration config_data)
		{
			HS1ConfigurationBase base_data;
			CommErrorCode err = GetConfigurationFromDevice(out base_data);
			// The as cast gives null, while still returning OK, when the device returns another
			// configuration type.
			if (err == CommErrorCode.OK)
				config_data = base_data as G5Configuration;
			else
				config_data = null;
			return err;
		}

		public CommErrorCode SetDeviceConfiguration(G5Configuration config_data)
		{
			// No type check is made here, unlike the HS1 device.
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
