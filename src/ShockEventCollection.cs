namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides ShockEvents.
	/// </summary>
	public sealed class ShockEventCollection : Collection_CommonEvent<IShockEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:ShockEventCollection" />.
		/// </summary>
		public ShockEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ShockEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public ShockEventCollection(ShockEventCollection another) { Add(another); }

		/// <summary>
		/// Used to cast a MonitorEventCollection to a ShockEventCollection; the events that are not IShockEvent are left out.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="src">The source.</param>
		public static explicit operator ShockEventCollection(MonitorEventCollection src)
		{
			ShockEventCollection result = new ShockEventCollection();
			result.ConvertFrom(src);
			return result;
		}
	}
}
