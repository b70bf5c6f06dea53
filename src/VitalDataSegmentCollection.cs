namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides VitalDataSegments.
	/// </summary>
	public sealed class VitalDataSegmentCollection : Collection_CommonImpl<IVitalDataSegment>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:VitalDataSegmentCollection" />.
		/// </summary>
		public VitalDataSegmentCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:VitalDataSegmentCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public VitalDataSegmentCollection(VitalDataSegmentCollection another) { Add(another); }
	}
}
