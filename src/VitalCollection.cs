namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides Vitals.
	/// </summary>
	public sealed class VitalCollection : Collection_CommonImpl<IVital>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:VitalCollection" />.
		/// </summary>
		public VitalCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:VitalCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public VitalCollection(VitalCollection another) { Add(another); }

		/// <summary>
		/// Used to cast a VitalCollection to a MeasurementCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MeasurementCollection(VitalCollection src)
		{
			MeasurementCollection result = new MeasurementCollection();
			result.ConvertFrom(src);
			return result;
		}
	}
}
