/*
 * Checks and repairs strings for use as XML NCName-style names. The rule here is narrower than the
 * XML one: the first character must be a letter, and later characters may only be letters, digits,
 * '_', '-' or '.'. The repair helpers drop or replace other characters and add a prefix when the
 * result can't start a name.
 */
namespace Zentevik.LanmeBex.DataSDK.Xml {
    using System.Text;

    internal static class NCNameUtil {
        public static bool IsValidNCName(string s) {
            if (string.IsNullOrEmpty(s)) {
                return false;
            }
            // A leading digit, '_', '-' or '.' is rejected.
            if (!char.IsLetter(s[0])) {
                return false;
            }
            for (int i = 1; i < s.Length; i++) {
                char ch = s[i];
                if (ch != '_' && ch != '-' && ch != '.' && !char.IsLetter(ch) && !char.IsDigit(ch)) {
                    return false;
                }
            }
            return true;
        }
        public static string PrefixWithIff(string s, string prefix) {
            if (s == null) {
                return null;
            }
            if (s.Length == 0) {
                // An empty string becomes the prefix alone. The prefix itself is never checked.
                return prefix;
            }
            if (!char.IsLetter(s[0])) {
                return s.Insert(0, prefix);
            }
            return s;
        }

        /// <summary>
        /// Can shorten the text, possibly to empty, for example " ?" becomes "".
        /// </summary>
        public static string SqueezeOutIllegalChars(string s) {
            if (string.IsNullOrEmpty(s)) {
                return s;
            }

            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char ch in s) {
                if (ch == '_' || ch == '-' || ch == '.' || char.IsLetter(ch) || char.IsDigit(ch)) {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Keeps the length, one replacement per rejected character.
        /// </summary>
        public static string ReplaceIllegalChars(string s, char repl_char) {
            if (string.IsNullOrEmpty(s)) {
                return s;
            }

            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char ch in s) {
                if (ch == '_' || ch == '-' || ch == '.' || char.IsLetter(ch) || char.IsDigit(ch)) {
                    sb.Append(ch);
                }
                else {
                    sb.Append(repl_char);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Example with prefix "n": "12 lead" becomes "12lead" and then "n12lead".
        /// </summary>
        public static string SqueezeIllegalCharsAndPrefixIff(string s, string prefix) {
            s = SqueezeOutIllegalChars(s);
            return PrefixWithIff(s, prefix);
        }
    }
}
