/*
 * Declares the FR2 pediatric-pads flag interfaces and FR2opcode, a byte enum whose named values
 * label FR2 records.
 */
using Zentevik.LanmeBex.DataSDK.ErXmlDevice;

namespace Zentevik.LanmeBex.DataSDK.FR2 {
	/// <summary>
	/// A candidate only accepts the flag through a set-only property, while a case exposes it as
	/// bool? and so can also report null.
	/// </summary>
	public interface IFR2CaseCandidate {
		bool WithPediatricPads { set; }
	}

	public interface IFR2IncidentCase {
		bool? WithPediatricPads { get; set; }
	}

	/// <summary>
	/// Backed by byte, so a raw byte casts straight to this type. A byte that is not listed, for
	/// example 0x01, still casts, giving an unnamed value that Enum.IsDefined rejects.
	/// </summary>
	internal enum FR2opcode : byte {
		REC_NEW_USE = 0x00,

		// monitoring
		REC_CONTINUED_USE = 0x04,
		REC_PADS_ON = 0x08,
		REC_PADS_OFF = 0x0C,
		/// <summary>
		/// Values are not grouped by number: the monitoring entries include 0x98, 0x9C and 0xFC to
		/// 0xFE, so the section comments do not mark numeric ranges.
		/// </summary>
		REC_PADS_MARGINAL = 0x98,
		REC_PADS_ERRATIC = 0x9C,
		REC_PADS_FAULT = 0xFC,
		REC_LEADS_ON = 0xFD,
		REC_LEADS_OFF = 0xFE,

		// charging
		REC_RT_ARTIFACT_START = 0x10,
		REC_BUFFER_FULL = 0x14,
		REC_SHOCK_DECISION = 0x18,

		REC_NO_SHOCK_DECISION = 0x1C,
		REC_SHOCK_ADVISED = 0x20,
		REC_NO_SHOCK_ADVISED = 0x24,
		REC_BAD_DATA = 0x28,
		REC_START_PRECHARGE = 0x2C,
		REC_END_PRECHARGE = 0x30,
		REC_START_FULL_CHARGE = 0x34,
		REC_END_FULL_CHARGE = 0x36,

		// inter-charge timer
		REC_ARMED = 0x38,
		REC_DISARMED = 0x3C,
		REC_SHOCK_TIMEOUT = 0x3D,

		// shock initiation
		REC_SHOCK_INITIATED = 0x40,
		REC_MAN_SHOCK_INITIATED = 0x44,

		// shock delivery
		REC_SHOCK_DELIVERED = 0x48,
		REC_MAN_SHOCK_DELIVERED = 0x4C,
		REC_SHOCK_ABORT_LOW = 0x50,
		REC_SHOCK_ABORT_HIGH = 0x54,
		REC_SHOCK_ABORT_BIPHASE = 0x58,
		REC_SHOCK_ABORT_OVOLTAGE = 0x59,
		REC_SHOCK_ABORT_Vf_Vi_LOW = 0x5A,
		REC_SHOCK_ABORT_Vf_Vi_HIGH = 0x5B,
		/// <summary>
		/// Declared out of numeric order: 0x5D comes before REC_PAUSE at 0x5C.
		/// </summary>
		REC_SHOCK_ABORT_PHASE_END = 0x5D,
		REC_PAUSE = 0x5C,
		REC_MONITORING = 0x5F,
		REC_RESUME_ANALYZE = 0x60,

		// manual charging
		REC_MANUAL_OVERRIDE = 0x64,
		REC_MANUAL_CHARGE = 0x68,
		REC_MANUAL_TIMEOUT = 0x6C,
		REC_MANUAL_DISARM = 0x6D,

		// turning or device off
		REC_DEVICE_OFF = 0x70,
		REC_BATTERY_PULLED = 0x74,
		REC_ECG_START = 0x77,
		REC_VOICE_START = 0x7A,

		// error
		REC_CRITICAL_ERROR = 0x80,
		REC_NON_CRITICAL_ERROR = 0x84,
		REC_NON_CRITICAL_ABORT = 0x85,
		REC_NON_CLEARABLE_ERROR = 0x88,
		REC_PACER_DETECTED = 0x96,

		// FR2
		REC_ADVANCED_USE = 0xCA,
		REC_MANUAL_ANALYZE = 0xB3,

		/// <summary>
		/// 0xFF is the largest byte value.
		/// </summary>
		UNDEFINED_DATA = 0xFF

	}

}
