using System.Globalization;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// Wrappers for monitor event caption format resources
	/// </summary>
	/// <remarks>This class must be wrapped by an interface methods of the public classes
	/// to ensure backward compatibility always
	/// because the derived class does not override the method always.</remarks>
	internal class EventCaptionFormatStringRM : RM
	{
		private const string ResourceName = "Zentevik.LanmeBex.DataSDK.Impl.Resource.MonitorEventCaptionFormatString";

		/// <summary>
		/// The ResourceManager is built once per type and shared by all instances.
		/// </summary>
		static EventCaptionFormatStringRM()
		{
			sRm = new System.Resources.ResourceManager(
				ResourceName,
				typeof(EventCaptionFormatStringRM).Assembly);
		}

		/// <summary>
		/// A null culture means lookups follow the thread's culture at call time.
		/// </summary>
		public EventCaptionFormatStringRM() : this(null)
		{
		}

		public EventCaptionFormatStringRM(CultureInfo culture) : base(culture)
		{
		}
		#region internal implementation

		protected override System.Resources.ResourceManager RscMgr
		{
			get { return sRm; }
		}
		static private System.Resources.ResourceManager sRm;
		#endregion
	}
}
