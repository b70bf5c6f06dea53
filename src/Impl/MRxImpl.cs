/*
 * Supplies localized caption format strings and the MRx-specific pieces for loading cases. These
 * are event types that parse or pass through device parameters, Blowfish stream wrappers bound to
 * one shared key field, and case candidates found in TSV archives.
 * MRxCaseCandidateTsv.CreateInstance opens a TSV file, reads its index document, checks the device
 * name and case ID, and yields a candidate that later loading goes through. The events keep what
 * they parse from an eventListEvt and write it back when serialized.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    using System;
    using Zentevik.LanmeBex.DataSDK;
    using Zentevik.LanmeBex.DataSDK.Common;

    /// <summary>
    /// Builds one ResourceManager for the class in a static constructor and shares it across
    /// instances. The culture given to an instance, null by default, is passed on to RM.
    /// </summary>
    internal class ParamCaptionFormatStringRM : RM
    {
        private const String ResourceName = "Zentevik.LanmeBex.DataSDK.Impl.Resource.ParamCaptionFormatString";
        private static System.Resources.ResourceManager sRm;

        static ParamCaptionFormatStringRM()
        {
            sRm = new System.Resources.ResourceManager(ResourceName, typeof(ParamCaptionFormatStringRM).Assembly);
        }

        public ParamCaptionFormatStringRM()
            : this(null)
        {
        }

        public ParamCaptionFormatStringRM(System.Globalization.CultureInfo culture)
            : base(culture)
        {
        }

        #region Overrides of RM

        protected override System.Resources.ResourceManager RscMgr
        {
            get { return sRm; }
        }

        #endregion
    }

    /// <summary>
    /// Same pattern as ParamCaptionFormatStringRM, but reading the named-argument variant of the
    /// caption formats.
    /// </summary>
    internal class ParamCaptionNamedArgFormatStringRM : RM
    {
        private const string ResourceName = "Zentevik.LanmeBex.DataSDK.Impl.Resource.ParamCaptionNamedArgFormatString";
        private static System.Resources.ResourceManager sRm;

        static ParamCaptionNamedArgFormatStringRM()
        {
            sRm = new System.Resources.ResourceManager(ResourceName, typeof(ParamCaptionNamedArgFormatStringRM).Assembly);
        }

        public ParamCaptionNamedArgFormatStringRM()
            : this(null)
        {
        }

        public ParamCaptionNamedArgFormatStringRM(System.Globalization.CultureInfo culture)
            : base(culture)
        {
        }

        #region Overrides of RM

        protected override System.Resources.ResourceManager RscMgr
        {
            get { return sRm; }
        }

        #endregion
    }
}

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Zentevik.LanmeBex.DataSDK;
    using Zentevik.LanmeBex.DataSDK.Common;
    using Zentevik.LanmeBex.DataSDK.Impl;
    using Zentevik.LanmeBex.DataSDK.ErXml;
    using Zentevik.LanmeBex.DataSDK.ErXmlDevice;

    internal class MRxAlarmAudioResumedEvent : AlarmStatusEvent
    {
        public MRxAlarmAudioResumedEvent(MonitorEventType ev_type, eventListEvt evt)
            : base(ev_type)
        {
            // An absent severity parameter leaves the severity null, and Serialize then omits it.
            string severity_name = evt.GetStringParam(ErXmlParamType.alarmSeverity);
            if (severity_name != null)
            {
                ErXmlAlarmSeverityType stype;

                // Devices may report (***), (**) and "" for HI, MED, LOW
                switch (severity_name.Trim())
                {
                    // Symbols are compared after trimming, so " (**) " maps to yellow.
                    case "(***)":
                        mSeverity = ErXmlAlarmSeverityType.SeverityRed;
                        break;
                    case "(**)":
                        mSeverity = ErXmlAlarmSeverityType.SeverityYellow;
                        break;
                    case "":
                        mSeverity = ErXmlAlarmSeverityType.SeverityInop;
                        break;
                    default:
                        // Any other text is tried as an enum name, case-insensitively. If that
                        // fails, only a warning is logged and the severity stays null.
                        try
                        {
                            stype = (ErXmlAlarmSeverityType)Enum.Parse(typeof(ErXmlAlarmSeverityType), severity_name, true);
                            mSeverity = stype;
                        }
                        catch (Exception)
                        {
                            TraceLog.LogWarning("MRx unrecognized alarm severity '{0}' at {1} msec", severity_name, evt.msecs);
                        }
                        break;
                }
            }
        }

        private ErXmlAlarmSeverityType? mSeverity = null;

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            if (mSeverity != null)
            {
                evt.Add(ErXmlParamType.alarmSeverity, mSeverity.Value);
            }
        }
    }

    /// <summary>
    /// Every MRx Blowfish wrapper, whether reader or writer and encryption or decryption, passes
    /// this class's BfKey field to its base, so all of them use the same key.
    /// </summary>
    internal class MRxBlowfishEncryptionReader : BlowfishEncryptionReader
    {
        public MRxBlowfishEncryptionReader(Stream stream)
            : base(BfKey, stream)
        {
        }

        internal static readonly Byte[] BfKey = new Byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
    }

    internal class MRxBlowfishEncryptionWriter : BlowfishEncryptionWriter
    {
        public MRxBlowfishEncryptionWriter(Stream stream)
            : base(MRxBlowfishEncryptionReader.BfKey, stream)
        {
        }
    }

    internal class MRxBlowfishDecryptionReader : BlowfishDecryptionReader
    {
        public MRxBlowfishDecryptionReader(Stream stream)
            : base(MRxBlowfishEncryptionReader.BfKey, stream)
        {
        }
    }

    internal class MRxBlowfishDecryptionWriter : BlowfishDecryptionWriter
    {
        public MRxBlowfishDecryptionWriter(Stream stream)
            : base(MRxBlowfishEncryptionReader.BfKey, stream)
        {
        }
    }

    internal class MRxBpStatusWithMeasLabelEvent : MonitorEvent, IBPStatusEvent
    {
        private SerializationPassThruEventParams mPassThruParams = null;
        private BPSource? mMeasLabel = null;

        /// <summary>
        /// Keeps the BP label as a typed value and copies every other parameter unchanged.
        /// Serialize therefore writes measLabel once, from the typed value, rather than twice.
        /// </summary>
        public MRxBpStatusWithMeasLabelEvent(MonitorEventType ev_type, eventListEvt evt)
            : base(ev_type)
        {
            mMeasLabel = evt.BPMeasLabel;

            mPassThruParams = new SerializationPassThruEventParams();
            mPassThruParams.Add(evt.param);
            mPassThruParams.Remove("measLabel");
        }

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            if (mMeasLabel != null)
            {
                evt.Add("measLabel", mMeasLabel.Value);
            }

            if (mPassThruParams != null && mPassThruParams.Count != 0)
            {
                evt.Add(mPassThruParams);
            }
        }

        public override string FormatCaption()
        {
            // Without a label, the caption is the plain event name.
            return (mMeasLabel != null) ? String.Format(CaptionFormatString, mMeasLabel.Value) : MonitorEventName;
        }
    }

    /// <summary>
    /// Common state for MRx candidates stored in a single archive file: ID, folder, file name and
    /// the loader to use. The device info goes to the inherited mDeviceInfo.
    /// </summary>
    internal abstract class MRxCaseCandidateTgzBased : CaseCandidate
    {
        protected MRxCaseCandidateTgzBased(string case_id, string path, string file, ICaseLoader case_loader, IDeviceInfo device_info)
        {
            mCandidateId = case_id;
            mPath = path;
            mTgzFileName = file;
            mCaseLoader = case_loader;
            mDeviceInfo = device_info;
        }

        protected override ICaseLoader CaseLoader
        {
            get { return mCaseLoader; }
        }

        private string  mCandidateId;
        private string  mPath;
        private ICaseLoader mCaseLoader;

        #region Overrides of CaseCandidate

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
            get { return mTgzFileName; }
        }

        private string mTgzFileName;
        #endregion
    }

    internal class MRxCaseCandidateTsv : MRxCaseCandidateTgzBased
    {
        public MRxCaseCandidateTsv(string case_id, string path, string file, ICaseLoader case_loader, IDeviceInfo device_info)
            : base(case_id, path, file, case_loader, device_info)
        {
        }

        /// <summary>
        /// Returns null rather than throwing whenever it fails. That covers no index stream
        /// (logged), a device name that is not MRx, a missing or empty use id, and any exception
        /// while opening or deserializing (logged).
        /// </summary>
        public static MRxCaseCandidateTsv CreateInstance(string path, string file, ICaseLoader case_loader)
        {
            try
            {
                using (TsvFile tsvf = new TsvFile(Path.Combine(path, file)))
                {
                    using (Stream ms = tsvf.GetIndexFileStream())
                    {
                        if (null != ms)
                        {
                            deviceData device_data = Deserializer.Deserialize<deviceData>(ms);
                            if (!MRxDeviceInfo.IsOfDevice(device_data.deviceInfo.deviceName))
                            {
                                return null;
                            }
                            string didstr = device_data.use.id;
                            if (didstr != null && didstr.Length > 0)
                            {
                                IDeviceInfo device_info = new ErXmlDeviceInfo(device_data.deviceInfo);
                                // The case ID from the index becomes the candidate ID. The start
                                // time, reference, institution and routing header are copied from
                                // the index and the TSV file.
                                return new MRxCaseCandidateTsv(didstr, path, file, case_loader, device_info) {
                                    IncidentTimestampByDevice   = device_data.use.realStartTime,
                                    mReferenceID                = device_data.use.referenceID,
                                    mInstitutionName            = device_data.use.institutionName,
                                    RoutingHeader               = tsvf.RoutingHeaderData  // Brute force implementation of RH output. copy information from TsvFile which holds the original 
                                };
                            }
                        }
                        else
                        {
                            TraceLog.LogError("Index.xml not found in file {0}, in {1}", file, path);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.LogError("Decoding {0}, in {1}, exception {2}", file, path, e);
                return null;
            }
            return null;
        }

        public static MRxCaseCandidateTsv CreateInstance(string pathname)
        {
            // Splits a full path into folder and file name, for example cases/a.tsv into cases and
            // a.tsv, and always uses the MRx TSV loader.
            string parent_directory = Path.GetDirectoryName(pathname);
            string file = Path.GetFileName(pathname);
            return CreateInstance(parent_directory, file, Zentevik.LanmeBex.DataSDK.CaseLoader.MRxTsvCaseLoader);
        }

        #region Overrides of CaseCandidate

        public override string Source
        {
            get { return "MRxTsv"; }
        }

        /// <summary>
        /// The getter hands out a copy, so callers cannot change the stored header. A null header
        /// stays null.
        /// </summary>
        public byte[] RoutingHeader
        {
            get
            {
                return (mHeaderData == null) ? null : (byte[]) mHeaderData.Clone();
            }

            // Brute force implementation of RH output
            internal set { mHeaderData = value; }
        }

        private byte[] mHeaderData;

        #endregion
    }
}
