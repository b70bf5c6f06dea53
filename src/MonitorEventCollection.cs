using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides MonitorEvents of all kinds.
	/// </summary>
	public sealed class MonitorEventCollection : Collection_CommonEvent<IMonitorEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:MonitorEventCollection" />.
		/// </summary>
		public MonitorEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:MonitorEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public MonitorEventCollection(MonitorEventCollection another) { Add(another); }

		/// <summary>
		/// Filters by an arbitrary condition into a new MonitorEventCollection.
		/// </summary>
		public MonitorEventCollection Select(Predicate<IMonitorEvent> predicate)
		{
			MonitorEventCollection result = new MonitorEventCollection();
			Select(predicate, result);
			return result;
		}

		/// <summary>
		/// Select all events from the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventType desired.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public MonitorEventCollection Select(params MonitorEventType[] evs)
		{
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			return Select(selector.Select);
		}

		/// <summary>
		/// Exclude the collection with MonitorEventType.
		/// </summary>
		/// <param name="evs">The MonitorEventTypes.</param>
		/// <returns>The new, possibly empty instance of this type.</returns>
		public MonitorEventCollection Exclude(params MonitorEventType[] evs)
		{
			MonitorEventSelector selector = new MonitorEventSelector(evs);
			return Select(selector.Exclude);
		}
	}
}
