using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK.Common
{
    /// <summary>
    /// String-keyed lookup table of reference values; keys match exactly (case-sensitive).
    /// </summary>
    internal class StringToClassLUT<T> where T : class
    {
        /// <summary>
        /// The table; filled by the owner.
        /// </summary>
        internal Dictionary<string, T> mLUT = new Dictionary<string, T>();

        /// <summary>
        /// Returns the value for key, or null when key is null, empty or not in the table.
        /// </summary>
        public T Lookup(string key)
        {
            T v;
            return !string.IsNullOrEmpty(key) && mLUT.TryGetValue(key, out v) ? v : null;
        }
    }
}
