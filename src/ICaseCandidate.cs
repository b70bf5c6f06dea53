using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A case found in a device's data that can be loaded into a data store.
	/// </summary>
	public interface ICaseCandidate
	{
		string CandidateId { get; }
		string FolderPath { get; }
		string CaseFile { get; }
		string Source { get; }
		string ReferenceID { get; }
		string InstitutionName { get; }

		/// <summary>
		/// Defaults to CandidateId.
		/// </summary>
		string IncidentCaseId { get; set; }

		DateTime? IncidentTimestampByDevice { get; }

		/// <summary>
		/// The time set with SetTimestamp, else the device's time.
		/// </summary>
		DateTime? IncidentTimestamp { get; }

		void SetTimestamp(DateTime t);
		IDeviceInfo DeviceInfo { get; }

		/// <summary>
		/// Loads the case into the local data store; the forms without data_store or case_id use Api.LocalDataStore and IncidentCaseId.
		/// </summary>
		bool Load();

		bool Load(string case_id);
		bool Load(IDataStore data_store);
		bool Load(IDataStore data_store, string case_id);
	}
}
