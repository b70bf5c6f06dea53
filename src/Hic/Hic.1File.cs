/*
 * Helpers for hics stored as single files. Delete removes the file, only logging a failure and
 * warning when the file is absent. Exists checks for a file. The two list methods return the names
 * or full paths of *.hic files in a folder, or an empty array when the folder does not exist.
 */
using System;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.Hic {
    internal static class HicUtility1File {
        public static void Delete(string hic_name){
            FileInfo di = new FileInfo( hic_name);
            if( di.Exists) {
                try {
                    // A failed delete is logged and swallowed, so callers cannot tell from this
                    // call whether the file is gone.
                    di.Delete();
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
            return File.Exists( hic_name);
        }
        public static string[] GetHicList(string path) {
            DirectoryInfo d = new DirectoryInfo( path);
            if( d.Exists) {
                // Only top-level files matching *.hic are listed; subfolders are not searched.
                FileInfo[] matches = d.GetFiles( "*.hic");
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
                FileInfo[] matches = d.GetFiles( "*.hic");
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
