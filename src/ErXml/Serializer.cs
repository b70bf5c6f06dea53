/*
 * Writes case data into an IErXmlFileSet as XML files and returns the name of the file written.
 * Each collection overload builds the matching contract object, opens a file through the set's
 * CreateXmlFile and runs a new XmlSerializer over it. The two-argument overloads just supply a
 * default file name. A whole case goes through the case's own ISerialize implementation and writes
 * Index.xml.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    static class Serializer
    {
        public static String Serialize(IIncidentCase incident_case, IErXmlFileSet fileset)
        {
            // A case that does not implement ISerialize writes nothing and yields null.
            ISerialize s = incident_case as ISerialize;
            if (s != null)
            {
                using (XmlWriter writer = fileset.CreateXmlFile("Index.xml"))
                {
                    // Set before the case serializes and read back afterwards, so the name
                    // returned is whatever the set holds once the case is done. A false result
                    // returns null, even though the file was already created.
                    fileset.IndexFilename = "Index.xml";
                    if (s.Serialize(writer, fileset))
                    {
                        return fileset.IndexFilename;
                    }
                }
            }
            return null;
        }

        public static String Serialize(MonitorEventCollection evts, IErXmlFileSet fileset)
        {
            return Serialize(evts, "Events.xml", fileset);
        }

        public static String Serialize(MonitorEventCollection evts, String filename, IErXmlFileSet fileset)
        {
            // Null or empty collections write no file, yet the file name is still returned; the
            // waveform and audio overloads return null in that case instead.
            if (evts != null && evts.Count > 0)
            {
                List<eventListEvt> evt_items = new List<eventListEvt>();
                for (int i = 0; i < evts.Count; ++i)
                {
                    eventListEvt evt = new eventListEvt(evts[i]);
                    evt_items.Add(evt);
                }

                eventList evt_list = new eventList();
                evt_list.evt = evt_items.ToArray();
                using (XmlWriter writer = fileset.CreateXmlFile(filename))
                {
                    XmlSerializer expert = new XmlSerializer(typeof(eventList));
                    expert.Serialize(writer, evt_list);
                }
            }
            return filename;
        }

        public static String Serialize(TrendingCollection trendings,
            IErXmlFileSet fileset)
        {
            return Serialize(trendings, "Trendings.xml", fileset);
        }

        public static String Serialize(TrendingCollection trendings, String filename,
            IErXmlFileSet fileset)
        {
            // Follows the same pattern as events: trend entries go into the vs array of an
            // eventList, and empty input still returns the name.
            if (trendings != null && trendings.Count > 0)
            {
                List<TYPEVitalSign> evt_items = new List<TYPEVitalSign>();
                for (int i = 0; i < trendings.Count; ++i)
                {
                    TYPEVitalSign evt = new TYPEVitalSign(trendings[i]);
                    evt_items.Add(evt);
                }

                eventList evt_list = new eventList();
                evt_list.vs = evt_items.ToArray();
                using (XmlWriter writer = fileset.CreateXmlFile(filename))
                {
                    XmlSerializer expert = new XmlSerializer(typeof(eventList));
                    expert.Serialize(writer, evt_list);
                }
            }
            return filename;
        }

        public static String Serialize(List<eventListRWave> rwaves, IErXmlFileSet fileset)
        {
            return Serialize(rwaves, "RWaves.xml", fileset);
        }

        public static String Serialize(List<eventListRWave> rwaves, String filename, IErXmlFileSet fileset)
        {
            // There is no null or empty check here: a null list throws from ToArray, and an empty
            // one still produces a file.
            eventList rwave_evt_list = new eventList();
            rwave_evt_list.rWave = rwaves.ToArray();
            using (XmlWriter writer = fileset.CreateXmlFile(filename))
            {
                XmlSerializer expert = new XmlSerializer(typeof(eventList));
                expert.Serialize(writer, rwave_evt_list);
            }
            return filename;
        }

        public static String Serialize(ECGDataSegmentCollection ecgs, IErXmlFileSet fileset)
        {
            return Serialize(ecgs, "ECGWaveList.xml", fileset);
        }

        public static String Serialize(VitalDataSegmentCollection vitals, IErXmlFileSet fileset)
        {
            return Serialize(vitals, "VitalWaveList.xml", fileset);
        }

        public static String Serialize(ECGDataSegmentCollection ecgs, String filename, IErXmlFileSet fileset)
        {
            // Null or empty segment collections create no file and return null.
            if (ecgs != null && ecgs.Count > 0)
            {
                waveFormList form_list = new waveFormList(ecgs, fileset);
                using (XmlWriter writer = fileset.CreateXmlFile(filename))
                {
                    XmlSerializer expert = new XmlSerializer(typeof(waveFormList));
                    expert.Serialize(writer, form_list);
                }
                return filename;
            }
            return null;
        }

        public static String Serialize(VitalDataSegmentCollection ecgs, String filename, IErXmlFileSet fileset)
        {
            if (ecgs != null && ecgs.Count > 0)
            {
                // Vital segments use the same waveFormList contract as ECG segments, only under a
                // different default file name.
                waveFormList form_list = new waveFormList(ecgs, fileset);
                using (XmlWriter writer = fileset.CreateXmlFile(filename))
                {
                    XmlSerializer expert = new XmlSerializer(typeof(waveFormList));
                    expert.Serialize(writer, form_list);
                }
                return filename;
            }
            return null;
        }

        public static String Serialize(AudioDataSegmentCollection audios, IErXmlFileSet fileset)
        {
            if (audios != null && audios.Count > 0)
            {
                audioSegments audio_list = new audioSegments(audios, fileset);
                // Audio has a fixed file name and no overload to change it; the return inside the
                // using block still disposes the writer first.
                using (XmlWriter writer = fileset.CreateXmlFile("AudioList.xml"))
                {
                    XmlSerializer expert = new XmlSerializer(typeof(audioSegments));
                    expert.Serialize(writer, audio_list);
                    return "AudioList.xml";
                }
            }
            return null;
        }
    }
}
