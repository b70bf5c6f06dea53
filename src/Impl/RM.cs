using System.Globalization;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Resources;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// Each subclass supplies one shared static ResourceManager; instances differ only in the
	/// culture they use.
	/// </summary>
	internal abstract class RM
	{
		protected CultureInfo mCultureInfo;

		abstract protected System.Resources.ResourceManager RscMgr { get; }

		public CultureInfo LocaleCulture
		{
			get { return mCultureInfo; }
			set { mCultureInfo = value; }
		}

		protected RM(System.Globalization.CultureInfo culture)
		{
			LocaleCulture = culture;
		}

		/// <summary>
		/// This method simply calls the approperite ResourceManager's method with
		/// culture supplied by the client.
		/// Notice that this intend to use with the actually resources where the
		/// Zentevik.LanmeBex.DataSDK.Impl.Resource.* resource files
		/// read to the app-domain to use. In short, this method should be invoked only
		/// within the DataSDK assembly.
		/// The caller is repsonsible to make sure of using right resource.
		/// For example, a resource name, "DEFIB_ENERGY", does not exist
		/// in MonitorEventCaptionFormatString.resx,
		/// but in MonitorEventName.resx only.
		///
		/// Also, this method must be wrapped by an interface method(implementation-lock)
		/// to ensure backward compatibility because the derived class does not override
		/// the method always.
		/// See MonitorEvent.Caption and MonitorEvent.Name for examples.
		/// </summary>
		/// <param name="res">Name of resource to load</param>
		/// <returns>string returned by the ResourceManager.GetString call or
		/// null if res is null</returns>
		public string GetStringNoDefault(string res)
		{
			if (res == null)
			{
				return null;
			}

			string ret = null;
			try
			{
				System.Resources.ResourceManager rm = RscMgr;
				// A null culture falls back to ResourceManager's own current-UI-culture lookup.
				if (mCultureInfo != null)
				{
					ret = rm.GetString(res, mCultureInfo);
				}
				else
				{
					ret = rm.GetString(res);
				}
			}
			catch (System.Exception ex)
			{
				// Lookup failures are logged and return null instead of propagating.
				TraceLog.LogWarning("RM.GetString on '{0}', exception: {1}", res, ex);
			}

			return ret;
		}

		/// <summary>
		/// Convenience wrapper around GetStringNoDefault.  Return string.Empty if
		/// res is null or empty, the GetStringNoDefault result if it is not null,
		/// or res if GetStringNoDefault returns null.
		/// </summary>
		/// <param name="res">The resource name to pass to GetStringNoDefault</param>
		public virtual string GetString(string res)
		{
			if (string.IsNullOrEmpty(res))
			{
				return string.Empty;
			}

			string ret = GetStringNoDefault(res);
			if (ret == null)
			{
				// A missing resource gives back the key itself, so callers always get something
				// displayable.
				return res;
			}
			return ret;
		}

		/// <summary>
		/// Get a caption list
		/// </summary>
		/// <returns>entry string list</returns>
		public Dictionary<string, string> GetAllStrings()
		{
			Dictionary<string, string> ret = new Dictionary<string, string>();
			try
			{
				// With no culture set, CurrentCulture is used here while GetString uses the UI
				// culture, so the two can resolve to different languages.
				System.Resources.ResourceSet rs = RscMgr.GetResourceSet(
					mCultureInfo ?? System.Globalization.CultureInfo.CurrentCulture,
					true,
					true);
				if (rs != null)
				{
					foreach (System.Collections.DictionaryEntry de in rs)
					{
						// Throws if a resource value is not a string; the catch then returns
						// whatever entries were collected before it.
						ret.Add((string)de.Key, (string)de.Value);
					}
				}
			}
			catch (System.Exception e)
			{
				TraceLog.LogWarning("Error GetAllString in {0}, exception: {1}", GetType().Name, e);
			}

			return ret;
		}
	}
}
