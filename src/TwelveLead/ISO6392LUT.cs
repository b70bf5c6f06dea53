using System;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Maintains lookup tables for ISO639-2 language/culture names to 
    /// .NET equivalents
    /// </summary>
    internal static class ISO6392LUT
    {
        #region Data3FieldMaps
        /// <summary>
        /// Contains a lookup table of ISO6392 names to .NET language names,
        /// based on ISO639-1 [MSDN] or ISO639-2 [UCCSE] names,
        /// which ever is necessary (T-type only), according to language.iso639-2_code
        /// </summary>
        private static StringToClassLUT<string> sISO6392LanguageMap = new StringToClassLUT<string>();

        /// <summary>
        /// Contains a lookup table of ISO639-2 names to .NET culture names,
        /// based on ISO6392 and ISO639-2 [UCCSE] names,
        /// which ever is necessary (T-type only), according to language.iso639-2_code, 
        /// used for platform is Vista or beyond
        /// </summary>
        private static StringToClassLUT<string> sISO6392CultureMap = new StringToClassLUT<string>();

        /// <summary>
        /// Sets up the ISO 639-2 to .NET lookup tables
        /// </summary>
        static ISO6392LUT()
        {
            #region ISO639-2 -> .NET
            OperatingSystem os = System.Environment.OSVersion;

            // Both branches set the same culture names, so the OS version check does not change
            // the result.
            if (os.Platform == PlatformID.Win32NT && os.Version.Major >= 6)
            {
                //It seemes that zh-CHS and zh-CHT are not Language-Neutral names supported in XP,
                //Microsoft only supports zh-CHS and zh-CHT in Vista and beyond versions.
                //MSDN: http://msdn.microsoft.com/en-us/library/system.glob.culturetypes.aspx#Y414
                sISO6392CultureMap.mLUT["zho"] = "zh-CHS";
                sISO6392CultureMap.mLUT["chi"] = "zh-CHT";
            }
            else
            {
                sISO6392CultureMap.mLUT["zho"] = "zh-CHS";
                sISO6392CultureMap.mLUT["chi"] = "zh-CHT";
            }
            // Both bibliographic and terminology codes are listed where they differ, such as chi
            // and zho.
            sISO6392LanguageMap.mLUT["cze"] = "cs";
            sISO6392LanguageMap.mLUT["zho"] = "zh";
            sISO6392LanguageMap.mLUT["chi"] = "zh";
            sISO6392LanguageMap.mLUT["dan"] = "da";
            sISO6392LanguageMap.mLUT["dut"] = "nl";
            sISO6392LanguageMap.mLUT["eng"] = "en";
            sISO6392LanguageMap.mLUT["fin"] = "fi";
            sISO6392LanguageMap.mLUT["fre"] = "fr";
            sISO6392LanguageMap.mLUT["ger"] = "de";
            sISO6392LanguageMap.mLUT["gre"] = "el";
            sISO6392LanguageMap.mLUT["ita"] = "it";
            sISO6392LanguageMap.mLUT["jpn"] = "ja";
            sISO6392LanguageMap.mLUT["nor"] = "no";
            sISO6392LanguageMap.mLUT["pol"] = "pl";
            sISO6392LanguageMap.mLUT["por"] = "pt";
            sISO6392LanguageMap.mLUT["rus"] = "ru";
            sISO6392LanguageMap.mLUT["spa"] = "es";
            sISO6392LanguageMap.mLUT["swe"] = "sv";
            #endregion
        }
        #endregion
        /// <summary>
        /// Looks up .NET language/culture equivalents to the given ISO639-2 3-char 
        /// language/culture code names in sISO6392LanguageMap by finding matching Name fields.
        /// </summary>
        /// <param name="s">String to search for</param>
        /// <returns>Corresponding language/culture name if found, original string if no match found</returns>
        public static string LookupLanguage(string s)
        {
            // Only three-character codes are looked up; other input, including null, is returned
            // unchanged.
            if (s != null && s.Length == 3)
            {
                return sISO6392LanguageMap.Lookup(s);
            }
            return s;
        }

        /// <summary>
        /// Looks up .NET culture equivalents to the given ISO639-2 3-char 
        /// culture code names in sISO6392CultureMap by finding matching Name fields.
        /// If there is no such entry in CultureMap, fallback to language lookup.
        /// </summary>
        /// <param name="s">String to search for</param>
        /// <returns>Corresponding language/culture name if found, original string if no match found</returns>
        public static string LookupCulture(string s)
        {
            if (s != null && s.Length == 3)
            {
                // Falls back to the language map when the code has no culture entry.
                return sISO6392CultureMap.Lookup(s) ?? sISO6392LanguageMap.Lookup(s);
            }
            return s;
        }
    }
}
