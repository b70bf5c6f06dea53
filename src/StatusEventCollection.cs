namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides status events of all kinds; the status event interfaces share no base below IMonitorEvent.
	/// </summary>
	public sealed class StatusEventCollection : Collection_CommonEvent<IMonitorEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:StatusEventCollection" />.
		/// </summary>
		public StatusEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:StatusEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public StatusEventCollection(StatusEventCollection another) { Add(another); }
	}
}
