using System;
using System.Configuration;

namespace Zentevik.LanmeBex.DataSDK.Common
{
    /// <summary>
    /// Application Configuration File Utility Class
    /// </summary>
    internal static class AppConfigUtil
    {
        /// <summary>
        /// Gets the app setting.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="default_value">The default_value.</param>
        /// <returns></returns>
        public static string GetAppSetting(string key, string default_value)
        {
            string[] aValues = GetAppSettingValues(key);

            if ((aValues == null) || (aValues.Length == 0))
            {
                return default_value;
            }

            // If a key yields several values, only the first one is used.
            return aValues[0];
        }

        /// <summary>
        /// Gets the app setting.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="default_value">if set to <c>true</c> [default_value].</param>
        /// <returns></returns>
        public static bool GetAppSetting(string key, bool default_value)
        {
            // A missing key comes back as null here and goes straight to the default.
            string setting_value = GetAppSetting(key);
            if (setting_value != null)
            {
                // Matching ignores surrounding whitespace and letter case, so " TRUE " counts as
                // true. Any other text, such as "1" or "yes", falls through to the default.
                setting_value = setting_value.Trim().ToLowerInvariant();

                switch (setting_value)
                {
                    case "true": return true;
                    case "false": return false;
                }
            }
            return default_value;
        }

        /// <summary>
        /// Gets the app setting.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public static string GetAppSetting(string key)
        {

            // The cast selects the string overload, so a missing key gives null rather than a bool
            // default.
            return GetAppSetting(key, (string)null);
        }

        /// <summary>
        /// Gets the app setting values.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public static string[] GetAppSettingValues(string key)
        {
            System.Collections.Specialized.NameValueCollection theAppSettings = ConfigurationManager.AppSettings;
            // NameValueCollection.GetValues returns null when the key is absent. Callers must
            // allow for a null array as well as an empty one.
            return theAppSettings.GetValues(key);
        }
    };
}
