using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A device's loader: finds its cases, imports them into a data store and reads them back.
	/// </summary>
	internal interface ICaseLoader
	{
		/// <summary>
		/// Loaders are tried in ascending order of Priority.
		/// </summary>
		int Priority { get; }

		/// <summary>
		/// level is how many levels of sub-folders to search.
		/// </summary>
		CaseCandidateCollection FerretForCases(string path, int level);

		/// <summary>
		/// Null when the file is not of this loader's device.
		/// </summary>
		IIncidentCase LoadIncidentCase(string hic_file);

		bool LoadExternalCaseData(string data_store, string ext_path, string ext_file, string case_id, out string data_store_file);

		/// <summary>
		/// overriding_start_time, when not null, replaces the device's start time of the case.
		/// </summary>
		bool LoadExternalCaseData(string data_store, string ext_path, string ext_file, string case_id, DateTime? overriding_start_time, out string data_store_file);
	}
}
