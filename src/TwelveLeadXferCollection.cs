namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides 12-lead transfers.
	/// </summary>
	public sealed class TwelveLeadXferCollection : Collection_CommonImpl<ITwelveLeadXfer>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:TwelveLeadXferCollection" />.
		/// </summary>
		public TwelveLeadXferCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TwelveLeadXferCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public TwelveLeadXferCollection(TwelveLeadXferCollection another) { Add(another); }
	}
}
