using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides Measurements.
	/// </summary>
	public sealed class MeasurementCollection : Collection_CommonImpl<IMeasurement>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:MeasurementCollection" />.
		/// </summary>
		public MeasurementCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:MeasurementCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public MeasurementCollection(MeasurementCollection another) { Add(another); }

		/// <summary>
		/// Filters by an arbitrary condition into a new MeasurementCollection.
		/// </summary>
		public MeasurementCollection Select(Predicate<IMeasurement> predicate)
		{
			MeasurementCollection result = new MeasurementCollection();
			Select(predicate, result);
			return result;
		}
	}
}
