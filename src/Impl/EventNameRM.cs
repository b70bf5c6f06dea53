/*
 * Supplies the monitor event name resource table to RM's shared lookup code. A null culture makes
 * RM fall back to the thread's current culture.
 */
using System.Globalization;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// Get a string of event name for active locale.
	/// </summary>
	internal class EventNameRM : RM
	{
		private const string ResourceName = "Zentevik.LanmeBex.DataSDK.Impl.Resource.MonitorEventName";

		static EventNameRM()
		{
			sRm = new System.Resources.ResourceManager(
				ResourceName,
				typeof(EventNameRM).Assembly);
		}

		public EventNameRM() : this(null)
		{
		}

		public EventNameRM(CultureInfo culture) : base(culture)
		{
		}
		#region internal implementation

		protected override System.Resources.ResourceManager RscMgr
		{
			get { return sRm; }
		}
		/// <summary>
		/// One static manager serves every instance. It is created once in the static constructor.
		/// </summary>
		static private System.Resources.ResourceManager sRm;
		#endregion
	}
}
