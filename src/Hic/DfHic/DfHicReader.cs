using System;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.Hic.DfHic {
    /// <summary>
    /// "IAR"-bound HIC access - assuming an IAR based implementation - a folder of many files
    /// Each member has a 
    ///   name - used as an identifier
    ///   size - used to control the file seek operation
    ///   data - mutable (read and write) subbuffer operations of data within the member
    /// </summary>
    internal class DfHicReader: HicReaderBase {
        /// <summary>
        /// Provides read-only access to a hic.  Collection initialized to contain meta-data 
        /// about hic members (Name, Size).
        /// </summary>
        public DfHicReader(string hic_name): base(hic_name) {
            // Throws DirectoryNotFoundException if the hic folder does not exist.
            mHicName = hic_name;
            // validate directory exists:
            mHic = new DirectoryInfo( hic_name);
            if( !mHic.Exists) {
                Exception fnf = new DirectoryNotFoundException("DfHicReader.ctor: Hic '" + hic_name + "' not found");
                TraceLog.LogException(fnf);
                throw fnf;
            }
            // load the name and size of all sub-dirs and files:
            LoadMemberInfos(mHic, "");
        }
        /// <summary>
        /// Recurses through subfolders. At the root p is empty, so nested members are named with a
        /// leading backslash, as in "\sub\a.wav".
        /// </summary>
        private void LoadMemberInfos(DirectoryInfo d, string p) {
            FileInfo[] fis = d.GetFiles();
            foreach( FileInfo fi in fis) {
                mHicMembers.Add( new HicMember( p.Length == 0 ? fi.Name : p + @"\" + fi.Name, (Int32) fi.Length));
            }
            DirectoryInfo[] dds = d.GetDirectories();
            foreach(DirectoryInfo di in dds) {
                LoadMemberInfos( di, p + @"\" + di.Name);
            }
        }

        private FileInfo GetFileInfo(int idx) {
            string fullpath = mHicName + Path.DirectorySeparatorChar + this[idx].Replace('\\', Path.DirectorySeparatorChar);
            FileInfo fi = new FileInfo( fullpath);
            return fi;
        }

        // Actions:
        public override bool Extract(int index, string target_file, string target_directory) {
            string fn = this[index];
            // A null target keeps the member name.
            if( target_file == null) {
                target_file = fn;
            }
            string target_path = target_directory + Path.DirectorySeparatorChar + target_file.Replace('\\', Path.DirectorySeparatorChar);
            string source_path = mHic.FullName + Path.DirectorySeparatorChar + fn.Replace('\\', Path.DirectorySeparatorChar);
            try {
                // Overwrites an existing target. A failure is logged and returns false.
                File.Copy( source_path, target_path, true);
            }
            catch(Exception ex) {
                TraceLog.LogError("DfHicReader.Extract from {0} to {1}, Exception {2}", source_path, target_path, ex);
                return false;
            }
            return true;
        }
        public override bool Extract(string member_name, string target_name, string target_directory) {
            int idx = IndexOf(member_name);
            // An unknown member name returns false without copying.
            return idx != -1 && Extract( idx, target_name, target_directory);
        }
        public override int GetData(int index, int file_offset, int length, ref byte[] buf) {
            using(Stream fs = GetStream(index)) {
                if( fs != null) {
                    fs.Seek( file_offset, SeekOrigin.Begin);
                    // buf is replaced only when too small, so it may be longer than length. The
                    // return value is the count actually read, and 0 when the member file is
                    // missing.
                    if( buf == null || buf.Length < length) {
                        buf = new byte[length];
                    }
                    return fs.Read( buf, 0, length);
                }
            }
            return 0;
        }
        /// <summary>
        /// This call returns null if there is an error obtaining data from the file.
        /// </summary>
        public override Stream GetStream( int index) {
            FileInfo fi = GetFileInfo(index);
            if( fi.Exists) {
                return fi.OpenRead();
            }
            return null; 
        }

        private string mHicName;
        private DirectoryInfo mHic;
    }
}
