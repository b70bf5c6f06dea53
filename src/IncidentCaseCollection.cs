using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides IncidentCases.
	/// </summary>
	public sealed class IncidentCaseCollection : Collection_CommonImpl<IIncidentCase>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:IncidentCaseCollection" />.
		/// </summary>
		public IncidentCaseCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:IncidentCaseCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public IncidentCaseCollection(IncidentCaseCollection another) { Add(another); }

		/// <summary>
		/// Filters by an arbitrary condition into a new IncidentCaseCollection.
		/// </summary>
		public IncidentCaseCollection Select(Predicate<IIncidentCase> predicate)
		{
			IncidentCaseCollection result = new IncidentCaseCollection();
			Select(predicate, result);
			return result;
		}
	}
}
