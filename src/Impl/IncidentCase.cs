/*
 * Base class for one incident case: it loads events, trendings, 12-lead ECGs and waveform and
 * audio segments lazily through abstract loaders, and writes the case out as a group of XML
 * documents. Each lazy property fills its field once, using a double-checked lock on this object,
 * and then hands callers a copy or filtered view rather than the cached collection. The 12-lead
 * list is built from the loaded events, so reading TwelveLeadECGs also loads Events. Serialization
 * runs through SerializeInner, which writes each data document into the fileset first and then the
 * deviceData index that names those files. The redacted variant switches on a flag that the
 * serialize steps read, and the flag is cleared afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using Zentevik.LanmeBex.DataSDK.TwelveLead;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.ErXml;

using Reader12 = Zentevik.LanmeBex.DataSDK.TwelveLead.Reader12;


namespace Zentevik.LanmeBex.DataSDK.Impl {
    internal abstract class IncidentCase : IIncidentCase, ISerialize {

        /// <summary>
        /// False unless the application setting below turns it on; it decides whether
        /// ECGDataSegments drops leads of unknown type.
        /// </summary>
        private static readonly bool sDoNotFilterUnknownECGLead = false;

        static IncidentCase() {
            // Read once per process when the type is first used, with false as the default when
            // the setting is missing.
            sDoNotFilterUnknownECGLead = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.Impl.IncidentCase.DoNotFilterUnknownECGLead", false);
        }

        public abstract string Filename { get; }
        
        protected string mCaseId;
        protected string mInternalCaseId;

        /// <summary>
        /// DateTime.MinValue, the same as InvalidTime, until an ancillary start time or a caller
        /// sets it.
        /// </summary>
        protected DateTime mEpoch = DateTime.MinValue;
        protected TimestampType mEpochType;

        public string IncidentCaseId {
            get { return mCaseId; }
        }

        public string InternalId {
            get { return mInternalCaseId; }
        }

        public static readonly DateTime InvalidTime = DateTime.MinValue;

        /// <summary>
        /// Setting Epoch records who set the time: None or UserSet become UserSet, and any type
        /// that came from the data, such as one taken from the ancillary file, becomes
        /// UserOverride. For example, an epoch loaded with a device clock type and then set by the
        /// user reports UserOverride.
        /// </summary>
        public DateTime Epoch {
            get { return mEpoch; }
            set {
                mEpoch = value;

                switch (mEpochType) {
                    case TimestampType.None:
                    case TimestampType.UserSet:
                        mEpochType = TimestampType.UserSet;
                        break;
                    default:
                        mEpochType = TimestampType.UserOverride;
                        break;
                }
            }
        }


        // data 
        //
        private MonitorEventCollection mEvents = null;
        private TrendingCollection mTrendings = null;
        private TwelveLeadECGCollection m12LeadECGs = null;
        private ECGDataSegmentCollection mECGDataSegments = null;
        private AudioDataSegmentCollection mAudioSegments = null;
        private VitalDataSegmentCollection mVitalDataSegments = null;

        // event filter hiding internal events;
        private static Predicate<IMonitorEvent> mExcludeInternalEventFilter = MonitorEvent.NotInternalEvent;

        public MonitorEventCollection Events {

            get {
                // Double-checked loading: the unlocked null test keeps later reads cheap, and the
                // second test under the lock stops two threads from both loading. The field is
                // assigned only after sorting, so no reader sees a partly prepared collection.
                if (null == mEvents) {
                    lock (this) {
                        if (null == mEvents) {
                            MonitorEventCollection events = loadEvents();
                            events.Sort();
                            mEvents = events;
                        }
                    }
                }

                // Each call filters again and returns the result of Select, leaving internal
                // events out.
                return mEvents.Select(mExcludeInternalEventFilter);
            }
        }

        public TrendingCollection TrendingData 
        {

            get
            {
                if (null == mTrendings)
                {
                    lock (this)
                    {
                        if (null == mTrendings)
                        {
                            TrendingCollection trendings = loadTrendings();
                            trendings.Sort();
                            mTrendings = trendings;
                        }
                    }
                }

                // Callers get a new collection built from the cached one, so adding or removing
                // items there does not change the case.
                return new TrendingCollection(mTrendings);
            }
        }

        public MonitorEventCollection EventsIncludingInternal {
            get {
                if (null == mEvents) {
                    lock (this) {
                        if (null == mEvents) {
                            // Whichever of Events and this getter runs first fills mEvents; both
                            // sort it before publishing, so the order does not depend on which ran first.
                            MonitorEventCollection events = loadEvents();
                            events.Sort();
                            mEvents = events;
                        }
                    }
                }

                // return a new, shallow, copy
                return new MonitorEventCollection(mEvents);
            }
        }

        

        public TwelveLeadECGCollection TwelveLeadECGs {
            get {
                if (null == m12LeadECGs) {
                    lock (this) {
                        if (null == m12LeadECGs) {
                            TwelveLeadECGCollection ecgs = new TwelveLeadECGCollection();

                            // Both typed collections come from Events, so internal events are
                            // excluded and the event list gets loaded if it has not been already.
                            TwelveLeadDataAcquiredEventCollection acquired12LeadEvents = (TwelveLeadDataAcquiredEventCollection)Events;
                            TwelveLeadDataDeletedEventCollection deleted12LeadEvents = (TwelveLeadDataDeletedEventCollection)Events;

                            Deleted12LeadMatching deletedMatching = new Deleted12LeadMatching(deleted12LeadEvents);
                            
                            // An acquisition whose file Deleted12LeadMatching finds in the
                            // deleted-event list is dropped, so each remaining acquired event
                            // becomes exactly one TwelveLeadECG.
                            TwelveLeadDataAcquiredEventCollection final12LeadList = acquired12LeadEvents.Select(deletedMatching.FileNotInDeletedList);

                            foreach (ITwelveLeadDataAcquiredEvent lead_12_evt in final12LeadList) {
                                // Each ECG keeps a reference to this case, which it can use later
                                // to reach its data.
                                ecgs.Add(new TwelveLeadECG(this, lead_12_evt));
                            }
                            m12LeadECGs = ecgs;
                        }
                    }
                }

                return new TwelveLeadECGCollection(m12LeadECGs);
            }
        }

        public ECGDataSegmentCollection ECGDataSegments {
            get {
                if (null == mECGDataSegments) {
                    lock (this) {
                        if (null == mECGDataSegments) {
                            mECGDataSegments = loadECGDataSegments();
                        }
                    }
                }

                // With the setting off, the default, callers get a clone without unknown-type
                // leads; the cached segments always keep every lead.
                if (sDoNotFilterUnknownECGLead) 
                {
                    return ECGDataSegment.IntelligentClone(mECGDataSegments);
                } 
                else 
                {
                    return ECGDataSegment.CloneWithoutUnknownLeads(mECGDataSegments);
                }
            }
        }

        public VitalDataSegmentCollection VitalDataSegments {
            get {
                if (null == mVitalDataSegments) {
                    lock (this) {
                        if (null == mVitalDataSegments) {
                            mVitalDataSegments = loadVitalDataSegments();
                        }
                    }
                }

                // Returns a clone, so callers cannot change the cached segments.
                return VitalDataSegment.IntelligentClone(mVitalDataSegments);
            }
        }

        public AudioDataSegmentCollection AudioSegments {
            get {
                if (null == mAudioSegments) {
                    lock (this) {
                        if (null == mAudioSegments) {
                            mAudioSegments = loadAudioSegments();
                        }
                    }
                }

                return AudioDataSegment.IntelligentClone(mAudioSegments);
            }
        }

        protected abstract MonitorEventCollection loadEvents();
        protected abstract TrendingCollection loadTrendings();
        protected abstract ECGDataSegmentCollection loadECGDataSegments();
        protected abstract VitalDataSegmentCollection loadVitalDataSegments();
        protected abstract AudioDataSegmentCollection loadAudioSegments();


        // device-related info
        //
        public string DeviceId {
            // Joins device name and serial number with one space, for example "X 123"; it is empty
            // when no device info has been set.
            get {
                IDeviceInfo info = DeviceInfo;

                if (info != null) {
                    return (info.DeviceName + " " + info.SerialNumber);
                } else {
                    return "";
                }
            }
        }

        public TimestampType TypeOfTimeStamp {
            get {
                return mEpochType;
            }
        }

        protected IDeviceInfo mDeviceInfo;

        public IDeviceInfo DeviceInfo {
            get {
                return mDeviceInfo;
            }
        }


        // ancillary
        //
        protected AncillaryFile mAncillaryData;

        protected string mReferenceID;
        public string ReferenceID {
            // Callers get an empty string when no reference id was loaded; ReferenceID_internal
            // still returns the raw null.
            get { return mReferenceID ?? String.Empty; }
        }

        protected string mInstitutionName;
        public string InstitutionName {
            get { return mInstitutionName ?? String.Empty; }
        }

        internal string ReferenceID_internal {
            get { return mReferenceID; }
        }

        internal string InstitutionName_internal {
            get { return mInstitutionName; }
        }


        protected IncidentCase() {
        }

        // CLONE/Copy contructor
        //
        protected IncidentCase(IncidentCase another) {
            // Copy all member variables of another
            // but try not to load anything unnecessarily
            //
            mCaseId = another.mCaseId;
            mInternalCaseId = another.mInternalCaseId;

            mEpoch = another.mEpoch;
            mEpochType = another.mEpochType;

            mDeviceInfo = another.mDeviceInfo;

            mReferenceID = another.mReferenceID;
            // Read through the property, so a null institution name in the source becomes an empty
            // string in the clone.
            mInstitutionName = another.InstitutionName;

            // The ancillary file object is not carried over to the clone.
            mAncillaryData = null;

            // eventually loaded objects

            if (another.mEvents != null) {
                // A new collection built from the source's one, so adding or removing items in
                // either case leaves the other unchanged.
                mEvents = new MonitorEventCollection(another.mEvents);
            } else {
                mEvents = null;
            }

            if (another.mTrendings != null) {
                mTrendings = new TrendingCollection(another.mTrendings);
            } else {
                mTrendings = null;
            }

            if (another.m12LeadECGs != null) {
                m12LeadECGs = new TwelveLeadECGCollection(another.m12LeadECGs);
            } else {
                m12LeadECGs = null;
            }


            if (another.mECGDataSegments != null) {
                mECGDataSegments = new ECGDataSegmentCollection(another.mECGDataSegments);
            } else {
                mECGDataSegments = null;
            }

            if (another.mAudioSegments != null) {
                mAudioSegments = new AudioDataSegmentCollection(another.mAudioSegments);
            } else {
                mAudioSegments = null;
            }

            if (another.mVitalDataSegments != null) {
                mVitalDataSegments = new VitalDataSegmentCollection(another.mVitalDataSegments);
            } else {
                mVitalDataSegments = null;
            }
        }

        // return a clone of itself 
        // but clone only those objects that are already loaded
        // meaning: do not touch this object at all
        //
        public abstract IncidentCase IntelligentClone();


        // individual member loaders
        //
        protected virtual void LoadCaseInformation() {
            // The base class loads only the ancillary data; subclasses can override this to read
            // more case information.
            LoadAncillaryInformation();
        }

        protected virtual void LoadAncillaryInformation() 
        {
            try 
            {
                // The length is checked first so a missing member, whose length is 0, never asks
                // for a stream. Any exception, including a malformed file, is swallowed, which
                // leaves the epoch and ancillary data as they were.
                if (SubDataStreamLength("ancillary.xml") != 0)
                {
                    using (Stream ancillary_strm = SubDataStream("ancillary.xml")) 
                    {
                        if (ancillary_strm != null) 
                        {
                            mAncillaryData = new AncillaryFile(ancillary_strm);
                            LoadAncillaryInformation(mAncillaryData);
                        }
                    }
                }
            } 
            catch (Exception) 
            {
                // no ancillary file is ok
            }
        }

        protected virtual void LoadAncillaryInformation(AncillaryFile ancillary_data) 
        {

            // A missing start time leaves the epoch and its type unchanged.
            DateTime? t = ancillary_data.StartTime;

            if (t.HasValue) 
            {
                TraceLog.LogVerbose("Set epoch from ancillary");

                // Writes the fields directly instead of using the Epoch setter, so the clock type
                // from the file is kept and not turned into UserSet or UserOverride.
                mEpoch = t.Value;
                mEpochType = ancillary_data.TypeOfClock;
                
            }
        }

        internal abstract Stream SubDataStream(string subdata_filename);
        internal abstract long SubDataStreamLength(string subdata_filename);

        protected abstract void CopyOriginalFiles(IErXmlFileSet fileset);


        // Serialization stuff
        //
        public static bool TimeIsInvalid(DateTime t) {
            return t == InvalidTime;
        }

        public bool SerializeRedacted(XmlWriter w, IErXmlFileSet fileset) {
            try {
                // The flag is reset in finally, so a failed redacted write does not leave the next
                // plain Serialize call redacting.
                mRedactSerialization = true;
                return Serialize(w, fileset);
            }
            finally {
                mRedactSerialization = false;
            }
        }

        public bool Serialize(XmlWriter w, IErXmlFileSet fileset) 
        {
            try {
                // With no writer, Serializer builds a separate document and a null result counts
                // as failure; with a writer, the index goes into it. In both cases any exception
                // is logged and turned into false.
                if (null == w) {  // create new document outside of the fileset ...
                    string doc = Serializer.Serialize(this, fileset);
                    if (null == doc) return false;
                } else {      // create document inside the XML file group
                    SerializeInner(w, fileset);
                }
                return true;
            } 
            catch (Exception e) {
                TraceLog.LogError("ErXml serialization of case {0} to {1} exception: {2}", IncidentCaseId, fileset.FilesetName, e);
                return false;
            }
        }

        public virtual void SerializeInner(XmlWriter w, IErXmlFileSet fileset) 
        {
            // The index is built first and filled by the steps below, which add the names of the
            // files they write; it is serialized last so it can list all of them.
            deviceData index = new deviceData(this);

            SerializeEventDocs(index, fileset);

            Serialize12LeadData(fileset);

            SerializeWaveFormDocs(index, fileset);

            // A redacted output leaves out audio and out-of-band documents completely.
            if (mRedactSerialization==false) 
            {
                SerializeAudioDocs(index, fileset);
                SerializeOobDocs(index, fileset);
            }

            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(deviceData));

            if (mRedactSerialization) 
            {
                // Only the name in the written index gets the suffix, for example "Case" becomes
                // "Case Redacted".
                index.documentInfo.name = index.documentInfo.name + " Redacted";
            }

            serializer.Serialize(w, index);
        }

        protected virtual void SerializeEventDocs(deviceData index, IErXmlFileSet fileset) 
        {
            List<eventsDoc> eventsDocs = new List<eventsDoc>();

            // Events already excludes internal events, so they are never written.
            MonitorEventCollection events = Events;
            if (events != null && events.Count != 0) 
            {
                if (mRedactSerialization) 
                {
                    // Only events that implement IAnonymizableEvent are replaced by their
                    // anonymized form; other events are written unchanged.
                    for (int i = 0; i < events.Count; i++)
                    {
                        IAnonymizableEvent anon_evt = events[i] as IAnonymizableEvent;
                        if (anon_evt != null)
                        {
                            IMonitorEvent redacted_evt = anon_evt.Anonymized();
                            events[i] = redacted_evt; // this modification of collection without its semantic importance might break
                            // something but redaction should be used on the final copy of the collection on the way to the file               
                        }
                    }
                }
                
                eventsDoc eventsdoc = new eventsDoc();
                // Each non-empty collection becomes one file in the fileset, and its returned name
                // is recorded in the index.
                eventsdoc.fileName = Serializer.Serialize(events, fileset);
                eventsDocs.Add(eventsdoc);
            }

            TrendingCollection trendings = TrendingData;
            if (trendings != null && trendings.Count != 0) 
            {
                eventsDoc trendingsdoc = new eventsDoc();
                trendingsdoc.fileName = Serializer.Serialize(trendings, fileset);
                eventsDocs.Add(trendingsdoc);
            }

            // Subclasses that keep R-wave data add its documents here; the base class adds none.
            eventsDocs.AddRange(SerializeRWaveDocs(fileset));


            // The index field stays unset when no event, trending or R-wave document was written.
            if (eventsDocs.Count != 0) index.eventsDoc = eventsDocs.ToArray();
        }

        protected virtual List<eventsDoc> SerializeRWaveDocs(IErXmlFileSet fileset) 
        {
            return new List<eventsDoc>();
        }

        protected virtual void SerializeWaveFormDocs(deviceData index, IErXmlFileSet fileset)
        {
            List<String> wf_docs = new List<String>();

            // The ECG file comes first and the vital-sign file second, and index entries follow
            // that order; an empty collection gives null and no entry.
            string ecg_wave_file = SerializeWaveFormDocs(ECGDataSegments, fileset);
            if (null != ecg_wave_file) 
            {
                wf_docs.Add(ecg_wave_file);
            }

            string vital_wave_file = SerializeWaveFormDocs(VitalDataSegments, fileset);
            if (null != vital_wave_file) 
            {
                wf_docs.Add(vital_wave_file);
            }

            if (wf_docs.Count != 0) 
            {
                index.waveFormsDoc = new waveFormsDoc[wf_docs.Count];

                for (int i = 0; i < wf_docs.Count; i++) 
                {
                    index.waveFormsDoc[i] = new waveFormsDoc();
                    index.waveFormsDoc[i].fileName = wf_docs[i];
                }
            }
        }

        protected virtual string SerializeWaveFormDocs(ECGDataSegmentCollection segs, IErXmlFileSet fileset) 
        {
            string fileName = null;

            if (null != segs && segs.Count != 0) 
            {
                fileName = Serializer.Serialize(segs, fileset);
            }

            return fileName;
        }

        protected static string SerializeWaveFormDocs(VitalDataSegmentCollection segs, IErXmlFileSet fileset) 
        {
            string fileName = null;

            if (null != segs && segs.Count != 0) 
            {
                fileName = Serializer.Serialize(segs, fileset);
            }

            return fileName;
        }

        protected virtual void SerializeAudioDocs(deviceData index, IErXmlFileSet fileset) {
            AudioDataSegmentCollection audio_segs = AudioSegments;

            if (null != audio_segs && audio_segs.Count != 0) 
            {
                // All audio segments go into one file, so the index holds at most one audio entry.
                index.audioDoc = new audioDoc[1];
                index.audioDoc[0] = new audioDoc();

                index.audioDoc[0].fileName = Serializer.Serialize(audio_segs, fileset);
            }
        }

        protected virtual void Serialize12LeadData(IErXmlFileSet fileset) 
        {
            TwelveLeadECGCollection twelve_leads = TwelveLeadECGs;

            // Each ECG's data stream is copied into the fileset under its DataName; with redaction
            // on, Reader12.Redact writes the data instead of a plain byte copy.
            if (twelve_leads.Count != 0) 
            {
                for (int i = 0; i < twelve_leads.Count; i++) 
                {
                    ITwelveLeadECG lead12 = twelve_leads[i];

                    string hic_name = lead12.DataName;
                    
                    using (Stream lead12stream = lead12.DataStream) 
                    {
                        using (Stream fileset_stream = fileset.CreateFile(hic_name)) 
                        {
                            if (mRedactSerialization) 
                            {
                                Reader12.Redact(lead12stream, fileset_stream);
                            } else 
                            {
                                IoUtil.Copy(lead12stream, fileset_stream);
                            }
                        }
                    }
                }
            }
        }

        // OOB = out of band data, not available in the SDK; to be overridden by specific subclasses
        // 
        protected virtual void SerializeOobDocs(deviceData index, IErXmlFileSet fileset) {
        }


        /// <summary>
        /// Set only during SerializeRedacted; the serialize steps read it to choose redacted
        /// output.
        /// </summary>
        protected bool mRedactSerialization;
    }

}
