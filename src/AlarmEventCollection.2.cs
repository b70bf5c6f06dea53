namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides AlarmEvents of all kinds.
	/// </summary>
	public sealed class AlarmEventCollection : Collection_CommonEvent<IAlarmEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:AlarmEventCollection" />.
		/// </summary>
		public AlarmEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:AlarmEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public AlarmEventCollection(AlarmEventCollection another) { Add(another); }
	}
}
