/*
 * Factory and housekeeping for hics stored as directories. Readers and writers are DfHicReader and
 * DfHicWriter, and a hic exists only if a directory of that name exists. Delete removes the
 * directory tree and logs rather than throws on failure. The list methods return names or full
 * paths of *.hic subdirectories, or an empty array when the folder is missing.
 */
using System;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Hic.DfHic;

namespace Zentevik.LanmeBex.DataSDK.Hic {
    internal static class HicUtility {
        public static IHicReader GetReader(string hic_name) {
            // DfHicReader throws DirectoryNotFoundException at once if the hic directory does not
            // exist.
            return new DfHicReader(hic_name);
        }
        internal static IHicWriter GetWriter(string hic_name) {
            // The writer creates nothing yet; the directory is made by its Create or stream Add.
            return new DfHicWriter(hic_name);
        }
        internal static HicMemberFilenameMap GetMemberFilenameMap() {
            return new HicMemberFilenameMap();
        }
        public static void Delete(string hic_name){
            DirectoryInfo di = new DirectoryInfo( hic_name);
            if( di.Exists) {
                try {
                    // Recursive delete: all members and subfolders go with the hic; errors are
                    // only logged.
                    di.Delete(true);
                }
                catch( Exception ex) {
                    TraceLog.LogError("Deleting Hic file {0}, exception {1}", hic_name, ex);
                }
            }
            else {
                TraceLog.LogWarning("Delete Hic file {0}, file does not exist", hic_name);
            }
        }
        public static bool Exists(string hic_name) {
            return Directory.Exists(hic_name);
        }
        public static string[] GetHicList(string path) {
            DirectoryInfo d = new DirectoryInfo( path);
            if( d.Exists) {
                // Hics are matched as subdirectories named *.hic, not as files.
                DirectoryInfo[] matches = d.GetDirectories( "*.hic");
                string[] result = new string[ matches.Length];
                for( int i=0; i<result.Length; i++) {
                    result[i] = matches[i].Name;
                }
                return result;
            }
            return new string[]{};
        }
        public static string[] GetHicPathList(string path) {
            DirectoryInfo d = new DirectoryInfo( path);
            if( d.Exists) {
                DirectoryInfo[] matches = d.GetDirectories( "*.hic");
                string[] result = new string[ matches.Length];
                for( int i=0; i<result.Length; i++) {
                    result[i] = matches[i].FullName;
                }
                return result;
            }
            return new string[]{};
        }
    }
}
