namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides 12-lead ECGs.
	/// </summary>
	public sealed class TwelveLeadECGCollection : Collection_CommonImpl<ITwelveLeadECG>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:TwelveLeadECGCollection" />.
		/// </summary>
		public TwelveLeadECGCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TwelveLeadECGCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public TwelveLeadECGCollection(TwelveLeadECGCollection another) { Add(another); }
	}
}
