using System.Globalization;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// Wrappers for units notation resources
	/// </summary>
	internal class MeasurementUnitNotationeRM : RM
	{
		private const string ResourceName = "Zentevik.LanmeBex.DataSDK.Impl.Resource.MeasurementUnitNotation";

		static MeasurementUnitNotationeRM()
		{
			// The name must match the embedded resource's manifest name exactly.
			sRm = new System.Resources.ResourceManager(
				ResourceName,
				typeof(MeasurementUnitNotationeRM).Assembly);
		}

		public MeasurementUnitNotationeRM() : this(null)
		{
		}

		public MeasurementUnitNotationeRM(CultureInfo culture) : base(culture)
		{
		}
		#region internal implementation

		protected override System.Resources.ResourceManager RscMgr
		{
			get { return sRm; }
		}
		static private System.Resources.ResourceManager sRm;
		#endregion

		/// <summary>
		/// Returns exact same thing as GetString(((MeasurementUnit)).ToString()).
		/// </summary>
		/// <param name="u"></param>
		/// <returns></returns>
		/// <remarks>Make sure toString() returns exact same string values as resource name keys.</remarks>
		public string GetString(MeasurementUnit u)
		{
			// The enum member name is used as the key, so renaming an enum member breaks its
			// translation; a missing key returns the name itself.
			return GetString(u.ToString());
		}
	}
}
