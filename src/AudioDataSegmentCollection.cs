namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides AudioDataSegments.
	/// </summary>
	public sealed class AudioDataSegmentCollection : Collection_CommonImpl<IAudioDataSegment>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:AudioDataSegmentCollection" />.
		/// </summary>
		public AudioDataSegmentCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:AudioDataSegmentCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public AudioDataSegmentCollection(AudioDataSegmentCollection another) { Add(another); }
	}
}
