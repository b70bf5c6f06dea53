using System;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	///  	Charger Error structure (decodes EVENT_CHARGER_ERROR)
	///    Reference number (StReq #: Indicators4HS1n750)
	///    Indicator Algorithm Interface Doc: charger_GREC_api.doc
	///    Reference Number (StReq #: OS_r330titillusA40) and (StReq #: eGC_r330_Diagnostic_Indicators4HS1n740)
	///    encapsulates CHRG_ERR_STATE_TYPE structure defined in charger_GREC_api.doc
	/// </summary>
	internal class HS1_ChargerError : HS1_BaseStruct
	{
		/// <summary>
		/// Constructs and decodes an instance of HS1_ChargerError according to the byte array supplied.
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		/// <exception cref="ArgumentNullException">ev_data is null</exception>
		/// <exception cref="ArgumentOutOfRangeException">ev_data.Length != 12</exception>
		public HS1_ChargerError(byte[] ev_data)
 		{
			// Layout: error (2), state (2), Vcap1 (2), Vcap2 (2), milliseconds (4), which makes 12
			// bytes.
			CheckDataLength(12, ev_data);
			int offset	= 0;
			// The severity is kept in bits 12 to 14 and the error number in the low 12 bits. For
			// example, 0x4321 splits into 0x4000 (failure) and 0x321.
			Error		= (ErrorType) BigEndian.ToInt16(ev_data, ref offset);
			// This enum mirrors HS1_ChargerState.ChargerState value for value, so the two must be
			// kept in step when states are added.
			StateCode	= (ChargeState) BigEndian.ToInt16(ev_data, ref offset);
			Vcap1		= BigEndian.ToUInt16(ev_data, ref offset);
			Vcap2		= BigEndian.ToUInt16(ev_data, ref offset);
			Milliseconds	= BigEndian.ToInt32(ev_data, ref offset);
		}

		/// <summary>
		/// State of the internal charger
		/// </summary>
		public enum ChargeState : short
		{
			/// <summary>
			/// Ready to charge
			/// </summary>
			CHRG_READYTOCHARGE = 0,  
			/// <summary>
			/// Charger startup
			/// </summary>
			CHRG_CHARGERSTARTUP, 
			/// <summary>
			/// Prechargring
			/// </summary>
			CHRG_PRECHARGING,
			/// <summary>
			/// Precharged
			/// </summary>
			CHRG_PRECHARGED,
			/// <summary>
			/// Charging
			/// </summary>
			CHRG_CHARGING,
			/// <summary>
			/// Fully charged
			/// </summary>
			CHRG_FULLYCHARGED,
			/// <summary>
			/// Armedin
			/// </summary>
			CHRG_ARMED,
			/// <summary>
			/// Therapy in progress(B4 shock initiated)
			/// </summary>
			CHRG_THERAPY,
			/// <summary>
			/// Discharging
			/// </summary>
			CHRG_DISCHARGING,
			/// <summary>
			/// Error
			/// </summary>
			CHRG_ERROR,
			/// <summary>
			/// Paused (due to an command from the main processor (HLD or GECKO), new event introduced in R3.7.1 
			/// due to background recharge implementation.
			/// </summary>
			CHRG_PAUSED,
			/// <summary>
			/// Unknown state
			/// </summary>
			CHRG_UNKNOWN = 99
		}


		/// <summary>
		/// Error that is not recognized as a minor error or warning
		/// </summary>
		private const ushort ERROR_MINOR	= 0x1000;

		/// <summary>
		/// Error that is classed as a warning
		/// </summary>
		private const ushort ERROR_WARNING	= 0x2000;

		/// <summary>
		/// Failure
		/// </summary>
		private const ushort ERROR_FAILURE	= 0x4000;

		/// <summary>
		/// Mask to obtain the severity from the error
		/// </summary>
		private const ushort ERROR_SEVERITY_MASK	= 0x7000;
	
		/// <summary>
		/// Mask to obtain the error number from the error
		/// </summary>
		private const ushort ERROR_NUMBER_MASK		= 0x0FFF;

		/// <summary>
		/// The charger error event codes and internal error numbers
		/// </summary>
		public enum ErrorType : short
		{
			/// <summary>
			/// Discharge of defribrillation decharge resistor failed.
			/// </summary>
			ERROR_DISCHARGE_FAILED = ERROR_FAILURE + 0x0321,
			/// <summary>
			/// In above critital voltage region (Vc1(max)=3800, Vc2(max)=2200, if doesn't bleed down to safe levels
			/// </summary>
			ERROR_VCAP1_NEQ_VCAP2, 
			/// <summary>
			/// If armed more then the OP_DUR_AED max guardband number
			/// </summary>
			ERROR_ARMED_TOO_LONG = ERROR_MINOR + 0x0324,
			/// <summary>
			/// Chraging more then charging max guardband number
			/// </summary>
			ERROR_CHARGING_TOO_LONG = ERROR_FAILURE + 0x0325,
			/// <summary>
			/// In warning region (Vc1(max)=3400, Vc2(max)=2000), but doesn't fall into safe region
			/// </summary>
			ERROR_VCAP_ABOVE_SAFE_LEVEL,
			/// <summary>
			/// When fully charged, the measure cap back from slave is too different from its actual value (slave bad)
			/// </summary>
			ERROR_VCAP2_OUT_OF_RANGE,
			/// <summary>
			/// Discharge after chargerstartup is below 25V before charging started
			/// </summary>
			ERROR_VCAP_TOO_LOW,
			/// <summary>
			/// Refresh time for charging circuit too short (bad cycle)
			/// </summary>
			ERROR_REFRESH_TIME_TOO_SHORT,
			/// <summary>
			/// Therapy time is too short.
			/// </summary>
			ERROR_THERAPY_TIME_TOO_LONG,
			/// <summary>
			/// Battery is low and can't sustain charge
			/// </summary>
			ERROR_ADC,
			/// <summary>
			/// Charge limit below bad van (ccaps)
			/// </summary>
			ERROR_CHRG_RATE_BAD,
			/// <summary>
			/// Charging state not specified
			/// </summary>
			ERROR_CHRG_INDETERMINANT_STATE,
			/// <summary>
			/// Charging realy failed to close
			/// </summary>
			ERROR_CHRG_RELAY_FAIL,
			/// <summary>
			/// Battery is low 
			/// </summary>
			ERROR_BATTERY_LOW		= ERROR_MINOR + 0x032F,
			/// <summary>
			/// Battery needs replacing
			/// </summary>
			ERROR_BATTERY_REPLACE,
			/// <summary>
			/// Battery is found to be dead
			/// </summary>
			ERROR_BATTERY_DEAD		= ERROR_WARNING + 0x0331,
			/// <summary>
			/// Charging couldn't resume
			/// </summary>
			ERROR_CHRG_RESUME_FAILED = ERROR_FAILURE + 0x0332, // Define in Charger process since data rev. 32
			/// <summary>
			/// Charging was paused by external comand, not intended
			/// </summary>
			ERROR_CHRG_PAUSED_UNEXPECTEDLY,
			/// <summary>
			/// Invalid command was send to the charger process
			/// </summary>
			ERROR_CHRG_INVALID_CMD_SEQ = ERROR_MINOR + 0x0334,
			/// <summary>
			/// ISORLY line failed during slave startup
			/// </summary>
			ERROR_ISORLY_FAILED = ERROR_FAILURE + 0x0335,
			/// <summary>
			/// Training battery is low
			/// </summary>
			ERROR_TRN_BATTERY_LOW = ERROR_WARNING + 0x0336,
			/// <summary>
			/// Trining battery needs replacing
			/// </summary>
			ERROR_TRN_BATTERY_REPLACE,
			/// <summary>
			/// Training battery is dead
			/// </summary>
			ERROR_TRN_BATTERY_DEAD,
			/// <summary>
			/// Charger ASIC got reset. Defect # 196334.
			/// </summary>
			ERROR_CHRG_ASIC_RESET = ERROR_FAILURE + 0x0339
		}
	
		/// <summary>
		/// Type of error that has occurred
		/// </summary>
		public readonly ErrorType Error;

		/// <summary>
		/// State of converter when stopped
		/// </summary>
		public readonly ChargeState StateCode;

		/// <summary>
		/// Voltage on main channel
		/// </summary>
		public readonly ushort Vcap1;

		/// <summary>
		/// Voltage on slave channel
		/// </summary>
		public readonly ushort Vcap2;

		/// <summary>
		/// The milliseconds of the event
		/// </summary>
		public readonly int Milliseconds;	
	}
}
