/*
 * Finds and describes XL-family cases on disk without fully loading them. CreateInstance reads a
 * case index file, opens the incident information file it names, and returns a candidate only when
 * the device model is one of the accepted names; the candidate records the case id, folder, index
 * file, device info and the device's incident timestamp. Any failure while probing is logged at
 * verbose level and turns into a null result.
 */
using System;
using Zentevik.LanmeBex.DataSDK.Impl;
using System.IO;
using Zentevik.LanmeBex.DataSDK.SCPLite;

namespace Zentevik.LanmeBex.DataSDK.XL
{
    internal class XLCaseCandidate : CaseCandidate
    {
        string mCandidateId;
        string mPath;
        ICaseLoader mCaseLoader;
        string mIndexFileName;

        /// <summary>
        /// mDeviceInfo is a base-class field set here alongside this class's own fields.
        /// </summary>
        internal XLCaseCandidate(string case_id, string path, string filename, ICaseLoader case_loader, IDeviceInfo device_info)
        {
            mCandidateId = case_id;
            mPath = path;
            mIndexFileName = filename;
            mCaseLoader = case_loader;
            mDeviceInfo = device_info;
        }

        /// <summary>
        /// Returns null when the file is missing, cannot be parsed, or belongs to another device
        /// model.
        /// </summary>
        internal static XLCaseCandidate CreateInstance(string path, string file_name, ICaseLoader case_loader)
        {
            string fnamex = Path.Combine(path, file_name);

            if (File.Exists(fnamex))
            {
                try
                {
                    // probe for reject... 
                    SCPLiteIndex idx = new SCPLiteIndex(fnamex);
                    // The incident information file name comes from the index and is resolved
                    // against the same folder as the index file.
                    string inc_info_name = Path.Combine(path, idx.IncidentInformationFilename);
                    XLIncidentInformation inc_info = new XLIncidentInformation(inc_info_name);
                    if (XLDeviceInfo.IsOfDevice(inc_info.DeviceInfo))
                    {
                        string case_id = inc_info.IncidentID;
                        XLCaseCandidate xlcc = new XLCaseCandidate(case_id, path, file_name, case_loader, inc_info.DeviceInfo);
                        // The timestamp is taken from the device, so the type is set to
                        // DeviceInternal to match.
                        xlcc.IncidentTimestampByDevice = inc_info.IncidentTimestamp;
                        xlcc.SetTimestampType(TimestampType.DeviceInternal); 
                        return xlcc;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged at verbose level only, so a bad file is skipped
                    // quietly and the method falls through to null.
                    TraceLog.LogVerbose("SCPLite Checking for case candidate on file {0}, exception {1}", fnamex, ex);
                }
            }

            return null;
        }

        protected override ICaseLoader CaseLoader
        {
            get { return mCaseLoader; }
        }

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
            get { return mIndexFileName; }
        }

        public override string Source
        {
            // Every candidate reports the same fixed source label.
            get { return "SCPLite"; }
        }
    }

    internal static class XLDeviceInfo
    {
        public static bool IsOfDevice(IDeviceInfo dev_info)
        {
            return IsOfDevice(dev_info.Model);
        }

        /// <summary>
        /// The model is trimmed and compared case-insensitively against three accepted names; a
        /// null model is never accepted.
        /// </summary>
        public static bool IsOfDevice(string model)
        {
            if (model != null)
            {
                model = model.Trim();

                return 0 == string.Compare("Heartstream XL", model, true) || 0 == string.Compare("Semi-AED", model, true)
                    || 0 == string.Compare("Heartstream XLT", model, true);
            }
            return false;
        }
    }
}
