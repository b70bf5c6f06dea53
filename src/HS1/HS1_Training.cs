using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// The HS1_Training decodes event named EVENT_TRAINING in HS1.
	/// </summary>
	internal class HS1_Training : HS1_BaseStruct
	{
		/// <summary>
		/// Constructs and decodes an instance of HS1_Training
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		public HS1_Training(byte[] ev_data)
		{
			// The layout is a two-byte training mode, a one-byte flag, then a two-byte scenario,
			// which is 5 bytes in total.
			CheckDataLength(5, ev_data);
			int offset = 0;
			TrainingMode = BigEndian.ToInt16(ev_data, ref offset);
			// The flag is a single byte, unlike the two-byte flag in the mode event, so offset
			// moves by 1 here and the scenario starts at byte 3.
			BeginFlag = ev_data[offset++] != 0;
			Scenario = BigEndian.ToInt16(ev_data, ref offset);
		}

		/// <summary>
		/// Contains the type of training selected.
		/// </summary>
		/// <remarks>
		/// packet name of type 4 training mode enter
		/// firmware defined values
		///	  oxygen					  = 7
		///	  power_train 				  = 6
		///	  pads_skills_technique_train = 3
		///	  rcep 						  = 4
		///	  pads_BLS 					  = 0
		///  power_onwards				  = 1
		///	  pads_ALS 					  = 2
		///	  scenario_train 			  = 5
		/// </remarks>
		public readonly short TrainingMode;


		/// <summary>
		///	  scenario of type 2 mode of the device
		/// </summary>
		/// <remarks>
		///	  SCENARIO_UNDEFINED = 0,
		///	  NO_PROMPT_SCENARIO,
		///	  PROMPT_PAD_SITUATION_ONLY,
		///	  OPTIMAL_SCENARIO
		///	  firmware defines the type of scenario vlaues as follows
		///	  neither		= 0
		///	  prompt_only 	= 2
		///	  prompt_hands 	= 1
		///	  both 			= 3
		/// </remarks>
		public readonly short Scenario;

		/// <summary>
		/// Indicate whether this device got attected into the mode.
		/// If it's true, the deivce attected into the mode, otherwise the device attected out of the mode.
		/// </summary>
		public readonly bool BeginFlag;
	}
}
