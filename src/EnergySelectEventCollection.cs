namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides EnergySelectEvents.
	/// </summary>
	public sealed class EnergySelectEventCollection : Collection_CommonEvent<IEnergySelectEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:EnergySelectEventCollection" />.
		/// </summary>
		public EnergySelectEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:EnergySelectEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public EnergySelectEventCollection(EnergySelectEventCollection another) { Add(another); }

		/// <summary>
		/// Used to cast an EnergySelectEventCollection to a MonitorEventCollection.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator MonitorEventCollection(EnergySelectEventCollection src)
		{
			MonitorEventCollection result = new MonitorEventCollection();
			result.ConvertFrom(src);
			return result;
		}

		/// <summary>
		/// Used to cast a MonitorEventCollection to an EnergySelectEventCollection; the events that are not IEnergySelectEvent are left out.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator EnergySelectEventCollection(MonitorEventCollection src)
		{
			EnergySelectEventCollection result = new EnergySelectEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}
}
