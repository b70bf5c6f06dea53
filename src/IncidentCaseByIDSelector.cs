using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// literally a function object that takes a case and returns a bool
	/// true when the case id equals one of the given ids, ignoring case
	/// </summary>
	public sealed class IncidentCaseByIDSelector
	{
		string[] mIds;
		
		public IncidentCaseByIDSelector(params string[] ids) {
			// A null id list matches no case.
			if (ids != null) mIds = ids; else mIds = new string[] {};
		}
		
		public bool matchCaseID(IIncidentCase c) {
			string case_id = c.IncidentCaseId;
			foreach (string id in mIds)
				if (String.Compare(case_id, id, true) == 0) return true;
			return false;
		}
	}
}
