using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// The HS1_ModeDecision decodes the event named EVENT_MODE_DECSION in HS1.
	/// </summary>
	internal class HS1_ModeDecision : HS1_BaseStruct
	{
		/// <summary>
		/// Constructs and decodes an instance of HS1_ModeDecision
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		public HS1_ModeDecision(byte[] ev_data)
		{
			// Events of this type carry four bytes: the mode word followed by the begin/end word,
			// both big-endian.
			CheckDataLength(4, ev_data);
			// The one-argument ToUInt16 reads at offset 0 and does not advance, so the second
			// field is read from an explicit offset of 2.
			Mode = (ModeType)BigEndian.ToUInt16(ev_data);
			int offset = 2;
			// Any non-zero value counts as entering the mode, so values such as 1 and 0xFFFF both
			// set BeginFlag.
			ushort t = BigEndian.ToUInt16(ev_data, ref offset);
			BeginFlag = t != 0;
		}

		/// <summary>
		/// The mode code for HS1 eCG device.
		/// </summary>
		public readonly ModeType Mode;

		/// <summary>
		/// Indicate that whether the device attect into the mode.
		/// If this flag is false, the device attect out of the mode.
		/// </summary>
		public readonly bool BeginFlag;

		/// <summary>
		/// The mode code for HS1 eCG device.
		/// </summary>
		public enum ModeType : ushort
		{
			/// <summary>
			/// Mode 0: pre-Operation System mode - internal use only
			/// </summary>
			MODE_PRE_OS = 0,
			/// <summary>
			/// Mode 1: Initialization mode.  Device checks itself for combined tests, pass/fail status.
			/// </summary>
			MODE_INIT = 1,
			/// <summary>
			/// Mode 2: Defibrillation mode. Enabled by inserting Time Critical Cartridge or by entering Defibrillation Mode via 
			///		mode switch cartridge or from mode cartridge.
			/// </summary>
			MODE_AED = 2,
			/// <summary>
			/// Mode 3: Training mode selection.  Intermediate mode entered by inserting any non-Time Critical cartridge.
			/// </summary>
			MODE_TRAINING_SELECTION = 3,
			/// <summary>
			/// Mode 4: Periodic self-test mode.  Device wakes up from sleep periodically to run a battery of self tests.
			/// </summary>
			MODE_PERIODIC_SELF_TEST = 4,
			/// <summary>
			/// Mode 5: View Last-Incident Information, Do not use-Discovered by training
			/// </summary>
			MODE_INFO = 5,
			/// <summary>
			/// Mode 6: Insert Cartridge mode.  Device requests insertion of sufficiently capable (energy-wise) battery.
			/// </summary>
			MODE_INSERT_CARTRIDGE = 6,
			/// <summary>
			/// Mode 7: Insert Battery mode.  After receiving a valid battery, device requests cartridge insertion (with pack battery).
			/// </summary>
			MODE_BATTERY_INSERT = 7,
			/// <summary>
			/// Mode 8: Insert Battery, Insert Cartridge mode.  Device requests battery and cartridge insertion (co-pack case).
			/// </summary>
			MODE_BATTERY_INSERT_INSERT_CARTRIDGE = 8,
			/// <summary>
			/// Mode 9: Administrative (in the field) mode.  Administrator can adjust parameters and perform maintenance functions 
			///		through the use of a serial pass-through cartridge.
			/// </summary>
			MODE_ADMIN = 9,
			/// <summary>
			/// Mode 10: ToolBox Mode.  Enabled by inserting a special battery or laptop battery plug with 100% energy in cartridge
			///		slot.  Allows remote query of (logged) events and retrieval of archived data.
			/// </summary>
			MODE_TOOLBOX = 10,
			/// <summary>
			/// Mode 11: Shut down mode.  Used to power off the device without the use of a Toolbox cartridge.
			///		This mode is a temporary mode, and will disappear from firmware release.
			///             The reason to introduce this mode to see device run to COB mode which will vanish once
			///             device power off is differentiate from battery switch case with respect to pack battery.
			///             If battery switch is ON, battery check will shown insert pack battery and eventually 
			///             fail the temprature test because most of the battery switch are fail temprature when cold
			///             and in offline, battery are attached 100 % all the time. hence to simulate device off
			///             offline always sends shut down mode event and later thru graph we will show off.
			/// </summary>
			MODE_SHUTDOWN = 11,
		}
	}
}
