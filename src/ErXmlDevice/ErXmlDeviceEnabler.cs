/*
 * Packs an external ErXml case folder into one local store file and finds such folders on disk.
 * LoadExternalCaseData records the candidate folder and case ID in fields, reads Index.xml, and
 * gathers the documents it references into a member map. These include waveform and audio
 * documents with the data files they list, event, binary event and out-of-band documents, and
 * whatever the subclass hooks add. The map is then written through an IHicWriter. The candidate
 * fields are shared state that is valid only during that call and cleared in its finally block, so
 * the helpers that read them work only while it runs. Every referenced path must resolve inside
 * the candidate folder. FerretForCases walks directories to a given depth and lets subclasses
 * decide which folders are cases.
 */
using System;
using System.IO;
using System.Xml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.ErXmlDevice
{
    // device-independent ErXml load external
    internal abstract class ErXmlDeviceEnabler : ICaseLoader
    {
        #region static
        /// <summary>
        /// Both tolerance switches are read once, when the type is initialized, from app settings
        /// keyed by the full type name plus a suffix, and default to false.
        /// </summary>
        private static bool sIgnoreMissingTrendingFile = AppConfigUtil.GetAppSetting(typeof(ErXmlDeviceEnabler).FullName + ".IgnoreMissingTrendingFile", false);
        private static bool sIgnoreAnyMissingFile = AppConfigUtil.GetAppSetting(typeof(ErXmlDeviceEnabler).FullName + ".IgnoreAnyMissingFile", false);
        #endregion static

        #region candidate info
        /// <summary>
        /// Candidate folder, file and case ID of the load in progress; the candidate helpers below
        /// resolve paths against mCandidateExtPath.
        /// </summary>
        protected string mCandidateExtPath = null;
        protected string mCandidateExtFile = null;
        protected string mCandidateCaseId = null;
        #endregion

        #region record info
        /// <summary>
        /// Start time read from Index.xml's "use" element during a load, for subclasses; it is
        /// reset to MinValue afterwards.
        /// </summary>
        protected DateTime mCaseStartTime = DateTime.MinValue;
        #endregion

        #region IcaseLoader interface implementation
        /// <summary>
        /// Load the incident case stored in the given .hic file.
        /// </summary>
        /// <param name="hic_file">name (full path) of the file to load from</param>
        /// <returns>interface for the case loaded</returns>
        public abstract IIncidentCase LoadIncidentCase(string hic_file);
        #endregion

        protected ErXmlDeviceEnabler()
        {
        }
        
        #region public methods
        internal ICaseLoader CaseLoader
        {
            get { return this; }
        }

        public int Priority
        {
            get { return 100;} // the default priority for device specific implementation
        }

        public virtual bool LoadExternalCaseData(string data_store, string ext_path, string ext_file, string case_id, out string data_store_file) 
        {
            return LoadExternalCaseData(data_store, ext_path, ext_file, case_id, null, out data_store_file);
        }

        /// <summary>
        /// Packs the files listed by Index.xml in the case folder into data_store\case_id plus the
        /// store extension. Returns false when there is no index or nothing besides the index, and
        /// throws LanmeBexException on other failures.
        /// </summary>
        public virtual bool LoadExternalCaseData(string data_store, string ext_path, string ext_file, 
                            string case_id, DateTime? overriding_start_time, out string data_store_file) 
        {
            mCandidateExtPath = ext_path;
            mCandidateExtFile = ext_file;
            mCandidateCaseId = case_id;
            data_store_file = null;

            // A null case ID returns before any file is read.
            if (case_id == null) return false;
            try
            {
                // A missing or unreadable Index.xml comes back as null, so the method falls
                // through to return false after the finally block.
                XmlDocument xml_doc = LoadCandidateXmlDoc("Index.xml");
                if (xml_doc != null) 
                {
                    HicMemberFilenameMap member_file_map = HicUtility.GetMemberFilenameMap();
                    // The index is added first, so the map always holds at least one member; that
                    // is why a count of 1 below means no data files were found.
                    AddCandidateFileMember(member_file_map, "Index.xml");
                    XmlElement case_use = XmlUtil.FindChildElement(xml_doc.DocumentElement, "use");
                    XmlParseUtil.ParseXmlAttribute(case_use, "realStartTime", out mCaseStartTime, DateTime.MinValue);

                    XmlAttributeSDKCollection attrs = 
                        XmlUtil.SelectDescendentAttributes(xml_doc.DocumentElement, "waveFormsDoc", "fileName");

                    // Audio document names are appended to the waveform list, so both go through
                    // AddECGDataFiles, which adds the externalFile data files each one lists.
                    attrs.Add( XmlUtil.SelectDescendentAttributes(xml_doc.DocumentElement, "audioDoc", "fileName") );

                    foreach (XmlNode node in attrs) 
                    {
                        if (AddCandidateFileMember(member_file_map, node.Value)) 
                        {
                            AddECGDataFiles(member_file_map, node.Value);
                        }
                    }

                    attrs = XmlUtil.SelectDescendentAttributes(xml_doc.DocumentElement, "eventsDoc", "fileName");
                    foreach (XmlNode node in attrs) 
                    {
                        AddCandidateFileMember(member_file_map, node.Value);
                    }

                    // Receives the eventsDoc attributes so a subclass can add 12-lead files they
                    // reference; the base does nothing.
                    Add12LeadDataFiles(member_file_map, attrs);

                    attrs = XmlUtil.SelectDescendentAttributes(xml_doc.DocumentElement, "eventsBinDoc", "fileName");
                    foreach (XmlNode node in attrs) 
                    {
                        AddCandidateFileMember(member_file_map, node.Value);
                    }

                    attrs = XmlUtil.SelectDescendentAttributes(xml_doc.DocumentElement, "oobDoc", "fileName");
                    foreach (XmlNode node in attrs) 
                    {
                        AddCandidateFileMember(member_file_map, node.Value);
                    }

                    AddDeviceSpecificFiles(member_file_map, ext_path, case_id);
                    // normally, it should only happen when the index file exists but the data files are not
                    if (member_file_map.Count <= 1) return false;

                    // For example, store "D:\\store" and case "A17" give "D:\\store\\A17" plus
                    // LocalFileDataStore.FILE_EXT.
                    data_store_file = Path.Combine(data_store, case_id + LocalFileDataStore.FILE_EXT);
                    try
                    {
                        // The writer is disposed before returning true, so the store file is
                        // complete once the method reports success.
                        using (IHicWriter hic_writer = HicUtility.GetWriter(data_store_file))
                        {
                            LoadCandidateFiles(hic_writer, member_file_map, overriding_start_time);
                        }
                        return true;
                    }
                    catch (AlreadyExistException) { throw; } // the stored case is not a partial one: keep it
                    catch (Exception)
                    {
                        // Any other write failure removes the partly written store file before the
                        // exception reaches the outer handlers.
                        HicUtility.Delete(data_store_file);
                        TraceLog.LogVerbose("Error while trying to load extern file into {0}, deleted the hic file", data_store_file);
                        throw;
                    }
                }
            }
            catch (AlreadyExistException aex) // this is expected
            {
                TraceLog.LogWarning("case {0} already exists in local store: {1}", case_id, aex);
                throw;
            }
            catch (LanmeBexException) // just rethrow
            {
                // LanmeBexException, including the missing-file error from AddCandidateFileMember,
                // passes through unwrapped; every other type is wrapped below with the case and
                // store names.
                throw;
            }
            catch (Exception iex) // other exceptions types void and need to be translated into LanmeBexException
            {
                Exception rex = new LanmeBexException(iex, "Load external data for case {0} to data store {1} failed", 
                                                        case_id, data_store);
                TraceLog.LogException(rex);
                throw rex;
            }
            finally
            {
                // Clearing the candidate state on every exit lets the same enabler instance load
                // another case with no leftover folder or start time.
                mCandidateExtPath = null;
                mCandidateExtFile = null;
                mCandidateCaseId = null;
                mCaseStartTime = DateTime.MinValue;
            }
            return false;
        }

        protected virtual XmlDocument LoadCandidateXmlDoc(string xml_file)
        {
            try
            {
                string xmlfile = Path.Combine(mCandidateExtPath, xml_file);
                // Path.Combine returns a rooted xml_file unchanged and does not collapse "..", so
                // the containment check is what keeps names such as "../x.xml" or absolute paths
                // out.
                if (!IsWithinCandidatePath(xmlfile))
                {
                    TraceLog.LogError("candidate xml file {0} lies outside {1}", xml_file, mCandidateExtPath);
                    return null;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlfile);
                return doc;
            }
            catch (Exception ex)
            {
                // Load errors are logged and turned into null, which callers treat the same as an
                // absent document.
                TraceLog.LogError("load candidate xml file {0} from {1} exception {2}", xml_file, mCandidateExtPath, ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the full path only when the file lies inside the candidate folder and exists;
        /// otherwise null, which AddCandidateFileMember handles as a missing member.
        /// </summary>
        protected virtual string CandidateExternalFile(string filename)
        {
            string datafile = Path.Combine(mCandidateExtPath, filename);
            if (!IsWithinCandidatePath(datafile)) return null;
            if (File.Exists(datafile)) return datafile;
            return null;
        }

        private bool IsWithinCandidatePath(string path)
        {
            // An empty candidate path means the current directory. The separator is appended so
            // that base "C:\\data\\case1" does not match "C:\\data\\case10\\x.dat". The comparison
            // ignores case.
            string base_dir = Path.GetFullPath(mCandidateExtPath.Length == 0 ? "." : mCandidateExtPath);
            if (!base_dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                base_dir += Path.DirectorySeparatorChar;
            string full_path = Path.GetFullPath(path);
            return full_path.StartsWith(base_dir, StringComparison.OrdinalIgnoreCase);
        }

        protected virtual void LoadCandidateFiles(IHicWriter hic_writer, HicMemberFilenameMap members, DateTime? start_time)
        {
            // All members are written before the optional start time is set on the same writer.
            hic_writer.Create(members);
            if (start_time != null)
            {
                // The global:: prefix is needed because this class's CaseLoader property would
                // otherwise be resolved instead of the CaseLoader type.
                global::Zentevik.LanmeBex.DataSDK.CaseLoader.SetIncidentCaseStartTime(hic_writer, start_time.Value, TimestampType.LoadtimeOverride);
            }
        }

        protected bool AddCandidateFileMember(HicMemberFilenameMap file_map, string member)
        {
            bool added = false;
            // Both slash styles become the platform separator and a leading "./" is removed; the
            // map stores the resolved full path with the member name as written in the document.
            string file_name = member.Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar);
            if (file_name.StartsWith("." + Path.DirectorySeparatorChar)) file_name = file_name.Substring(2);
            string candidate_file = CandidateExternalFile(file_name);
            if (candidate_file != null) 
            {
                file_map.Add(candidate_file, member);
                TraceLog.LogVerbose("Adding file {0}", member);
                added = true;
            }
            else 
            {
                // Missing files are tolerated when IgnoreAnyMissingFile is set, for cprevent.xml
                // in any folder, and for names starting with "TREND" when
                // IgnoreMissingTrendingFile is set. For example, "TREND01.dat" matches but
                // "data/TREND01.dat" does not. Any other missing file throws.
                if (sIgnoreAnyMissingFile)
                {
                    TraceLog.LogWarning("ignoring non-existing file {0}", file_name);
                }
                else
                {
                    string simple_file_name = Path.GetFileName(file_name);
                    if ("cprevent.xml" == simple_file_name.ToLower())
                    {
                        TraceLog.LogWarning("ignoring non-existing cprevent.xml");
                    }
                    else if (sIgnoreMissingTrendingFile && file_name.StartsWith("TREND", StringComparison.InvariantCultureIgnoreCase))
                    {
                        TraceLog.LogWarning("ignoring non-existing trending file {0}", file_name);
                    }
                    else
                    {
                        Exception ex = new LanmeBexException("external file [{0}] for member [{1}] does not exist", file_name, member);
                        TraceLog.LogException(ex);
                        throw ex;
                    }
                }
            }
            // True only when the file was added; LoadExternalCaseData uses this to decide whether
            // to scan a waveform document for its data files.
            return added;
        }

        /// <summary>
        /// Hook for a subclass to add the 12-lead files one events document refers to; the base
        /// does nothing.
        /// </summary>
        protected virtual void Add12LeadDataFiles(HicMemberFilenameMap file_map, string ev_file)
        {
            ;// default implementation does nothing
        }
        
        protected virtual void Add12LeadDataFiles(HicMemberFilenameMap file_map, XmlAttributeSDKCollection ev_files)
        {
            ; // default implementation does nothing
        }

        /// <summary>
        /// Last hook before the member count is checked, so files added here count toward the "more
        /// than the index" test.
        /// </summary>
        protected virtual void AddDeviceSpecificFiles(HicMemberFilenameMap m, string ext_path, string case_id)
        {
            ; // default implementation does nothing
        }

        #endregion public methods

        #region private methods
        /// <summary>
        /// An unreadable waveform document adds nothing, since LoadCandidateXmlDoc returns null.
        /// </summary>
        private void AddECGDataFiles(HicMemberFilenameMap file_map, string wf_file)
        {
            string wf_filename = wf_file.Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar);
            XmlDocument wf_doc = LoadCandidateXmlDoc(wf_filename);
            if (wf_doc != null) 
            {
                XmlAttributeSDKCollection data_files = 
                    XmlUtil.SelectDescendentAttributes(wf_doc.DocumentElement, "externalFile", "fileName");
                foreach (XmlAttribute attr in data_files) 
                {
                    string ecg_file = attr.Value;
                    bool present = false;
                    // Linear scan so a data file already in the map, for example one referenced by
                    // two waveform documents, is not added twice.
                    for (int i = 0; i < file_map.Count && ! present; i++) 
                    {
                        if (ecg_file == (string)file_map.Get(i)) present = true;
                    }
                    if (! present) 
                    {
                        AddCandidateFileMember(file_map, ecg_file);
                    }
                }
            }
        }
        #endregion private methods

        #region ICaseFerret implementation
        public CaseCandidateCollection FerretForCases(string path, int level)
        {
            try 
            {
                // Errors are logged, and a missing folder or an error gives an empty collection,
                // so callers never receive null.
                DirectoryInfo sub_dir = new DirectoryInfo(path);
                if (sub_dir != null && sub_dir.Exists)
                    return FerretForCases(sub_dir, level);
            }
            catch (Exception ex)
            {
                TraceLog.LogError("ErXmlDeviceEnabler, FerretForCases on {0}, exception {1}", path, ex);
            }
            return new CaseCandidateCollection();
        }
        #endregion
       
        #region protected / private
        #region template methods to document search extension
        protected virtual CaseCandidateCollection FerretForCases(DirectoryInfo dir, int level)
        {
            CaseCandidateCollection candidates = new CaseCandidateCollection();
            // Level is the remaining depth. With level 2, dir is checked, its children are
            // searched with 1, and grandchildren with 0, which checks them without descending
            // further; a negative level returns empty.
            if (level >= 0)
            {
                try
                {
                    if (dir.Exists)
                    {
                        ICaseCandidate candidate = CreateCaseCandidate(dir.FullName);
                        if (candidate != null) candidates.Add(candidate);
                    }
                    
                    // The post-decrement compares the old value, then passes the reduced depth to
                    // each subfolder.
                    if (level-- > 0)
                    {
                        DirectoryInfo[] subdirs = dir.GetDirectories();
                        foreach (DirectoryInfo sub_dir in subdirs)
                            candidates.Add(FerretForCases(sub_dir, level));
                    }
                }
                catch (Exception ex)
                {
                    // A failure here keeps the candidates already gathered for this folder and its
                    // earlier subfolders.
                    TraceLog.LogWarning("FerretForCases on {0}, exception {1}", dir.FullName, ex);
                }
            }
            return candidates;
        }

        /// <summary>
        /// Returns null when the folder is not a case; such folders are skipped during the search.
        /// </summary>
        protected abstract ICaseCandidate CreateCaseCandidate(string path);

        #endregion template methods to document search extension
        
        #endregion protected / private
        
    }
}
