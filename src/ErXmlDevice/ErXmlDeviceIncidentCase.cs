/*
 * Presents an incident case whose data sits in ErXml sub-files inside a HIC container; subclasses
 * supply device matching and event parsing. Constructing a case reads the index document, rejects
 * it if the device does not match, and records the sub-file names for events, binary events,
 * waveforms, audio and out-of-band data. On first request, the subclass's parser reads events and
 * trending together, and waveforms are split once into ECG and vital segments. Audio is read
 * afresh on every request. A failure in one sub-file is logged, and the other sub-files are still
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.MRx;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.ErXmlDevice
{
    /// <summary>
    /// Incident Case object using Erxml as backend
    /// </summary>
    internal abstract class ErXmlDeviceIncidentCase : IncidentCaseHicBased, IErXmlDeviceIncidentCase
    {
        private const string DefaultIndexFilename = "Index.xml";
        /// <summary>
        /// Read once per process from the application settings, defaulting to false. When true, CPR
        /// events get their delay adjustment after the first parse.
        /// </summary>
        private static readonly bool sAdjustCprEventTime;
        /// <summary>
        /// Sub-file names for each kind, filled from the index. After a successful load each array
        /// is non-null, and empty when the index lists none, so the loaders can loop over them
        /// without checks.
        /// </summary>
        protected string[] mEventFilenames;
        protected string[] mBinaryEventFilenames;
        protected string[] mWaveFilenames;
        protected string[] mAudioFilenames;
        protected string[] mOobFilenames;
        /// <summary>
        /// Caches filled by LoadEventsAndTrendingData; null means not yet parsed.
        /// </summary>
        private MonitorEventCollection mMonitorEventsParsed;
        private TrendingCollection mTrendingParsed;
   
        #region Members of Construction
        static ErXmlDeviceIncidentCase()
        {
            sAdjustCprEventTime = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.ErXmlDevice.ErXmlDeviceIncidentCase.AdjustCompEventTime", false);
        }
        /// <summary>
        /// C# runs field initializers before the base constructor, so this name is already set
        /// whenever LoadCaseInformation runs during construction.
        /// </summary>
        protected string mIndexFilename = DefaultIndexFilename;
        protected ErXmlDeviceIncidentCase(string hicFileName) : base(hicFileName)
        {
            // LoadCaseInformation calls the abstract IsOfDevice before any derived constructor
            // body has run, so overrides must not depend on state set there.
            this.LoadCaseInformation();
        }
        protected ErXmlDeviceIncidentCase(IHicReader hicReader) : base(hicReader)
        {
            this.LoadCaseInformation();
        }
        /// <summary>
        /// The copy shares no arrays with the source. This constructor does not call
        /// LoadCaseInformation, and the parsed caches are not copied, so the copy parses its
        /// sub-files again on first request.
        /// </summary>
        protected ErXmlDeviceIncidentCase(ErXmlDeviceIncidentCase another)
            : base(another)
        {
            if (another.mEventFilenames != null)
            {
                this.mEventFilenames = (string[])another.mEventFilenames.Clone();
            }
            if (another.mBinaryEventFilenames != null)
            {
                this.mBinaryEventFilenames = (string[])another.mBinaryEventFilenames.Clone();
            }
            if (another.mWaveFilenames != null)
            {
                this.mWaveFilenames = (string[])another.mWaveFilenames.Clone();
            }
            if (another.mAudioFilenames != null)
            {
                this.mAudioFilenames = (string[])another.mAudioFilenames.Clone();
            }
            if (another.mOobFilenames != null)
            {
                this.mOobFilenames = (string[])another.mOobFilenames.Clone();
            }
            this.mIndexFilename = another.mIndexFilename;
        }
        #endregion
        #region Load Case Related
        /// <summary>
        /// Device specific event parser used to decode the event files
        /// </summary>
        protected abstract IEventParser EventParser
        {
            get;
        }
        /// <summary>
        /// Device specific object has to override the IsOfDevice()
        /// </summary>
        protected abstract bool IsOfDevice(IDeviceInfo device_info);
      
        /// <summary>
        /// Reads the index, checks the device type and records the name of every sub-file. It
        /// throws UncongenialException when the index is absent or belongs to another device, and
        /// wraps any other error in LanmeBexException.
        /// </summary>
        protected override void LoadCaseInformation()
        {
            try
            {
                // This is called inside the constructor of IncidentCase, so cannot assume mIncidentCaseId, etc, to be available
                // for reporting errors
                using (Stream istrm = this.SubDataStream(this.mIndexFilename))
                {
                    // A null stream means the index sub-file is absent. It becomes
                    // UncongenialException, the same type used for a device mismatch, which the
                    // catch below rethrows unwrapped, unlike other errors.
                    if (istrm == null)
                    {
                        string msg = String.Format("ErXml case index file {0} cannot be loaded from {1}", this.mIndexFilename, this.Filename);
                        throw new UncongenialException("ErXmlDevice", msg);
                    }
                    // Malformed index XML throws here, lands in the general catch and is wrapped.
                    deviceData dd = Deserializer.Deserialize<deviceData>(istrm);
                    this.mDeviceInfo = new ErXmlDeviceInfo(dd.deviceInfo);
                    if (!this.IsOfDevice(this.mDeviceInfo))
                    {
                        throw new UncongenialException("ErXmlDevice", this.mDeviceInfo);
                    }
                    this.mInternalCaseId = dd.use.id;
                    // this time set mEpoch to always UTC time (because Save restored HIC file will always be UTC time
                    // It is up to caller who invokes the UpdateEpochWithTimeZoneInfo() API to decide if it is needed to
                    // restore this back to device local time type or not
                    this.mEpoch = dd.use.realStartTime;
                    this.mEpochType = TimestampType.DeviceInternal;
                    if (dd.use.referenceID != null)
                    {
                        this.mReferenceID = dd.use.referenceID;
                    }
                    if (dd.use.institutionName != null)
                    {
                        this.mInstitutionName = dd.use.institutionName;
                    }
                    // Each listed document contributes only its fileName, in index order, and the
                    // loaders read files in that order.
                    if (dd.eventsDoc != null && dd.eventsDoc.Length != 0)
                    {
                        this.mEventFilenames = new string[dd.eventsDoc.Length];
                        for (int i = 0; i < this.mEventFilenames.Length; i++)
                        {
                            this.mEventFilenames[i] = dd.eventsDoc[i].fileName;
                        }
                    }
                    else
                    {
                        this.mEventFilenames = new string[0];
                    }
                    if (dd.eventsBinDoc != null && dd.eventsBinDoc.Length != 0)
                    {
                        this.mBinaryEventFilenames = new string[dd.eventsBinDoc.Length];
                        for (int i = 0; i < this.mBinaryEventFilenames.Length; i++)
                        {
                            this.mBinaryEventFilenames[i] = dd.eventsBinDoc[i].fileName;
                        }
                    }
                    else
                    {
                        this.mBinaryEventFilenames = new string[0];
                    }
                    if (dd.waveFormsDoc != null && dd.waveFormsDoc.Length != 0)
                    {
                        this.mWaveFilenames = new string[dd.waveFormsDoc.Length];
                        for (int i = 0; i < this.mWaveFilenames.Length; i++)
                        {
                            this.mWaveFilenames[i] = dd.waveFormsDoc[i].fileName;
                        }
                    }
                    else
                    {
                        this.mWaveFilenames = new string[0];
                    }
                    if (dd.audioDoc != null && dd.audioDoc.Length != 0)
                    {
                        this.mAudioFilenames = new string[dd.audioDoc.Length];
                        for (int i = 0; i < this.mAudioFilenames.Length; i++)
                        {
                            this.mAudioFilenames[i] = dd.audioDoc[i].fileName;
                        }
                    }
                    else
                    {
                        this.mAudioFilenames = new string[0];
                    }
                    if (dd.oobDoc != null && dd.oobDoc.Length != 0)
                    {
                        this.mOobFilenames = new string[dd.oobDoc.Length];
                        for (int i = 0; i < this.mOobFilenames.Length; i++)
                        {
                            this.mOobFilenames[i] = dd.oobDoc[i].fileName;
                        }
                    }
                    else
                    {
                        this.mOobFilenames = new string[0];
                    }
                } // Close the index stream
            }
            catch (UncongenialException)
            {
                // Rethrow unaltered
                throw;
            }
            catch (Exception ex)
            {
                // The error is wrapped with the case filename and logged before it is thrown, so
                // base.LoadCaseInformation is skipped on any failure.
                Exception throwEx = new LanmeBexException(ex, "Error processing index file of {0}", this.Filename);
                TraceLog.LogException(throwEx);
                throw throwEx;
            }
            // not calling GetIndexId() since HIC will use its filename
            // as id if index.id is not avail
            base.LoadCaseInformation();
        }
        /// <summary>
        /// Events are also loaded as a one time operation together with trending, so the sequences of load charts and load events doesn_t matter
        /// </summary>
        protected override MonitorEventCollection loadEvents()
        {
            // Null events means no parse has happened yet. After the first parse the cached
            // collection is returned without parsing again.
            if (this.mMonitorEventsParsed == null)
            {
                this.LoadEventsAndTrendingData();
                // The delay adjustment runs only on the first parse. loadTrendings parses
                // through this method too, so the adjustment is applied whichever loads first.
                if (ErXmlDeviceIncidentCase.sAdjustCprEventTime)
                {
                    // The parsed collection is viewed first as a compression collection and then
                    // as a ventilation collection. Entries of the matching event type in each view
                    // are shifted by their delay time.
                    CprCompressionEventCollection cprCompCol = (CprCompressionEventCollection)this.mMonitorEventsParsed;
                    for (int i = 0; i < cprCompCol.Count; i++)
                    {
                        CprCompressionEvent cprComp = cprCompCol[i] as CprCompressionEvent;
                        if (cprComp != null)
                        {
                            cprComp.AdjustWithDelayTime();
                        }
                    }
                    CprVentilationEventCollection cprVentCol = (CprVentilationEventCollection)this.mMonitorEventsParsed;
                    for (int i = 0; i < cprVentCol.Count; i++)
                    {
                        MRxCprVentilationEvent cprVent = cprVentCol[i] as MRxCprVentilationEvent;
                        if (cprVent != null)
                        {
                            cprVent.AdjustWithDelayTime();
                        }
                    }
                }
            }
            return this.mMonitorEventsParsed;
        }
        /// <summary>
        /// Trending are also loaded as a one time operation together with other event, so the sequences of load charts and results doesn_t matter
        /// </summary>
        protected override TrendingCollection loadTrendings()
        {
            // Going through loadEvents instead of parsing directly keeps the single parse and the
            // optional CPR adjustment on one path.
            if (this.mTrendingParsed == null)
            {
                this.loadEvents();
            }
            return this.mTrendingParsed;
        }
        private void LoadEventsAndTrendingData()
        {
            // One parser instance receives every file, so events and trending build up across all
            // of them. Its epoch is set first, from the index start time.
            IEventParser evp = this.EventParser;
            evp.Epoch = this.mEpoch;
            // Text event files are decoded before binary ones. A missing sub-file gives a null
            // stream and is skipped silently; a decode error is logged and the next file is tried.
            foreach (string f in this.mEventFilenames)
            {
                try
                {
                    using (Stream istrm = this.SubDataStream(f))
                    {
                        if (istrm != null)
                        {
                            evp.DecodeEvents(istrm);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.LogError("Unexpected error processing events on {0}: exception: {1}", this.Filename, ex);
                }
            }
            foreach (string f in this.mBinaryEventFilenames)
            {
                try
                {
                    using (Stream istrm = this.SubDataStream(f))
                    {
                        if (istrm != null)
                        {
                            evp.DecodeBinaryEvents(istrm);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.LogError("Unexpected error processing IntelliPatch binary event file {0}: ex{1}", f, ex);
                }
            }
            // Results are taken from the parser only after all files are read, so anything decoded
            // before an error is kept.
            this.mTrendingParsed = evp.ParsedTrendings;
            this.mMonitorEventsParsed = evp.ParsedEvents;
            this.mRWaves = evp.UnparsedRWaves;
        }
        #endregion
        #region TS R Wave Related Processing
        /// <summary>
        /// R-wave entries the parser returned unparsed; replaced on each parse.
        /// </summary>
        private List<eventListRWave> mRWaves;
        #endregion
        #region Waveforms/Vital Load Related
        /// <summary>
        /// Both are filled together by LoadWaveformDataSegments, so asking for either one loads
        /// both.
        /// </summary>
        private ECGDataSegmentCollection mLoadedECGSDataSegments;
        private VitalDataSegmentCollection mLoadedVitalDataSegments;
        protected override ECGDataSegmentCollection loadECGDataSegments()
        {
            if (this.mLoadedECGSDataSegments == null)
            {
                this.LoadWaveformDataSegments();
            }
            return this.mLoadedECGSDataSegments;
        }
        protected override VitalDataSegmentCollection loadVitalDataSegments()
        {
            if (this.mLoadedVitalDataSegments == null)
            {
                this.LoadWaveformDataSegments();
            }
            return this.mLoadedVitalDataSegments;
        }
        /// <summary>
        /// Every waveform file is deserialized and each entry is routed by its type: vital leads
        /// become vital segments, all others become ECG segments. Null results from the factories
        /// are dropped.
        /// </summary>
        protected virtual void LoadWaveformDataSegments()
        {
            ECGDataSegmentCollection ecgCol = new ECGDataSegmentCollection();
            VitalDataSegmentCollection vitalCol = new VitalDataSegmentCollection();
            foreach (string f in this.mWaveFilenames)
            {
                try
                {
                    using (Stream istrm = this.SubDataStream(f))
                    {
                        if (istrm != null)
                        {
                            waveFormList waveForms = Deserializer.Deserialize<waveFormList>(istrm);
                            waveFormListWaveForm[] wfArray = waveForms.waveForm;
                            if (wfArray != null)
                            {
                                foreach (waveFormListWaveForm wfItem in wfArray)
                                {
                                    string wfType = wfItem.type;
                                    
                                    // TR 25982: If wave form type is vital type, then don't parse wave else generate 
                                    // the ErXmlDeviceECGDataSegment object.
                                    if (ECGLeadLUT.IsVitalLead(wfType))
                                    {
                                        IVitalDataSegment vitalSeg = this.CreateVitalDataSegment(wfItem);
                                        if (vitalSeg != null)
                                        {
                                            vitalCol.Add(vitalSeg);
                                        }
                                    }
                                    else //ECG/Analog Wave Processing
                                    {
                                        IECGDataSegment ecgSeg = this.CreateECGDataSegment(wfItem);
                                        if (ecgSeg != null)
                                        {
                                            ecgCol.Add(ecgSeg);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Segments added before the error in this file stay in the collections because
                    // they were added directly. Later entries of the same file are lost.
                    TraceLog.LogError("Error processing wavefrom file {0}, Exception: {1}", f, ex);
                }
            }
            // Assigned even when empty, so a case with no waveform files is not scanned again on
            // every request.
            this.mLoadedECGSDataSegments = ecgCol;
            this.mLoadedVitalDataSegments = vitalCol;
        }
        /// <summary>
        /// Virtual factories let subclasses supply their own segment types; returning null leaves
        /// the entry out.
        /// </summary>
        protected virtual IECGDataSegment CreateECGDataSegment(waveFormListWaveForm wf)
        {
            return new ErXmlDeviceECGDataSegment(this, wf);
        }
        protected virtual IVitalDataSegment CreateVitalDataSegment(waveFormListWaveForm wf)
        {
            return new VitalDataSegment(this, wf);
        }
        #endregion
        /// <summary>
        /// Not cached: each call reads every audio sub-file again and returns a new collection.
        /// Segments from the factory are added without a null check.
        /// </summary>
        protected override AudioDataSegmentCollection loadAudioSegments()
        {
            AudioDataSegmentCollection audioCol = new AudioDataSegmentCollection();
            foreach (string f in this.mAudioFilenames)
            {
                try
                {
                    using (Stream istrm = this.SubDataStream(f))
                    {
                        if (istrm != null)
                        {
                            audioSegments segments = Deserializer.Deserialize<audioSegments>(istrm);
                            audioSegmentsAudio[] audioSegs = segments.audio;
                            if(audioSegs != null && audioSegs.Length > 0)
                            {
                                foreach (audioSegmentsAudio audio in audioSegs)
                                {
                                    IAudioDataSegment audioSeg = this.CreateAudioSegment(audio);
                                    audioCol.Add(audioSeg);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.LogError("Error processing audio file {0}, Exception: {1}", f, ex);
                }
            }
            return audioCol;
        }
        protected virtual IAudioDataSegment CreateAudioSegment(audioSegmentsAudio a)
        {
            return new ErXmlDeviceAudioDataSegment(this, a);
        }
        /// <summary>
        /// a method to facilitate copy operation of digital IC
        /// this does not belong in IIncidentCase (i.e., a public interface for applications)
        /// </summary>
        public void CopyOriginalErXmlFiles(IErXmlFileSet outFileset)
        {
            // Hands off to the base class's copy of the original sub-files into the given file
            // set.
            this.CopyOriginalFiles(outFileset);
        }
  }
}
