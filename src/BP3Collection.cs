namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides BP3 readings.
	/// </summary>
	public sealed class BP3Collection : Collection_CommonImpl<IBP3>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:BP3Collection" />.
		/// </summary>
		public BP3Collection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:BP3Collection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public BP3Collection(BP3Collection another) { Add(another); }
	}
}
