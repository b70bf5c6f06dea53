namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides VitalEvents of all kinds.
	/// </summary>
	public sealed class VitalEventCollection : Collection_CommonEvent<IVitalEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:VitalEventCollection" />.
		/// </summary>
		public VitalEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:VitalEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public VitalEventCollection(VitalEventCollection another) { Add(another); }
	}
}
