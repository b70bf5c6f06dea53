using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    /// <summary>
    /// This is a MRx case candidate class, its major purpose is to meet the API pattern but more importantly,
    /// the DeviceInfo.IsOfDevice() test for mapping from raw XML data into the correct ICaseCandidate instance
    /// </summary>
    internal class MRxCaseCandidate : CaseCandidate
    {
        /// <summary>
        /// the Index.xml file that indicates a case candidate held in this folder
        /// </summary>
        private static string mIndexFileName = "Index.xml";

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="case_id">the case id in ER XML dialect</param>
        /// <param name="path">the path to the case</param>
        /// <param name="case_loader">the ICaseLoader for fully loading the case</param>
        /// <param name="device_info">the IDeviceInfo for identifying the data is indeed from MRx identified by GetType()</param>
        internal MRxCaseCandidate(string case_id, string path, ICaseLoader case_loader, IDeviceInfo device_info)
        {
            mCandidateId = case_id;
            mPath = path;
            mCaseLoader = case_loader;
            mDeviceInfo = device_info;
        }

        /// <summary>
        /// static factory method
        /// </summary>
        /// <param name="path">path to Index.xml</param>
        /// <returns>a MRxCaseCandidate, if it is deserializable as such</returns>
        internal static MRxCaseCandidate CreateInstance(string path, ICaseLoader case_loader)
        {
            string fileName = Path.Combine(path, mIndexFileName);
            // Returns null when there is no Index.xml, when the device is not MRx, or when the
            // case id is missing or empty.
            if (File.Exists(fileName))
            {
                try
                {
                    deviceData dd = Deserializer.Deserialize<deviceData>(fileName);
                    // The device-name check decides whether this folder is treated as an MRx case.
                    if (MRxDeviceInfo.IsOfDevice(dd.deviceInfo.deviceName))
                    {
                        string case_id = dd.use.id;
                        if (case_id != null && case_id.Length != 0)
                        {
                            IDeviceInfo di = new ErXmlDevice.ErXmlDeviceInfo(dd.deviceInfo);
                            return new MRxCaseCandidate(case_id, path, case_loader, di)
                            {
                                IncidentTimestampByDevice = dd.use.realStartTime,
                                mReferenceID = dd.use.referenceID,
                                mInstitutionName = dd.use.institutionName
                            };
                        }
                    }
                }
                catch (Exception e)
                {
                    // Parse errors are logged at verbose level and give null, so a bad folder is
                    // skipped and does not stop the caller.
                    TraceLog.LogVerbose("MRx Checking for case candidate on file {0}, exception {1}", fileName, e);
                }
            }
            return null;
        }

        /// <summary>
        /// source of this data
        /// </summary>
        protected override ICaseLoader CaseLoader { get { return mCaseLoader; } }

        /// <summary>
        /// candidate id uniquely identify this instance
        /// </summary>
        public override string CandidateId { get { return mCandidateId; } }

        /// <summary>
        /// the path to folder of this case
        /// </summary>
        public override string FolderPath { get { return mPath; } }

        /// <summary>
        /// the case file which is the seed for loading this case
        /// </summary>
        public override string CaseFile { get { return mIndexFileName; } }

        /// <summary>
        /// for diagnostic purpose
        /// </summary>
        public override string Source
        {
            get
            { 
                return "MRx"; 
            }
        }

        /// <summary>
        /// backing store of the case id
        /// </summary>
        private string mCandidateId;

        /// <summary>
        /// backing store of path
        /// </summary>
        private string mPath;

        /// <summary>
        /// the ICaseLoader that is needed for case candidate to load itself
        /// </summary>
        private ICaseLoader mCaseLoader;
    }
}
