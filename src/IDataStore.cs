using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A store of imported incident cases.
	/// </summary>
	public interface IDataStore
	{
		string Path { get; }
		IncidentCaseCollection IncidentCases { get; }
		int IncidentCaseCount { get; }

		/// <summary>
		/// Null when no case has the id.
		/// </summary>
		IIncidentCase GetCase(string case_id);

		IncidentCaseCollection GetCases(Predicate<IIncidentCase> predicate);
		bool DeleteCase(string case_id);

		/// <summary>
		/// Returns the number of cases deleted.
		/// </summary>
		int DeleteCases(Predicate<IIncidentCase> predicate);

		/// <summary>
		/// Drops the cached cases, so they are read again from the store.
		/// </summary>
		void Refresh();
	}
}
