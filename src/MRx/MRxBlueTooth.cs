using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    /// <summary>
    /// the access point of a file system based store for MRx BlueTooth files
    /// </summary>
    public class MRxBlueTooth
    {
        /// <summary>
        /// A .don file marks an upload as complete; the scans only consider data files that have a
        /// matching .don next to them.
        /// </summary>
        internal const string DonFileExtension = ".don";

        /// <summary>
        /// construct with a path
        /// </summary>
        /// <param name="ftp_root_path">the path to the data root directory</param>
        /// <exception cref="FileNotFoundException">if ftp_root_path is not a valid directory</exception>
        public MRxBlueTooth(string ftp_root_path)
        {
            if (!Directory.Exists(ftp_root_path))
            {
                // The path is checked only once, here; if the folder is removed later, the scans
                // log a warning and return an empty collection.
                throw new FileNotFoundException(String.Format("BlueTooth ftp root folder '{0}' does not exist", ftp_root_path));
            }

            mFtpRoot = ftp_root_path;
        }

        /// <summary>
        /// scan for all incident cases, along with incidents that does not have ECG data attached
        /// </summary>
        /// <returns>a collection of cases held on file</returns>
        public CaseCandidateCollection ScanForIncidentCases()
        {
            CaseCandidateCollection result = new CaseCandidateCollection ();
            try
            {
                // Scans all subfolders. For each x.don the data file is x.tgz, for example
                // case1.don and case1.tgz.
                string[] packages = Directory.GetFiles(mFtpRoot, "*.don", SearchOption.AllDirectories);
                foreach (string name_with_donfile in packages)
                {
                    string tgzfile = IoUtil.ReplaceFileExtension(name_with_donfile, ".tgz");
                    if (File.Exists(tgzfile))
                    {
                        MRxCaseCandidateTgz td = MRxCaseCandidateTgz.CreateInstance(tgzfile);
                        // CreateInstance returns null for files it cannot decode, and those are
                        // skipped.
                        if (td != null)
                        {
                            result.Add(td);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any IO exception ends the whole scan, and only candidates found before it are
                // returned.
                TraceLog.LogWarning("Searching for MRx BlueTooth files at {0}, exception: {1}", mFtpRoot, e);
            }

            return result;
        }

        /// <summary>
        /// scan for periodic vital files
        /// </summary>
        /// <returns>a collection of periodic vital candidates held on file</returns>
        public CaseCandidateCollection ScanForPeriodicVitals()
        {
            CaseCandidateCollection result = new CaseCandidateCollection();
            try
            {
                string[] packages = Directory.GetFiles(mFtpRoot, "*.don", SearchOption.AllDirectories);
                foreach (string name_with_donfile in packages)
                {
                    string tsvfile = IoUtil.ReplaceFileExtension(name_with_donfile, ".tsv");
                    if (File.Exists(tsvfile))
                    {
                        MRxCaseCandidateTsv td = MRxCaseCandidateTsv.CreateInstance(tsvfile);
                        if (td != null)
                        {
                            result.Add(td);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.LogWarning("Searching for MRx BlueTooth periodic vital files at {0}, exception: {1}", mFtpRoot, e);
            }

            return result;
        }

        /// <summary>
        /// scan for ECG 12-lead transfer files
        /// </summary>
        /// <returns>a collection of 12-lead ecg files</returns>
        public TwelveLeadXferCollection ScanFor12LeadXfers()
        {
            TwelveLeadXferCollection result = new TwelveLeadXferCollection();
            try
            {
                // 2010-10-28: put a .don check here as well, but because .don file is generated after .tsx file, this could potentially
                // increase display latency when new .don file is received. 
                // but this is the most robust way in favor of increased latency
                string[] packages = Directory.GetFiles(mFtpRoot, "*.don", SearchOption.AllDirectories);
                foreach (string name_with_donfile in packages)
                {
                    string epByName = IoUtil.ReplaceFileExtension(name_with_donfile, ".tsx");
                    if (File.Exists(epByName))
                    {
                        // The .don file's creation time is used as the transfer time, not the data
                        // file's.
                        DateTime creationTime = File.GetCreationTime(name_with_donfile);
                        MRxBlueToothXfer12 tx12 = new MRxBlueToothXfer12(creationTime, epByName);
                        result.Add(tx12);
                    }
                    else
                    {
                        // macroview case, search by naming convention for 12 lead: <case id>.tsr.don, <case id>.tsr file
                        string tsrfile = IoUtil.ReplaceFileExtension(name_with_donfile, ".tsr");
                        if (File.Exists(tsrfile))
                        {
                            DateTime creationTime = File.GetCreationTime(name_with_donfile);
                            TsrFile12 tx12 = new TsrFile12(creationTime, tsrfile);
                            result.Add(tx12);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.LogWarning("Searching for MRx BlueTooth files at {0}, exception: {1}", mFtpRoot, e);
            }

            return result;
        }

        /// <summary>
        /// delete the file
        /// </summary>
        /// <param name="case_candidate">the IncidentCaseCandidate object</param>
        public void DeleteFiles(ICaseCandidate case_candidate)
        {
            if (case_candidate != null)
            {
                MRxCaseCandidateTgzBased ct3k = case_candidate as MRxCaseCandidateTgzBased;
                // Only tgz-based candidates are accepted; a null candidate is ignored without
                // error.
                if (ct3k == null) { throw new ArgumentException("case_candidate not of supported type"); }
                // File.Delete does not throw when the file is missing, so the .don and .tsy
                // deletes still run if those files are absent.
                string tgzfile = Path.Combine(case_candidate.FolderPath, case_candidate.CaseFile);
                File.Delete(tgzfile);
                File.Delete(IoUtil.ReplaceFileExtension(tgzfile, MRxBlueTooth.DonFileExtension));
                File.Delete(IoUtil.ReplaceFileExtension(tgzfile, ".tsy"));
            }
        }

        /// <summary>
        /// delete the file
        /// </summary>
        /// <param name="xfer">the twelve lead xfer object</param>
        public void DeleteFiles(ITwelveLeadXfer xfer)
        {
            if (xfer != null)
            {
                MRxBlueToothXfer12 xfer12 = xfer as MRxBlueToothXfer12;
                // Only MRxBlueToothXfer12 is accepted; a TsrFile12 from the .tsr branch throws
                // here.
                if (xfer12 == null) { throw new ArgumentException("xfer not of supported type"); }
                string tsxfile = xfer12.DataName;
                File.Delete(tsxfile);
                File.Delete(IoUtil.ReplaceFileExtension(tsxfile, MRxBlueTooth.DonFileExtension));
                File.Delete(IoUtil.ReplaceFileExtension(tsxfile, ".tsy"));
            }
        }

        /// <summary>
        /// ftp root folder where the data is stored
        /// </summary>
        private string mFtpRoot;
    }
}
