using System;
using System.Collections.Generic;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.Hic {
    /// <summary>
    /// Base of the hic readers: looks members up by index or name in mHicMembers, which the derived
    /// reader fills; reading the member data is left to the derived reader.
    /// </summary>
    internal abstract class HicReaderBase: IHicReader {
        protected HicMemberCollection mHicMembers = new HicMemberCollection();
        private readonly string mHicName;

        protected HicReaderBase(string hic_name) {
            mHicName = hic_name;
        }
        public string HicName {
            get { return mHicName; }
        }
        public string this[int index] {
            get { return mHicMembers[index].Name; }
        }
        /// <summary>
        /// Names match whatever their slashes, a leading ".\" or "\" and their case. Returns -1
        /// for a name that is not a member.
        /// </summary>
        public int IndexOf(string name) {
            if( name != null) {
                string n = Normalize( name);
                for( int i=0; i<mHicMembers.Count; i++) {
                    if( string.Equals( Normalize( mHicMembers[i].Name), n, StringComparison.OrdinalIgnoreCase)) {
                        return i;
                    }
                }
            }
            return -1;
        }
        private static string Normalize(string name) {
            string n = name.Replace('/', '\\');
            if( n.StartsWith(@".\")) {
                n = n.Substring(2);
            }
            return n.TrimStart('\\');
        }
        public string[] MemberNames {
            get {
                string[] names = new string[ mHicMembers.Count];
                for( int i=0; i<names.Length; i++) {
                    names[i] = mHicMembers[i].Name;
                }
                return names;
            }
        }
        public int Count {
            get { return mHicMembers.Count; }
        }
        public int GetFileSize(int index) {
            return mHicMembers[index].Size;
        }
        /// <summary>
        /// Returns -1 for a name that is not a member.
        /// </summary>
        public int GetFileSize(string name) {
            int idx = IndexOf( name);
            return idx == -1 ? -1 : GetFileSize( idx);
        }
        /// <summary>
        /// Extracts every member under its own name and returns the number extracted.
        /// </summary>
        public int ExtractAll(string target_directory) {
            int n = 0;
            for( int i=0; i<mHicMembers.Count; i++) {
                if( Extract( i, null, target_directory)) {
                    n++;
                }
            }
            return n;
        }
        public abstract bool Extract(int index, string target_file, string target_directory);
        public abstract bool Extract(string member_name, string target_name, string target_directory);
        public int GetData(int index, ref byte[] buf) {
            return GetData( index, 0, GetFileSize( index), ref buf);
        }
        public abstract int GetData(int index, int file_offset, int length, ref byte[] buf);
        public abstract Stream GetStream(int index);
        /// <summary>
        /// ext includes the dot, as in ".s00"; the case is ignored. Null when no member has it.
        /// </summary>
        public string[] GetMembersOfExtension(string ext) {
            List<string> names = new List<string>();
            foreach( HicMember m in mHicMembers) {
                if( string.Equals( Path.GetExtension( m.Name), ext, StringComparison.OrdinalIgnoreCase)) {
                    names.Add( m.Name);
                }
            }
            return names.Count == 0 ? null : names.ToArray();
        }
    }
}
