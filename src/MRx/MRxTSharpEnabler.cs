/*
 * Loads MRx cases into an incident case written through an IHicWriter, from .tgz archives and from
 * .tsv files that add a routing header and encryption. LoadExternalCaseData opens the archive into
 * mCandidateTgzFile and runs the inherited MRxEnabler load. That load calls back into
 * LoadCandidateXmlDoc, CandidateExternalFile and LoadCandidateFiles, which read members from the
 * archive, and the finally block then disposes the archive and clears the shared fields. The hooks
 * therefore find data only while a LoadExternalCaseData call is running, and because the fields
 * are shared, one enabler instance handles one load at a time. FerretForCases finds candidates by
 * scanning folders for archives that have a matching ".don" file beside them.
 */
using System;
using System.Xml;
using System.IO;

using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    // class implements .tgz files as MRx specific ICaseLoader implementation.
    internal class MRxTgzEnabler : MRxEnabler
    {
        /// <summary>
        /// The archive being loaded. It is set only for the length of a LoadExternalCaseData call
        /// and is null otherwise.
        /// </summary>
        protected TgzFile mCandidateTgzFile;
        /// <summary>
        /// The folder and name of the archive, kept so LoadCandidateFiles can find the ".tsy" time
        /// sync file beside it.
        /// </summary>
        protected string mExtPath;
        protected string mExtFile;

        /// <summary>
        /// When true, the ".tsy" correction is skipped. It stays false in this class, and
        /// MRxTsvEnabler sets it from configuration.
        /// </summary>
        protected bool mNoTimeSync;

        internal MRxTgzEnabler()
        {
        }
        public override IIncidentCase LoadIncidentCase( string hic_file )
        {
            return null;
        }
        public override bool LoadExternalCaseData( string data_store, string ext_path, string ext_file, string case_id, out string data_store_file )
        {
            return LoadExternalCaseData(data_store, ext_path, ext_file, case_id, null, out data_store_file);
        }
        public override bool LoadExternalCaseData( string data_store, string ext_path, string ext_file, string case_id, DateTime? overriding_start_time, out string data_store_file )
        {
            try
            {
                mExtPath = ext_path;
                mExtFile = ext_file;
                string file_path_name = Path.Combine(ext_path, ext_file);
                // Opening the archive reads members up to its index file, so a missing or corrupt
                // archive throws here, before the inherited load starts.
                mCandidateTgzFile = new TgzFile(file_path_name);
                // The inherited loader calls the overridden hooks below, which read from
                // mCandidateTgzFile.
                return base.LoadExternalCaseData(data_store, ext_path, ext_file, case_id, overriding_start_time, out data_store_file);
            }
            finally
            {
                // Runs on success and on exception, so the archive file is released and later hook
                // calls see no archive.
                if( mCandidateTgzFile!=null)
                {
                    mCandidateTgzFile.Dispose();
                    mCandidateTgzFile = null;
                    mExtPath = null;
                    mExtFile = null;
                }
            }
        }
        /// <summary>
        /// Lets MRxTsvEnabler run the MRxEnabler load directly, skipping this class's override,
        /// which would open its own TgzFile over the file.
        /// </summary>
        protected  bool DoLoadExternalCaseData( string data_store, string ext_path, string ext_file, string case_id, DateTime? overriding_start_time, out string data_store_file )
        {
            return base.LoadExternalCaseData(data_store, ext_path, ext_file, case_id, overriding_start_time, out data_store_file);
        }
        protected override XmlDocument LoadCandidateXmlDoc( string xml_file )
        {
            if (mCandidateTgzFile != null)
            {
                try
                {
                    MemoryStream stream = mCandidateTgzFile.GetMember(xml_file);
                    if (stream != null)
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, external DTDs and entities referenced by the document
                        // are not fetched.
                        doc.XmlResolver = null;
                        doc.Load(stream);
                        return doc;
                    }
                    else
                        TraceLog.LogWarning("xml file {0} not found in tgz file {1}", xml_file, mCandidateTgzFile.Filename);
                }
                catch (Exception e)
                {
                    TraceLog.LogError("load candidate xml file {0} from {1} exception {2}", xml_file, mCandidateTgzFile.Filename, e);
                }
            }
            else
                TraceLog.LogError("No tgz file object for candidate {0}, file {1} on path {2}", mCandidateCaseId, mCandidateExtFile, mCandidateExtPath);
            // Null covers a missing member, a read or parse error, and the absence of an open
            // archive.
            return null;
        }
        protected override string CandidateExternalFile( string filename )
        {
            if (mCandidateTgzFile != null)
            {
                // filename, for example, could be: "./filename.tst" or ".\filename.tst"
                if (filename.StartsWith("./") || filename.StartsWith(".\\"))
                {
                    filename = filename.Substring(2);
                }

                // The lookup may read further into the archive and cache the members it passes,
                // but only the name is kept here.
                MemoryStream stream = mCandidateTgzFile.GetMember(filename);
                if (stream != null)
                {
                    // The stripped name is returned, so later GetMember calls use the form without
                    // "./".
                    return filename;
                }
                else
                    TraceLog.LogWarning("file {0} not found in tgz file {1}", filename, mCandidateTgzFile.Filename);
            }
            else
                TraceLog.LogError("No tgz file object for candidate {0}, file {1} on path {2}", mCandidateCaseId, mCandidateExtFile, mCandidateExtPath);
            return null;
        }
        protected override void LoadCandidateFiles(IHicWriter hic_writer, HicMemberFilenameMap members, DateTime? overriding_start_time)
        {
            if (mCandidateTgzFile != null)
            {
                // Each map entry pairs a name inside the archive, members.Get(i), with the name it
                // gets in the case, members.GetKey(i). Entries missing from the archive are
                // skipped without a log message.
                for (int i = 0; i < members.Count; ++i)
                {
                    MemoryStream member_stream = mCandidateTgzFile.GetMember(members.Get(i));
                    if (member_stream != null)
                    {
                        using (Stream to_stream = hic_writer.Add(members.GetKey(i)))
                        {
                            member_stream.WriteTo(to_stream);
                        }
                    }
                }
            }

            // An explicit start time always wins; the ".tsy" correction is tried only when none is
            // given.
            if (overriding_start_time != null)
            {
                global::Zentevik.LanmeBex.DataSDK.CaseLoader.SetIncidentCaseStartTime(hic_writer, (DateTime)overriding_start_time, TimestampType.LoadtimeOverride);
            }
            else if (!mNoTimeSync && mExtPath != null && mExtFile != null)
            {
                // If the incident was loaded without an override start time, check for a time
                // sync correction with the assumption that no external start time information
                // is available, ie required for this case.
                try
                {
                    // Looks beside the archive for a file with the archive's name and a ".tsy"
                    // extension; for example, "case1.tgz" leads to "case1.tsy".
                    string tsy_path_name = Path.Combine(mExtPath, IoUtil.ReplaceFileExtension(mExtFile, ".tsy"));
                    MRxTimeSyncFile tsy = new MRxTimeSyncFile(tsy_path_name);
                    if (!tsy.Delayed)
                    {
                        TimeSpan delta = tsy.Delta;
                        if( delta != TimeSpan.Zero )
                        {
                            // Example: a case start of 10:00:00 and a delta of +5 s give 10:00:05.
                            // A zero delta or a delayed sync leaves the start time as loaded.
                            DateTime start_time = mCaseStartTime + delta;
                            global::Zentevik.LanmeBex.DataSDK.CaseLoader.SetIncidentCaseStartTime(hic_writer, start_time, TimestampType.LoadtimeOverride);
                        }
                    }
                }
                catch (Exception)
                {
                    // it's ok, the .tsy is only sometimes available
                }
            }
        }
        protected override CaseCandidateCollection FerretForCases(DirectoryInfo dir, int level)
        {
            CaseCandidateCollection candidates = new CaseCandidateCollection();
            // level counts how many folder levels below dir are still searched; a negative level
            // returns an empty collection.
            if (level >= 0)
            {
                try
                {
                    if (dir.Exists)
                    {
                        FileInfo[] tgz_files = dir.GetFiles("*.tgz", SearchOption.TopDirectoryOnly);
                        string hsx_path_name;
                        ICaseCandidate candidate;
                        foreach (FileInfo fi in tgz_files)
                        {
                            hsx_path_name = IoUtil.ReplaceFileExtension(fi.FullName, ".don");
                            // An archive counts as a case only when a file with the same name and
                            // a ".don" extension sits beside it.
                            if (File.Exists(hsx_path_name))
                            {
                                candidate = MRxCaseCandidateTgz.CreateInstance(dir.FullName, fi.Name, this);
                                if (candidate != null)
                                    candidates.Add(candidate);
                            }
                        }

                        // The test uses the old value and then decrements, so level 1 scans dir
                        // and its direct subfolders (at level 0) and stops there.
                        if (level-- > 0)
                        {
                            DirectoryInfo[] sub_dirs = dir.GetDirectories();
                            foreach (DirectoryInfo subd in sub_dirs)
                                candidates.Add(FerretForCases(subd, level));
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure in one folder is logged and ends the scan of that folder,
                    // returning what was found there so far. Each subfolder call has its own
                    // handler, so a failure in a subfolder does not stop its parent.
                    TraceLog.LogWarning("MRxEnabler.FerretForTGZCases on {0}, exception {1}", dir.FullName, e);
                }
            }
            return candidates;
        }
    }
    // class implements .tsv files as MRx specific ICaseLoader implementation.
    internal class MRxTsvEnabler : MRxTgzEnabler
    {
        static private bool sNoTimeSync;
        /// <summary>
        /// Time sync is off by default. It is turned on only when the app setting "&lt;full name of
        /// this class&gt;.NoTimeSync" is "false", compared after trimming and ignoring case (so "
        /// False " counts); any other value leaves it off.
        /// </summary>
        static MRxTsvEnabler()
        {
            sNoTimeSync = true;
            string ns = AppConfigUtil.GetAppSetting(typeof(MRxTsvEnabler).FullName + ".NoTimeSync");
            if( !string.IsNullOrEmpty( ns ))
            {
                bool b = 0 == string.Compare("false", ns.Trim(), true );
                if( b )
                    sNoTimeSync = false;
            }
        }
        internal MRxTsvEnabler()
        {
            // Each instance takes the value read once in the static constructor.
            mNoTimeSync = sNoTimeSync;
        }
        public override bool LoadExternalCaseData( string data_store, string ext_path, string ext_file, string case_id, out string data_store_file )
        {
            return LoadExternalCaseData(data_store, ext_path, ext_file, case_id, null, out data_store_file);
        }
        public override bool LoadExternalCaseData( string data_store, string ext_path, string ext_file, string case_id, DateTime? overriding_start_time, out string data_store_file )
        {
            try
            {
                mExtPath = ext_path;
                mExtFile = ext_file;
                string file_path_name = Path.Combine(ext_path, ext_file);
                // Unlike the .tgz path, the file is first split at its routing header and the
                // payload decrypted before the archive is read.
                mCandidateTgzFile = new TsvFile(file_path_name);
                // DoLoadExternalCaseData goes straight to the MRxEnabler load; calling
                // base.LoadExternalCaseData here would reopen the file as a plain .tgz.
                return DoLoadExternalCaseData(data_store, ext_path, ext_file, case_id, overriding_start_time, out data_store_file);
            }
            finally
            {
                if( mCandidateTgzFile!=null)
                {
                    mCandidateTgzFile.Dispose();
                    mCandidateTgzFile = null;
                    mExtPath = null;
                    mExtFile = null;
                }
            }
        }
        protected override void LoadCandidateFiles( IHicWriter hic_writer, HicMemberFilenameMap members, DateTime? overriding_start_time )
        {
            // Members and the start time are handled first, then the routing header is added as an
            // extra member.
            base.LoadCandidateFiles(hic_writer, members, overriding_start_time);

            // load the routing header from the .tsv as MRx implicit
            TsvFile mCandidateTsvFile = mCandidateTgzFile as TsvFile;   // base class will have the file
            // Only a TsvFile holds a routing header; for any other archive type the as cast gives
            // null and nothing is added.
            if( mCandidateTsvFile != null )
            {
                const string routing_filename = "RoutingHeader.xml";
                byte[] routing_header_data = mCandidateTsvFile.RoutingHeaderData;
                if( routing_header_data != null)
                {
                    using( Stream header_stream = hic_writer.Add(routing_filename) )
                    {
                        header_stream.Write(routing_header_data, 0, routing_header_data.Length);
                    }
                }
            }
        }
        protected override CaseCandidateCollection FerretForCases( DirectoryInfo dir, int level )
        {
            CaseCandidateCollection candidates = new CaseCandidateCollection();
            if (level >= 0)
            {
                try
                {
                    if (dir.Exists)
                    {
                        FileInfo[] tsv_files = dir.GetFiles("*.tsv", SearchOption.TopDirectoryOnly);
                        string file_name, hsx_path_name;
                        ICaseCandidate candidate;
                        foreach (FileInfo fi in tsv_files)
                        {
                            // Example: "run7.tsv" is a candidate only if "run7.don" is in the same
                            // folder.
                            file_name = Path.GetFileNameWithoutExtension(fi.Name);  // filename
                            hsx_path_name = Path.Combine(dir.FullName, file_name + ".don");
                            if (File.Exists(hsx_path_name))
                            {
                                candidate = MRxCaseCandidateTsv.CreateInstance(dir.FullName, fi.Name, this);
                                if (candidate != null)
                                    candidates.Add(candidate);
                            }
                        }

                        // Uses the same depth rule as the .tgz scan: level 0 stops after this
                        // folder.
                        if (level-- > 0)
                        {
                            DirectoryInfo[] sub_dirs = dir.GetDirectories();
                            foreach (DirectoryInfo subd in sub_dirs)
                                candidates.Add(FerretForCases(subd, level));
                        }
                    }
                }
                catch (Exception e)
                {
                    TraceLog.LogWarning("MRxEnabler.FerretForTsvCases on {0}, exception {1}", dir.FullName, e);
                }
            }
            return candidates;
        }
    }
}
