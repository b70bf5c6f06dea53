namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	/// <summary>
	/// Defines the interpretation of the 12-lead ECG.
	/// </summary>
	internal interface IInterpretation
	{
		/// <summary>
		/// Hierachical code, like "501.1.1.1.", all valid Code are defined in "interpretation_source.xml"
		/// </summary>
		string Code { get; }

		/// <summary>
		/// Left statement sentence
		/// </summary>
		string LeftStatement { get; }

		/// <summary>
		/// Right statement sentence; opotional
		/// </summary>
		string RightStatement { get; }
	}
}
