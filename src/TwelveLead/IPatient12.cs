namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	/// <summary>
	/// Defines the patient parameters
	/// </summary>
	internal interface IPatient12
	{
		/// <summary>
		/// Patient Name
		/// </summary>
		string PatientName { get; }
		/// <summary>
		/// Pateint ID
		/// </summary>
		string PatientID { get; }
		/// <summary>
		/// Patient gender
		/// </summary>
		string Gender { get; }
		/// <summary>
		/// Race
		/// </summary>
		string Race { get; }
		/// <summary>
		/// Age
		/// </summary>
		string Age { get; }
		/// <summary>
		/// Weight
		/// </summary>
		string Weight { get; }
		/// <summary>
		/// Height
		/// </summary>
		string Height { get; }
		/// <summary>
		/// Blood pressure as systole / diastole, Value = "na" means value is not available
		/// </summary>
		string BP { get; }
		/// <summary>
		/// 0=no, 2=yes, 1= unknown
		/// </summary>
		string PaceStatus { get; }
		/// <summary>
		/// Medication as a string
		/// </summary>
		string Medications { get; }
		/// <summary>
		/// Diagnosis as a string
		/// </summary>
		string Diagnosis { get; }
	}
}
