using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.ErXmlDevice;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    /// <summary>
    /// MRx is quite different from M4574A computer based analysis system.
    /// - sample rate is different
    /// - markers are not embedded in the data stream (generated History, FriRes, Calibration, etc.)
    /// </summary>
    internal class MRxECGDataSegment : ErXmlDeviceECGDataSegment
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="incident_case">case that data belongs to</param>
        /// <param name="wf">ERXML format data from MRx/MRx Premium</param>
        public MRxECGDataSegment(Zentevik.LanmeBex.DataSDK.Impl.IncidentCase incident_case, waveFormListWaveForm wf)
            :base (incident_case, wf)
        {
        }

        /// <summary>
        /// protected copy constructor
        /// </summary>
        /// <param name="another">existing object to be copied</param>
        protected MRxECGDataSegment(MRxECGDataSegment another)
            : base(another)
        {
        }

        /// <summary>
        /// to avoid extension of attribute, which is not supported by current version of LibEr,
        /// use a couple of if-else's to extract the lead id information
        /// </summary>
        protected override void MapECGLead()
        {
            // Lead names from the device carry a "lead" prefix, which is mapped to SDK lead
            // numbers here.
            mLeadID = ECGLeadNumber(mLeadName);
        }

        private static int ECGLeadNumber(string mrx_lead_name)
        {
            switch (mrx_lead_name)
            {
                case "leadI":
                    return 1;
                case "leadII":
                    return ECGLeadLUT.LookupAsciiName("II");
                case "leadIII":
                    return ECGLeadLUT.LookupAsciiName("III");
                case "leadaVL":
                    return ECGLeadLUT.Lookup("aVL");
                case "leadaVR":
                    return ECGLeadLUT.Lookup("aVR");
                case "leadaVF":
                    return ECGLeadLUT.Lookup("aVF");
                case "leadV":
                    return ECGLeadLUT.Lookup("V");
                case "leadV1":
                    return ECGLeadLUT.Lookup("V1");
                case "leadV2":
                    return ECGLeadLUT.Lookup("V2");
                case "leadV3":
                    return ECGLeadLUT.Lookup("V3");
                case "leadV4":
                    return ECGLeadLUT.Lookup("V4");
                case "leadV5":
                    return ECGLeadLUT.Lookup("V5");
                case "leadV6":
                    return ECGLeadLUT.Lookup("V6");
                default:
                    // Names not listed, such as a name without the "lead" prefix, are passed to
                    // the lookup unchanged.
                    return ECGLeadLUT.Lookup(mrx_lead_name);
            }
        }

        /// <summary>
        /// make a copy of MRxECGDataSegment
        /// </summary>
        /// <returns>copy of this instance</returns>
        public override Zentevik.LanmeBex.DataSDK.Impl.IECGDataSegment_Internal IntelligentClone()
        {
            // Uses the copy constructor so the clone is still an MRx segment and keeps the MRx
            // lead mapping.
            return new MRxECGDataSegment(this);
        }
	}
}
