using System;
using System.Collections;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	/// <summary>
	/// Defines that measurement parameters contained in a 12-lead ECG record
	/// </summary>
	internal interface IMeasurement12
	{
		/// <summary>
		/// Used by process to query and format measurements
		/// </summary>
		string Version { get; }
		/// <summary>
		/// Heart rate results
		/// </summary>
		string HR { get; }
		/// <summary>
		/// P Interval results
		/// </summary>
		string PR { get; }
		/// <summary>
		/// QRS duration results
		/// </summary>
		string QrsDur { get; }
		/// <summary>
		/// Corrected Q-T intercal results
		/// </summary>
		string Qt { get; }
		/// <summary>
		/// Calculated Q_T interval based on input Value
		/// </summary>
		string Qtc { get; }
		/// <summary>
		/// P axis results
		/// </summary>
		string Paxis { get; }
		/// <summary>
		/// Q_R_S axis results
		/// </summary>
		string Qaxis { get; }
		/// <summary>
		/// T axis results
		/// </summary>
		string Taxis { get; }
	}
	/// <summary>
	/// Define the algorithm parameters and interpretation statement contained in a 12-lead ECG
	/// </summary>
	internal interface IAlg12
	{
		/// <summary>
		/// Algorithm name
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Algorithm version
		/// </summary>
		string Version { get; }
		/// <summary>
		/// Severity, "emergent" or "routine"
		/// </summary>
		string Serverity { get; }
		/// <summary>
		/// 12-Lead over-read drtails
		/// </summary>
		string MdSignature { get; }
		/// <summary>
		/// Interpretation statement
		/// </summary>
		System.Collections.Generic.IList<IInterpretation> Interpretations { get; }
		/// <summary>
		/// Compound version contains measurement and algorithm versions
		/// </summary>
		/// <param name="mea_version"></param>
		/// <returns></returns>
		string BuildCompositeVersion(string mea_version);

		/// <summary>
		/// Symptoms for interpretation
		/// </summary>
		string Symptoms { get; }
		/// <summary>
		/// Medical History for interpretation
		/// </summary>
		string MedicalHistories { get; }
	}
}
