/*
 * Turns a patient event file found on disk into a case candidate for the HS1 device family.
 * CreateInstance matches the extension against the "d23" id and parses the file to get its device
 * record. It accepts only the HS1, HS1a, FRx and FRxa names and builds the candidate id from the
 * serial number and use record id. A file that does not match, is not of the family or fails to
 * read gives null, with the failure logged.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    internal class HS1CaseCandidate : CaseCandidate
    {
        private string mCandidateId;
        private string mPath;
        private string mEventFile;
        private ICaseLoader mCaseLoader;

        internal HS1CaseCandidate(string case_id, string path, string event_file, ICaseLoader case_loader, IDeviceInfo device_info)
        {
            mCandidateId = case_id;
            mPath = path;
            mEventFile = event_file;
            mCaseLoader = case_loader;
            // mDeviceInfo is a base-class field, set here because this class has no property of
            // its own for it.
            mDeviceInfo = device_info;
        }

        protected override ICaseLoader CaseLoader
        {
            get 
            {
                return mCaseLoader;
            }
        }

        internal static HS1CaseCandidate CreateInstance(string path, ICaseLoader case_loader)
        {
            if (path != null && File.Exists(path))
            {
                string ext = Path.GetExtension(path);
                try
                {
                    // Compares the three characters after the extension's dot with "d23", ignoring
                    // case, so ".D23" matches. Only those three characters are compared, so a
                    // longer extension starting with d23 also passes.
                    if (String.Compare(PatientEventsFile.FileID, 0, ext, 1, PatientEventsFile.FileID.Length, true) == 0) // an event file with PatientSequence # beyond 1 and up to 99 works fine
                    {
                        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                        {
                            PatientEventsFile pef = new PatientEventsFile(fs);
                            HS1DeviceInfo hsdev_info = new HS1DeviceInfo(pef.DeviceInfoRec);
                            if (HS1DeviceInfo.IsOfDevice(hsdev_info))
                            {
                                // The third argument is 0 here. The id comes from the header
                                // serial number and use record id.
                                string case_id = PatientUse.PatientUseID(pef.SerialNum, pef.UseRecordId, 0);
                                string event_file = Path.GetFileName(path);
                                DirectoryInfo finfo = new DirectoryInfo(Path.GetDirectoryName(path));
                                // FolderPath gets the full directory path, while CaseFile gets
                                // only the bare file name.
                                return new HS1CaseCandidate(case_id, finfo.FullName, event_file, case_loader, hsdev_info);
                            }
                            else
                                TraceLog.LogVerbose("HS1CaseCandidate: patient event file {0} is not of HS1 family device, but {1}", path, hsdev_info.DeviceName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.LogVerbose("Tried {0} as HS1 PaientEventsFile, failed, Exception; {1}", path, ex);
                }
            }
            return null;
        }

        #region ICaseCandidate Members
        public override string CandidateId
        {
            get { return mCandidateId; }
        }

        public override string FolderPath
        {
            get { return mPath; }
        }

        public override string CaseFile
        {
            get { return mEventFile; }
        }

        public override string Source
        {
            get { return "HS1"; }
        }
        #endregion

    }
}
