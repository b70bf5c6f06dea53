using System.Collections;
using System.Globalization;
namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	/// <summary>
	/// Container for all parts of the 12-lead ECG data document.
	/// </summary>
	internal interface IData12
	{
		/// <summary>
		/// User interface language and country code like en-US.
		/// </summary>
		System.Globalization.CultureInfo Locale { get; set; }
		/// <summary>
		/// Data interpretation language and country code like en-US.
		/// </summary>
		System.Globalization.CultureInfo DataLocale { get; }
		/// <summary>
		/// Patient related informations.
		/// </summary>
		IPatient12 Patient { get; }
		/// <summary>
		/// Brief report information.
		/// </summary>
		IReportInfo12 ReportInfo { get; }
		/// <summary>
		/// Information about acquisition.
		/// </summary>
		IAcqInfo AcqInfo { get; }
		/// <summary>
		/// 12-Lead measurements list.
		/// </summary>
		IMeasurement12 Measurements { get; }
		/// <summary>
		/// List with interpretation information for all algorithm versions.
		/// </summary>
		System.Collections.Generic.IList<IAlg12> Algs { get; }
		/// <summary>
		/// 12-Lead ECG waveform and signal informations.
		/// </summary>
		IECG12 ECGData { get; }

		/// <summary>
		/// Retrieve user defined information. Information label is case sensitive.
		/// </summary>
		/// <param name="label">name of user defined information that is to be fetched</param>
		/// <returns>value string</returns>
		string GetUserDefine(string label);
		/// <summary>
		/// XML data schema version.
		/// </summary>
		SchemaVersion DataSchemaVersion { get; }
	}
	/// <summary>
	/// Unknown is 0, so an unset or unrecognized schema reads as Unknown; later members take 1 and
	/// 2 by position.
	/// </summary>
	internal enum SchemaVersion : int
	{
		Unknown = 0,
		Sierra103,
		/// <summary>
		/// Zentevik revised schema version 1.04
		/// </summary>
		Zentevik104
	}
}
