namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides CaseCandidates.
	/// </summary>
	public sealed class CaseCandidateCollection : Collection_CommonImpl<ICaseCandidate>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CaseCandidateCollection" />.
		/// </summary>
		public CaseCandidateCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:CaseCandidateCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public CaseCandidateCollection(CaseCandidateCollection another) { Add(another); }
	}
}
