namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides TimeRanges.
	/// </summary>
	public sealed class TimeRangeCollection : Collection_CommonImpl<TimeRange>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:TimeRangeCollection" />.
		/// </summary>
		public TimeRangeCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TimeRangeCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public TimeRangeCollection(TimeRangeCollection another) { Add(another); }
	}
}
