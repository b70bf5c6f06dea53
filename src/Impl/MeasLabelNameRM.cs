/*
 * Supplies the measured-value label resource table to RM's lookup methods, optionally pinned to a
 * culture. With a null culture, RM uses the thread's current culture.
 */
using System.Globalization;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// Wrappers for measured-value label resources
	/// </summary>
	internal class MeasLabelNameRM : RM
	{
		private const string ResourceName = "Zentevik.LanmeBex.DataSDK.Impl.Resource.MeasLabelName";

		static MeasLabelNameRM()
		{
			sRm = new System.Resources.ResourceManager(
				ResourceName,
				typeof(MeasLabelNameRM).Assembly);
		}

		public MeasLabelNameRM() : this(null)
		{
		}

		public MeasLabelNameRM(CultureInfo culture) : base(culture)
		{
		}
		#region internal implementation

		protected override System.Resources.ResourceManager RscMgr
		{
			get { return sRm; }
		}
		/// <summary>
		/// Shared by all instances and built once by the static constructor.
		/// </summary>
		static private System.Resources.ResourceManager sRm;
		#endregion
	}
}
