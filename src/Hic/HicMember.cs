using System;
using System.Collections.Specialized;

namespace Zentevik.LanmeBex.DataSDK.Hic {
    /// <summary>
    /// This class contains the elements common to any directory or iar scheme hic.
    /// The name and size are found in the dir member directly for the Df hic, or in the HICMember element for the
    /// iar approach.
    /// </summary>
    internal class HicMember {
        public readonly string Name;        // Name used by caller to computer ID of hic member
        public readonly int Size;
        public readonly string NormalizedName;
        /// <summary>
        /// "relative_name" is the name of the file, possibly relative to the fix name, but with slash directions
        /// normalized and any relative dir stuff like ".\" removed.  Good for hic compares
        /// </summary>
        internal HicMember(string name, int size): this(name, size, name) {
        }
        /// <summary>
        /// NormalizedName drops a leading ".\" or "./" and uses backslashes, so "./audio/a.wav"
        /// becomes "audio\a.wav".
        /// </summary>
        internal HicMember(string name, int size, string relative_name) {
            Name = name;
            Size = size;
            if( relative_name.StartsWith(@".\") || relative_name.StartsWith("./")) {
                relative_name = relative_name.Substring(2);
            }
            NormalizedName = relative_name.Replace('/', '\\');
        }
        public override bool Equals(object obj) {
            if( !(obj is HicMember)) {
                return false;
            }
            return Equals( (HicMember) obj);
        }
        public bool Equals(HicMember another) {
            // Equality compares Name only, not NormalizedName or Size.
            return another != null && Name.Equals(another.Name);
        }
        public override int GetHashCode() {
            return base.GetHashCode ();
        }
    }
    internal class HicMemberCollection: System.Collections.Generic.List<HicMember> {
        public HicMemberCollection(): base() {
        }
    }
    // hic member filename map is used to manage both the root level hics, as well as sub-hics (in addMember Context)
    // maps targed file name (hic file level name - relative name with absolute file name of the source file
    internal class HicMemberFilenameMap: NameValueCollection {
        /// <summary>
        /// Keys are target member names and values are absolute source file names.
        /// </summary>
        public HicMemberFilenameMap():base(){
        }
    }
}
