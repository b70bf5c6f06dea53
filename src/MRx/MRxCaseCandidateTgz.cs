using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    /// <summary>
    /// sibling of MRxCaseCandidate which use Index.xml as seed for case loading,
    /// this class uses .tgz file as such seed, .tgz file is a convenient way to bundle
    /// one case's worth of data together
    /// </summary>
    internal class MRxCaseCandidateTgz : MRxCaseCandidateTgzBased
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="case_id">the case id</param>
        /// <param name="folder_path">the path to the case</param>
        /// <param name="file">the case file, Index.xml for MRxCaseCandidate, .tgz for MRxCaseCandidateTgz</param>
        /// <param name="case_loader">the ICaseLoader for fully load the case</param>
        /// <param name="device_info">the DeviceInfo to be identified by GetType()</param>
        private MRxCaseCandidateTgz(string case_id, string folder_path, string file, ICaseLoader case_loader, IDeviceInfo device_info)
            : base(case_id, folder_path, file, case_loader, device_info)
        {
        }

        /// <summary>
        /// static factory method 
        /// </summary>
        /// <param name="file">the file to be examined for candidacy</param>
        /// <param name="path">the path to folder holding the file</param>
        /// <param name="case_loader">the ICaseLoader to load the full case from such file</param>
        /// <returns>the MRxCaseCandidateTgz instance if the file and path satisfies the candidacy, and null otherwise</returns>
        public static MRxCaseCandidateTgz CreateInstance(string path, string file, ICaseLoader case_loader)
        {
            try
            {
                // The archive and the Index.xml stream are both disposed on every path, including
                // the early return.
                using (TgzFile f = new TgzFile(Path.Combine(path, file)))
                {
                    using (Stream indexDotXmlStream = f.GetIndexFileStream())
                    {
                        if (indexDotXmlStream != null)
                        {
                            deviceData dd = Deserializer.Deserialize<deviceData>(indexDotXmlStream);
                            if (MRxDeviceInfo.IsOfDevice(dd.deviceInfo.deviceName))
                            {
                                string case_id = dd.use.id;
                                if (case_id != null && case_id.Length != 0)
                                {
                                    IDeviceInfo di = new ErXmlDevice.ErXmlDeviceInfo(dd.deviceInfo);
                                    return new MRxCaseCandidateTgz(case_id, path, file, case_loader, di)
                                    {
                                        IncidentTimestampByDevice = dd.use.realStartTime,
                                        mReferenceID = dd.use.referenceID,
                                        mInstitutionName = dd.use.institutionName
                                    };
                                }
                            }
                        }
                        else
                        {
                            // A tgz file without Index.xml is logged and gives null.
                            TraceLog.LogError("Index.xml not found in file {0}, in {1}", file, path);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any decoding failure gives null, so the scanning loop skips the file.
                TraceLog.LogError("Decoding {0}, in {1}, exception {2}", file, path, e);
            }
            return null;
        }

        public static MRxCaseCandidateTgz CreateInstance(string pathname)
        {
            // Splits the full path so the candidate keeps its folder and file name apart;
            // DeleteFiles joins them back with Path.Combine.
            string path = Path.GetDirectoryName(pathname);
            string file = Path.GetFileName(pathname);
            return CreateInstance(path, file, Zentevik.LanmeBex.DataSDK.CaseLoader.MRxTgzCaseLoader);
        }

        /// <summary>
        /// one line description stating the origin of this case candidate
        /// </summary>
        public override string Source
        {
            get
            { 
                return "MRxTgz"; 
            }
        }
    }
}
