/*
 * Imports an external SCPLite case into the local store as a single HIC file, and offers case
 * discovery that concrete subclasses implement. The index file named by the caller lists the
 * section files. Every listed file must exist inside the source directory, and each is added to a
 * member map that the HIC writer packs into a file named after the case id. An optional start time
 * is written into that file while the writer is still open. Discovery catches and logs its own
 * failures, while import failures propagate to the caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

using Zentevik.LanmeBex.DataSDK.Hic;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
   /// <summary>
   /// Subclasses supply the case-opening and directory-scanning parts; import and path checks are
   /// shared here.
   /// </summary>
   internal abstract class SCPLiteEnabler : ICaseLoader
   {
      #region ICaseLoader Implementation

      /// <summary>
      /// The enabler acts as its own loader.
      /// </summary>
      public ICaseLoader CaseLoader { get {return this;} }

      public abstract IIncidentCase LoadIncidentCase(string hic_file);

      /// <summary>
      /// Fixed priority value reported to whatever ranks case loaders; it has no other effect in
      /// this class.
      /// </summary>
      public int Priority { get { return 90; } } 
      
      /// <summary>
      /// Convenience overload that imports without overriding the case start time.
      /// </summary>
      public virtual bool LoadExternalCaseData(string data_store, string ext_path,
                                     string ext_file, string case_id,
                                     out string data_store_file)
      {
         return LoadExternalCaseData(data_store, ext_path, ext_file, case_id, null, out data_store_file);
      }

      /// <summary>
      /// Returns true only when the HIC file was written. It returns false for a null case id or a
      /// missing source directory. A section file that is missing or outside ext_path throws
      /// UncongenialException, and an existing case throws AlreadyExistException. data_store_file
      /// is set only after every section has been checked.
      /// </summary>
      public virtual bool LoadExternalCaseData(string data_store, string ext_path,
                                               string ext_file, string case_id,
                                               Nullable<DateTime> overriding_start_time,
                                               out string data_store_file)
      {
         data_store_file = null;
         // A null case id returns before any file is touched, with data_store_file still null.
         if (case_id == null)
            return false;

         try
         {
            DirectoryInfo src_dir = new DirectoryInfo(ext_path);

            // A path that does not exist, or names a file, skips the import and falls through to
            // return false.
            if (src_dir.Exists) // ensure it's a dir
            {
               try
               {
                  string index_path = Path.Combine(ext_path, ext_file);

                  // Opening and decoding the index reads it from disk; a malformed index throws
                  // out of this method.
                  SCPLiteIndex index = new SCPLiteIndex(index_path);

                  // SectionFilenames includes every section the index names, including section ids
                  // the index class has no property for, so all of them get packed.
                  HicMemberFilenameMap hic_map = HicUtility.GetMemberFilenameMap();

                  foreach (string fn in index.SectionFilenames)
                  {
                     string section_path = Path.Combine(ext_path, fn);
                     // Rejects names such as "..\x" that resolve outside the source directory,
                     // before any existence check.
                     if (!IsWithinDirectory(src_dir.FullName, section_path))
                     {
                        Exception e = new UncongenialException("scplite", String.Format("external file [{0}] for member [{1}] is not inside [{2}]", section_path, fn, ext_path));

                        throw e;
                     }
                     // Each file is keyed by its full path and stored under its index name as the
                     // member name.
                     if (File.Exists(section_path))
                        hic_map.Add(section_path, fn);
                     else
                     {
                        // A single missing section aborts the whole import; no HIC file has been
                        // created yet at this point.
                        Exception e = new UncongenialException("scplite", String.Format("external file [{0}] for member [{1}] does not exist", section_path, fn));

                        throw e;
                     }
                  }

                  // create hic file in local data store
                  data_store_file = Path.Combine(data_store, case_id+LocalFileDataStore.FILE_EXT);

                  // Disposing the writer closes the HIC file, so the start-time override must be
                  // written inside this block.
                  using (IHicWriter writer = HicUtility.GetWriter(data_store_file))
                  {
                     writer.Create(hic_map);

                     if (overriding_start_time.HasValue)
                        Zentevik.LanmeBex.DataSDK.CaseLoader.SetIncidentCaseStartTime(writer, overriding_start_time.Value, TimestampType.LoadtimeOverride);
                  }
                  return true;
               }
               catch (AlreadyExistException e)      // file exist
               {
                  // Wraps the writer's error with the case id, logs it and rethrows it.
                  Exception ae = new AlreadyExistException(e, "case {0} already exists in local store", case_id, data_store);
                  TraceLog.LogException(ae);
                  throw ae;
               }
               catch (Exception e)
               {
                  throw;
               }
            }
         }
         catch (Exception e)
         {
            throw;
         }

         // Reached only when the source directory does not exist.
         return false;
      }

      /// <summary>
      /// Path containment check used by the import loop; both paths are normalised first, so ".."
      /// segments are resolved before comparing.
      /// </summary>
      private static bool IsWithinDirectory(string base_dir, string path)
      {
         // The trailing separator stops a sibling with a shared prefix from passing. For example,
         // base "C:\data" becomes "C:\data\", so "C:\database\f" no longer matches.
         string full_base = Path.GetFullPath(base_dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                            + Path.DirectorySeparatorChar;
         string full_path = Path.GetFullPath(path);
         // The comparison ignores case.
         return full_path.StartsWith(full_base, StringComparison.OrdinalIgnoreCase);
      }

      /// <summary>
      /// Returns an empty collection rather than throwing when the path is missing or scanning
      /// fails; the failure is only logged.
      /// </summary>
      public CaseCandidateCollection FerretForCases(string path, int level)
      {
         try
         {
            DirectoryInfo src_dir = new DirectoryInfo(path);
            if (src_dir != null && src_dir.Exists)
               return FerretForCases(src_dir, level);
         }
         catch (Exception e)
         {
            TraceLog.LogError("SCPLiteEnabler, FerretForCases on {0}, exception {1}", path, e);
         }
         return new CaseCandidateCollection();
      }

      /// <summary>
      /// Subclass-specific scan of an existing directory; level is passed through unchanged.
      /// </summary>
      protected abstract CaseCandidateCollection FerretForCases (DirectoryInfo dir, int level);

      #endregion
   }
}
