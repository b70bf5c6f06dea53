/*
 * Holds the HS1 enums. HS1EventTypes numbers events in series grouped by hundreds, and
 * CdrSystemEventType numbers system events plus two record types. The smaller enums give setting
 * values whose underlying numbers matter whenever a raw field is cast to them. Several of those
 * enums leave 0 unnamed, so a zero-initialized field of such a type matches no member.
 */
namespace Zentevik.LanmeBex.DataSDK.HS1 {
	/// <summary>
	/// Backed by ushort so values up to 1450 fit. Every member carries an explicit value except the
	/// button block, so reordering declarations outside that block changes no number.
	/// </summary>
	internal enum HS1EventTypes : ushort {
		EVENT_NONE = 0,
		EVENT_START = 100,
		EVENT_TIMEOUT = 101,
		EVENT_REPEAT = 102,
		EVENT_FINISHED = 103,
		EVENT_ENTER_STATE = 104,	// eventListMToState
		EVENT_CHANGE_STATE = 105,	// eventListMToState
		EVENT_CHANGE_MODE = 106,	// eventListMToState

		/* 200 series - Hardware & User Input Events */
		EVENT_BUTTON_PRESS =  200,  // eventListButtonDecisionType
		EVENT_BUTTON_PRESS_1_SEC,		     // eventListButtonDecisionType
		EVENT_BUTTON_PRESS_2_SEC,		     // eventListButtonDecisionType
		EVENT_BUTTON_PRESS_4_SEC,		     // eventListButtonDecisionType
		EVENT_BUTTON_RELEASE_LESS_THAN_2_SEC,  // eventListButtonDecisionType
		EVENT_BUTTON_RELEASE_LESS_THAN_4_SEC,  // eventListButtonDecisionType
		EVENT_BUTTON_RELEASE_MORE_THAN_4_SEC,  // eventListButtonDecisionType
		EVENT_BUTTON_PRESS_DEFAULT_DOWN_TIME,  // eventListButtonDecisionType
		EVENT_BUTTON_RELEASE_LESS_THAN_1_SEC,  // eventListButtonDecisionType

		/// <summary>
		/// The cartridge block stops at 303, and the pads connector and ped key events restart at
		/// 350, still inside the 300 series.
		/// </summary>
		EVENT_CARTRIDGE_INSTALL = 300,    // eventListCartridgeDecisionType
		EVENT_CARTRIDGE_REMOVE = 301,     // eventListCartridgeDecisionType
		EVENT_CARTRIDGE_OPEN = 302,
		EVENT_CARTRIDGE_LID = 303,

		EVENT_PADS_CONNECTOR_INSTALL = 350,           // eventListPadsConnectorDecisionType
		EVENT_PADS_CONNECTOR_REMOVE = 351,            // eventListPadsConnectorDecisionType
		EVENT_PADS_CONNECTOR_INSTALLED_DONE = 352,	  // eventListPadsConnectorDecisionType to mTSubState
		EVENT_PADS_CONNECTOR_WAIT_DONE = 353,	      // eventListPadsConnectorDecisionType to mTSubState
		EVENT_PADS_CONNECTOR_IS_VALID = 354,          // eventListPadsConnectorDecisionType to mTSubState 
		EVENT_PED_KEY_INSTALL = 355,                  // eventListPedsKeyDecisionType
		EVENT_PED_KEY_REMOVE = 356,                   // eventListPedsKeyDecisionType

		/* 400 series - PSM Events */
		EVENT_PSM_STOP = 400,
		EVENT_PSM_START_OR_RESTART_WITH_LID_ALREADY_OPEN_ADULT = 401, // eventListPSMDecisionType
		EVENT_PSM_START_OR_RESTART_WITH_LID_ALREADY_OPEN_PED = 402, // eventListPSMDecisionType
		EVENT_PSM_START_OR_RESTART_WITH_LID_CLOSED_OR_JUST_OPENED_ADULT = 403, // eventListPSMDecisionType   // eventListPSMDecisionType
		EVENT_PSM_START_OR_RESTART_WITH_LID_CLOSED_OR_JUST_OPENED_PED = 404, // eventListPSMDecisionType   // eventListPSMDecisionType

		/// <summary>
		/// 405 and 406 carry the PAS prefix but sit in the 400 (PSM) series by value.
		/// </summary>
		EVENT_PAS_ARTIFACT_DELAY = 405,
		EVENT_PAS_ANALYSIS_DELAY = 406,

		EVENT_PSM_DISARM_NOTIFICATION = 407,
		EVENT_PADS_INIT = 408,//timerExpired_Pad_Sensing

		EVENT_PADS_NO_DECISION = 409,
		EVENT_SWITCH_TO_LOZ_RANGE = 410,
		EVENT_SWITCH_TO_MIDZ_RANGE = 411,
		EVENT_SWITCH_TO_HIZ_RANGE = 412,

		EVENT_PADS_ON_LINER = 413,
		EVENT_PADS_ON_LINER_ACTIVITY = 414,
		EVENT_PADS_HW_BUSTED = 415,

		EVENT_PADS_SHORTED_TOM_PADS_LO = 416,
		EVENT_PADS_ON_PATIENT_TOM_PADS_ON = 417,
		EVENT_PADS_ALMOST_ON_PATIENT_TOM_PADS_HI = 418,
		EVENT_PADS_IN_AIR_TOM_PADS_OFF = 419,
		EVENT_PADS_ERRATIC_SOME = 420,
		EVENT_PADS_ERRATIC_LOTS = 421,
/// <summary>
/// EVENT_PSM_START (422) and EVENT_PADS_CASE_CLOSED (423) continue the 400 series after 421.
/// </summary>
EVENT_PSM_START		  	= 422,	//mP_PSM_Stop ==> mP_PSM_Running.mPSubState_2000_ArtifactFilter
EVENT_PADS_CASE_CLOSED	= 423,

		/* 500 series - PAS Events */
		EVENT_ANALYSIS_SHOCK_ADVISED = 500,	// relevant
		EVENT_ANALYSIS_NO_SHOCK_ADVISED = 501,	// relevant
		EVENT_ANALYSIS_ARTIFACT = 502,	// relevant
		EVENT_ANALYSIS_ANALYZING = 503,
		EVENT_ANALYSIS_PROTOCOL_PAUSE = 504,
		EVENT_ANALYSIS_NSA_SMART_PAUSE = 505,
		EVENT_ANALYSIS_NSA_STANDARD_PAUSE = 506,
		EVENT_ANALYSIS_SMART_PAUSE = 507,
		EVENT_ANALYSIS_PAUSE_TIMER_EXPIRED = 508,
		EVENT_ANALYSIS_SHOCK_DECISION = 509,	// eventListPasDecisionType

		/// <summary>
		/// 520 opens a second block in the 500 series after a gap from 509, and 530 and 540 open
		/// further blocks.
		/// </summary>
		EVENT_ANALYSIS_START = 520,  // eventListRepetitionType
		EVENT_ANALYSIS_STOP = 521,
		EVENT_ANALYSIS_DATA_BUFFER_AVAILABLE = 522,
		EVENT_ANALYSIS_TIMEOUT = 523,
		EVENT_ANALYSIS_PAUSE_ENDED = 524,
		EVENT_ANALYSIS_REVERT_TO_STANDARD_PAUSE = 525,

		EVENT_ANALYSIS_CHANGE_STATE = 530,

		/// <summary>
		/// DISARM and OVERLOAD_BASE share 540. A raw 540 casts to a value that equals both members,
		/// and its ToString returns only one of the two names, so the two cannot be told apart.
		/// </summary>
		EVENT_ANALYSIS_DATA_BUFFER_DISARM = 540,
		EVENT_ANALYSIS_DATA_BUFFER_OVERLOAD_BASE = 540,
		/// <summary>
		/// From 541 to 547 the offset from 540 matches ADC = 1, LIMITER = 2 and CMC = 4. For
		/// example, CMC_LIMITER_ADC = 540 + 4 + 2 + 1 = 547, so the names follow the bits of the
		/// value minus 540.
		/// </summary>
		EVENT_ANALYSIS_DATA_BUFFER_ADC_OVERLOAD = 541,
		EVENT_ANALYSIS_DATA_BUFFER_LIMITER_OVERLOAD = 542,
		EVENT_ANALYSIS_DATA_BUFFER_LIMITER_ADC_OVERLOAD = 543,
		EVENT_ANALYSIS_DATA_BUFFER_CMC_OVERLOAD = 544,
		EVENT_ANALYSIS_DATA_BUFFER_CMC_ADC_OVERLOAD = 545,
		EVENT_ANALYSIS_DATA_BUFFER_CMC_LIMITER_OVERLOAD = 546,
		EVENT_ANALYSIS_DATA_BUFFER_CMC_LIMITER_ADC_OVERLOAD = 547,
		/// <summary>
		/// 548 to 553 follow the overload block, so the overload values end at 547.
		/// </summary>
		EVENT_ANALYSIS_ANALYZING_ENDED = 548,
		EVENT_ANALYSIS_DATA_BUFFER_0_AVAILABLE = 549,
		EVENT_ANALYSIS_DATA_BUFFER_1_AVAILABLE = 550,
		EVENT_ANALYSIS_DATA_BUFFER_2_AVAILABLE = 551,
		EVENT_ANALYSIS_SHOCK_ADVISED_REVERSAL = 552,	// relevant
		EVENT_ANALYSIS_SHOCK_BUTTON_NOT_PRESSED = 553,	// relevant


		/* 600 series - Charge & Discharge Events */
		EVENT_CHRG_CHARGE_COMPLETE = 600,
		EVENT_CHRG_CHARGER_ERROR = 601,  // eventListType: ChargerError
		EVENT_CHRG_SHOCK_NOT_DELIVERED = 602, 	// eventListChargeResultType
		EVENT_CHRG_SHOCK_DELIVERED = 603,	// eventListChargeResultType
		EVENT_CHRG_BEGIN_CHARGING = 604,
		EVENT_CHRG_START_FINAL_CHARGE = 605,
		EVENT_CHRG_ARM_SHOCK_SYSTEM = 606,
		EVENT_CHRG_ORANGE_BTN_PRESS = 607,
		EVENT_CHRG_ABORT_CHARGE = 608,
		EVENT_CHRG_PAUSE_CHARGER = 609,
		EVENT_CHRG_RESUME_CHARGER = 610,
		EVENT_CHRG_RLY_CLOSED = 611,  // eventListTemperatureType

		/* 700 series - Audio/Speaker Events */
		EVENT_VOICE_SEQ_DONE = 700,
		EVENT_TONE_DONE = 701,
		EVENT_TONE_STOP = 702,
		EVENT_TONE_START = 703,
		EVENT_CHIRP_START = 704,
		EVENT_VOICE_PROMPT_DONE = 705,

		/* 800 series - Power Management Events */
		EVENT_POWER_UP_PERIODIC_SELF_TEST = 800, // PowerUpDecisionType
		EVENT_POWER_UP_ON_BUTTON = 801,
		EVENT_POWER_UP_BLUE_BUTTON = 802,
		EVENT_POWER_UP_CARTRIDGE_INSTALLED = 803,
		EVENT_POWER_UP_CARTRIDGE_OPEN_OR_REMOVED = 804,
		EVENT_POWER_UP_BATTERY_INSERT = 805,
		EVENT_POWER_UP_CHECK_TRAINING = 806,
		EVENT_POWER_UP_PADS_CONNECTOR = 807,   // CDR EVENT

		EVENT_POWER_DOWN_FATAL_ERROR = 825,  // powerDownDecisionType
		EVENT_POWER_DOWN_TOO_MANY_SHOCK_ABORTS = 826,  // powerDownDecisionType
		EVENT_POWER_DOWN_ON_BUTTON_PRESS = 827,  // powerDownDecisionType
		EVENT_POWER_DOWN_TRAINING_CARTRIDGE_INSERT = 828,// powerDownDecisionType
		EVENT_POWER_DOWN_TRAINING_BLUE_BUTTON_PRESS = 829,  // powerDownDecisionType
		EVENT_POWER_DOWN_TRAINING_CARTRIDGE_OPEN = 830,  // powerDownDecisionType
		EVENT_POWER_DOWN_CARTRIDGE_INSTALL_MISMATCH = 831,  // powerDownDecisionType
		EVENT_POWER_DOWN_TIMEOUT = 832,  // powerDownDecisionType
		EVENT_POWER_DOWN_CARTRIDGE_INSTALLED = 833,  // powerDownDecisionType
		EVENT_POWER_DOWN_BLUE_BUTTON_PRESS = 834,  // powerDownDecisionType
		EVENT_POWER_DOWN_PST_COMPLETE = 835,  // powerDownDecisionType
		EVENT_POWER_DOWN_BIT_COMPLETE = 836,  // powerDownDecisionType
		EVENT_POWER_DOWN_PST_ERROR = 837,  // powerDownDecisionType
		EVENT_POWER_DOWN_BIT_ERROR = 838,  // powerDownDecisionType
		EVENT_POWER_DOWN_PST_ABORT = 839,  // powerDownDecisionType
		EVENT_POWER_DOWN_BIT_ABORT = 840,  // powerDownDecisionType
		EVENT_POWER_DOWN_RUNTIME_ERROR = 841,  // powerDownDecisionType
		EVENT_POWER_DOWN_ERROR_HANDLER = 842,  // powerDownDecisionType
		EVENT_POWER_DOWN_PADS_PROBLEM = 843,  // powerDownDecisionType
		EVENT_POWER_DOWN_PADS_REPLACE = 844,  // powerDownDecisionType
		EVENT_POWER_DOWN_AED_TIMEOUT = 845,  // powerDownDecisionType
		EVENT_POWER_DOWN_BATTERY = 846,  // powerDownDecisionType
		EVENT_POWER_DOWN_ADMIN_TIMEOUT = 847,  // powerDownDecisionType
		EVENT_POWER_DOWN_RTST_ERROR = 848,  // powerDownDecisionType
		EVENT_POWER_DOWN_TRAINING_CONNECTOR_INSERT = 849,  // powerDownDecisionType
		EVENT_POWER_DOWN_NO_CONNECTOR = 850,  // powerDownDecisionType
		EVENT_POWER_DOWN_PADS_CONNECTOR_INSTALLED = 851,

		/// <summary>
		/// 875 and 876 open a third block in the 800 series.
		/// </summary>
		EVENT_INIT_TEMPERATURE_DONE = 875,
		EVENT_INIT_TIME_DONE = 876,


		/* 900 series - User Interface Events */
		EVENT_AED_TIMEOUT = 900,
		EVENT_AED_TIMEOUT_STATE_CHANGE = 901,
		EVENT_AED_PAUSE_TIMEOUT = 902,

		/// <summary>
		/// 903 to 919 form one contiguous block of start-AED events.
		/// </summary>
		EVENT_START_AED_EXAMINE_PEEL_PADS = 903,  // eventListStartAEDDecisionType
		EVENT_START_AED_REPEAT_STARTUP = 904, // eventListStartAEDDecisionType
		EVENT_START_AED_PLACE_PADS = 905, // eventListStartAEDDecisionType
		EVENT_START_AED_PADS_PROBLEM = 906, // eventListStartAEDDecisionType
		EVENT_START_AED_PADS_REPLACE = 907, // eventListStartAEDDecisionType
		EVENT_START_AED_ANALYZING = 908, // eventListStartAEDDecisionType
		EVENT_START_AED_ARMED_STATE = 909, // eventListStartAEDDecisionType
		EVENT_START_AED_SHOCK_DELIVERED = 910, // eventListStartAEDDecisionType
		EVENT_START_AED_SHOCK_BTN_NOT_PRESSED = 911, // eventListStartAEDDecisionType
		EVENT_START_AED_SHOCK_NOT_DELIVERED = 912, // eventListStartAEDDecisionType
		EVENT_START_AED_SHOCK_NOT_ADVISED = 913, // eventListStartAEDDecisionType
		EVENT_START_AED_30_SEC_HALT = 914, // eventListStartAEDDecisionType
		EVENT_START_AED_CPR_SETUP_HELP_AVAILABLE = 915, // eventListStartAEDDecisionType//cprCoachParameters
		EVENT_START_AED_SETUP_CPR = 916, // eventListStartAEDDecisionType//cprCoachParameters
		EVENT_START_AED_NO_HELP_CPR_PAUSE = 917, // eventListStartAEDDecisionType//cprCoachParameters
		EVENT_START_AED_ADULT_CPR_HELP = 918, // eventListStartAEDDecisionType//cprCoachSettings
		EVENT_START_AED_PEDS_CPR_HELP = 919, // eventListStartAEDDecisionType
	
		EVENT_HANDOFF_TIMER = 920,
/// <summary>
/// 921 to 926 continue the 900 series after EVENT_HANDOFF_TIMER at 920.
/// </summary>
EVENT_CARTRIDGE_INSTALLED_DONE	= 921,	// mT
EVENT_CARTRIDGE_WAIT_DONE 		= 922,	// mT
EVENT_TIMEOUT_MODE_DETERMINATION= 923,  // mT
EVENT_BIT_LID_OPEN_ABORT= 924,  // mT
		EVENT_START_AED_ON_BUTTON_ACTIVATED = 925,	// mT and ST
		EVENT_WAVEFORM_CHANGE_DONE = 926,


		/* 1000 series - Data Retrieval Events */
		EVENT_RETRIEVE_PATIENT_DATA = 1000,
		EVENT_RETRIEVE_EVENTS = 1001,
		EVENT_RETRIEVE_BITS = 1002,
		EVENT_RETRIEVE_NEXT_SECTOR = 1003,
		EVENT_RETRIEVE_CANCEL = 1004,
		EVENT_RETRIEVAL_STARTED = 1005,	// mT.mSubState_1000_RetrieveMenu.timer_Timeout_Retrieval
		EVENT_RETRIEVAL_ENDED = 1006,
		EVENT_POWER_OFF_LOGGED = 1007, // eventListPowerDownDecisionType
		EVENT_CONFIGURATION_VALID = 1008, // eventListHs1ConfigurationType

		/* 1100 series - Built In Test  Events */
		EVENT_BIT_AUDIO_TEST_DONE = 1100,
		EVENT_BIT_START_AED = 1101,
		EVENT_TIMEOUT_BIT_NO_CART = 1102,
		EVENT_NIBIT_DONE = 1103,
		EVENT_BIT_START = 1104,
		EVENT_TIMEOUT_BIT_NO_CONNECTOR = 1105,


		/* 1200 series - Training Mode Events*/
		EVENT_TRAINING_TIMEOUT = 1200,

		/*1300 series Administrative Function Events */
		EVENT_ADMIN_TIMEOUT = 1300,
		EVENT_ADMIN_IRLAP_CONNECT = 1301,
		EVENT_ADMIN_OBEX_CONNECT = 1302,
		EVENT_ADMIN_OBEX_START_CLIENT = 1303,

		/* 1400 series - Scheduler Events */
		EVENT_OS_Q_TIMEOUT = 1400,
		/// <summary>
		/// 1450 is the largest value in the enum and still falls in the 1400 series.
		/// </summary>
		EVENT_TMR_TIMEOUT = 1450
	}

	/// <summary>
	/// Backed by ushort so that the record types 256 and 257 fit beside the 0 to 255 event values.
	/// </summary>
	internal enum CdrSystemEventType : ushort {

		/// <summary>
		/// ILLEGAL_FIRST (0) and ILLEGAL_LAST (53) enclose the contiguous values 1 through 52, so
		/// the test 0 &lt; v &lt; 53 covers every event member between them.
		/// </summary>
		CDR_EVENT_ILLEGAL_FIRST = 0,

		//these events will always be written to Patient Data
		CDR_EVENT_SECTOR_COUNT  = 1,
		CDR_EVENT_START_PATIENT_DATA_RECORDING = 2,
		CDR_EVENT_STOP_PATIENT_DATA_RECORDING = 3,
		CDR_EVENT_ERASE_PATIENT_DATA = 4,
		CDR_EVENT_PATIENT_SECTOR_SYNC = 5,
		CDR_EVENT_PATIENT_DATA = 6,

		//changes to parameter structures
		CDR_EVENT_USER_CONFIGURATION = 7,
		CDR_EVENT_DEVICE_CONFIGURATION = 8,
		CDR_EVENT_MFG_TEST_CONFIGURATION = 9,
		CDR_EVENT_MISC_CONFIGURATION = 10,
		CDR_EVENT_SELF_TEST_CONFIGURATION = 11,

		//PST (update in Device Data)
		CDR_EVENT_ST_STARTED = 12,
		CDR_EVENT_BATTERY_INSERTION_PST_RESULTS = 13,
		CDR_EVENT_PIT_RESULTS = 14,
		CDR_EVENT_POST_FAIL_RESULTS = 15,
		CDR_EVENT_DAILY_PST_RESULTS = 16,
		CDR_EVENT_WEEKLY_PST_RESULTS = 17,
		CDR_EVENT_MONTHLY_PST_RESULTS = 18,

		//RTST
		CDR_EVENT_BATTERY_CAPACITY_RTST_RESULTS = 19,
		CDR_EVENT_VOLTAGE_REFERENCE_RTST_RESULTS = 20,
		CDR_EVENT_POWER_SUPPLIES_RTST_RESULTS = 21,
		CDR_EVENT_CHARGER_RTST_RESULTS = 22,
		CDR_EVENT_FRONT_END_RTST_RESULTS = 23,
		CDR_EVENT_MONITOR_RTST_RESULTS = 24,
		CDR_EVENT_SOFTWARE_RTST_RESULTS = 25,
		CDR_EVENT_PST_PASSED = 26,

		CDR_EVENT_ST_TERMINATION = 27,
		CDR_EVENT_ST_ABORT_REASON = 28,
		CDR_EVENT_PST_ABORT_TEMPERATURE = 29,

		//life cycle events (update in Device Data) 
		CDR_EVENT_PSM_DECISION = 30,

		CDR_EVENT_PAS_DECISION = 31,
		CDR_EVENT_ANALYSIS = 32,
		CDR_EVENT_BUTTON_DECISION = 33,
		CDR_EVENT_CARTRIDGE_DECISION = 34,
		CDR_EVENT_POWER_ON = 35,
		CDR_EVENT_POWER_OFF  = 36,
		CDR_EVENT_TRAINING = 37,
		CDR_EVENT_MODE_DECISION = 38,

		//Data retrieval (update in Device Data)
		CDR_EVENT_RETRIEVE = 39,
		CDR_EVENT_RETRIEVAL_STARTED = 40,
		CDR_EVENT_RETRIEVAL_ENDED = 41,
		CDR_EVENT_RETRIEVE_DEVICE_INFO = 42,

		//handling errors
		CDR_EVENT_ERROR_HANDLER = 43,

		//charging and shock delivery
		CDR_EVENT_CHARGER_STATE = 44,
		CDR_EVENT_CHARGER_DISARMED = 45,
		CDR_EVENT_SHOCK_INITIATED = 46,
		CDR_EVENT_SHOCK_STATUS = 47,
		CDR_EVENT_CHARGER_ERROR = 48,

		CDR_EVENT_CONTROL_AED_STATE = 49,

		//wake up transition
		CDR_EVENT_PADS_CONNECTOR_DECISION = 50,
		CDR_EVENT_PEDS_KEY_DECISION = 51,

		CDR_EVENT_THERAPY_MODE_CHANGE = 52,

		/// <summary>
		/// A new event numbered 53 would collide with ILLEGAL_LAST, so this bound has to move up
		/// with any addition.
		/// </summary>
		CDR_EVENT_ILLEGAL_LAST = 53,

		/// <summary>
		/// 255 sits at the top of the byte range, below the two record types.
		/// </summary>
		CDR_EVENT_ILLEGAL_HIGH = 255,

		/// <summary>Record types of the device information and configuration records, above the event byte range.</summary>
		SystemInfoRecord = 256,
		SystemConfigurationData = 257,

	}

	/// <summary>
	/// CprPromptType and the three CPR enums after it start at 1, so 0 names no member of any of
	/// them.
	/// </summary>
	internal enum CprPromptType : short {
		CPR_SHORT = 1,
		CPR_LONG = 2,
		CPR_SHORT_COACH = 3,
		CPR_LONG_COACH = 4
	}
	internal enum CprVentPromptType : short {
		CPR_PROMPT_WITH_VENT = 1,
		CPR_PROMPT_NO_VENT = 2,
	}
	/// <summary>
	/// Each value equals the rate itself, so casting to short gives 80 or 100 directly.
	/// </summary>
	internal enum CprCompressionRateType : short {
		CPR_COMPRESSION_RATE_80 = 80,
		CPR_COMPRESSION_RATE_100 = 100,
	}
	internal enum CprCompressionRatioType : short {
		CPR_RATIO_1 = 1,
		CPR_RATIO_2 = 2,
		CPR_RATIO_3 = 3,
	}

	// mPInputType
	internal enum EmsPromptType : short {
		/// <summary>
		/// EMS_PROMPT_NONE is 4, not 0, so a zero field matches no member of this enum.
		/// </summary>
		EMS_PROMPT_ON = 1,
		EMS_PROMPT_ON_AND_START = 2,
		EMS_PROMPT_START = 3,
		EMS_PROMPT_NONE = 4,
	}

	// mPInputType
	internal enum ZRangeType : int {
		Low = 0,
		Mid,
		Hi
	};

	// HS1-MRM 013 Table 16.12
	// Zentevik.HS1.FR2.settings.exe.config
	// eventListPasParameters
	internal enum PasDecisionType : ushort {
		PAS_SHOCK = 0,
		PAS_NO_SHOCK,
		PAS_ARTIFACT,
		PAS_ERROR
	}
	// mPInputType
	internal enum ShockSeriesType : short {
		/// <summary>
		/// Each series value equals its number, 1 to 4.
		/// </summary>
		SHOCK_SERIES_1 = 1,
		SHOCK_SERIES_2 = 2,
		SHOCK_SERIES_3 = 3,
		SHOCK_SERIES_4 = 4
	}

	// mPInputType
	internal enum ShockSeriesIntervalType : short {
		SHOCK_INTERVAL_INFINITE = -1,
		SHOCK_INTERVAL_1 = 60,
		SHOCK_INTERVAL_2 = 120
	}

	// mPInputType
	internal enum PauseIntervalType : short {
		/// <summary>
		/// Names and values scale differently: each step adds 5 to the suffix but 30 to the value
		/// (PAUSE_INTERVAL_05 = 30, PAUSE_INTERVAL_20 = 120), so the number cannot be read off the
		/// name.
		/// </summary>
		PAUSE_INTERVAL_05 = 30,
		PAUSE_INTERVAL_10 = 60,
		PAUSE_INTERVAL_15 = 90,
		PAUSE_INTERVAL_20 = 120,
		PAUSE_INTERVAL_25 = 150,
		PAUSE_INTERVAL_30 = 180
	}

	// mPInputType
	internal enum PauseType : short {
		/// <summary>
		/// PROTOCOL_STANDARD_NSA is 0, so a zero field reads as the standard protocol.
		/// </summary>
		PROTOCOL_STANDARD_NSA = 0,
		PROTOCOL_SMART_NSA = 1,
	}

	// mPInputType
	internal enum SpeakerVolumeType : short {
		/// <summary>
		/// Volume levels run from 1 to 8, with no 0.
		/// </summary>
		VOL_1 = 1,
		VOL_2 = 2,
		VOL_3 = 3,
		VOL_4 = 4,
		VOL_5 = 5,
		VOL_6 = 6,
		VOL_7 = 7,
		VOL_8 = 8
	}

	// mPInputType
	internal enum CartridgeType : ushort {
		/// <summary>
		/// CARTRIDGE_NONE is 0, so an enum field left at its default reads as no cartridge. Values
		/// 1 to 12 are contiguous.
		/// </summary>
		CARTRIDGE_NONE = 0,
		CARTRIDGE_ADULT = 1,
		CARTRIDGE_PED = 2,
		CARTRIDGE_TRAINER_ADULT = 3,
		CARTRIDGE_TRAINER_PED = 4,
		CARTRIDGE_FAT = 5,
		CARTRIDGE_INVALID = 6,
		CARTRIDGE_PARTIAL_ADULT = 7,
		CARTRIDGE_PARTIAL_PED = 8,
		CARTRIDGE_UNRECOGNIZABLE = 9,
		CARTRIDGE_TRAINING_CONNECTOR = 10,
		CARTRIDGE_PEDS_KEY = 11,
		CARTRIDGE_TRAIN_AND_PED = 12
	}
}
