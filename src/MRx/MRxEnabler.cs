/*
 * Loads MRx incident cases and collects the 12-lead ECG data files named in event files into a
 * member file map for case candidates. LoadIncidentCase turns any construction failure into a null
 * result. Both Add12LeadDataFiles overloads load an event file through LoadCandidateXmlDoc, take
 * the fileName params of its ecg12LeadAcquired events and hand each name to
 * AddCandidateFileMember. Only the multi-file overload also drops names listed by ecg12LeadDeleted
 * events. Errors while reading event files are logged with mCandidateExtPath and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.ErXmlDevice;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Xml;
using Zentevik.LanmeBex.DataSDK.Hic;
using System.Diagnostics;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    internal class MRxEnabler : ErXmlDeviceEnabler
    {
        internal MRxEnabler()
        {
        }

        /// <summary>
        /// Returns null on any exception. An UncongenialException is dropped without logging; every
        /// other exception is logged together with the file name.
        /// </summary>
        public override IIncidentCase LoadIncidentCase(string hic_file)
        {
            try
            {
                IIncidentCase incident = new MRxIncidentCase(hic_file);
                return incident;
            }
            catch (UncongenialException)
            {
            }
            catch (Exception e)
            {
                TraceLog.LogError("Error loading MRx case file {0}, exception {1}", hic_file, e);
            }
            return null;
        }

        /// <summary>
        /// Acquired names from all event files are gathered first, and deletions are applied only
        /// after every file is read. A deletion found in one event file therefore also cancels an
        /// acquisition recorded in another. Nothing reaches file_map until the whole loop finishes,
        /// so an exception in any event file leaves file_map untouched.
        /// </summary>
        protected override void Add12LeadDataFiles(HicMemberFilenameMap file_map, XmlAttributeSDKCollection ev_file_nodes)
        {
            // Implementation note
            // Memory intensive but straightforward implementation

            // During collections, resolved filenames are accumulated in a StringCollection and added to file_map
            // Deleted filenames are accumulated in a separate StringCollection and subsequently removed from the file_map before
            //  returning from this method.
            StringCollection incl_filenames = new StringCollection();
            StringCollection excl_filenames = new StringCollection();

            foreach (XmlAttribute ev_file in ev_file_nodes)
            {
                string filename = ev_file.Value;
                // Only the event-file path has its forward slashes turned into backslashes; the
                // data file names read from its events are passed on as written.
                filename = filename.Replace('/', '\\');

                // Process events in local ECG event file for the archived instance of 12 Lead ECG data

                try
                {
                    XmlDocument doc = LoadCandidateXmlDoc(filename);
                    // A null document is skipped and adds no names.
                    if (doc != null)
                    {
                        XmlElementCollection col = XmlUtil.SelectDescendentElementsWithAttributeValue(doc.DocumentElement, "type", "ecg12LeadAcquired", "evt");
                        foreach (XmlElement node in col)
                        {
                            XmlAttributeSDKCollection attrs = XmlUtil.SelectDescendentAttributesWithQualifyingAttributeValue(node, "type", "fileName", new String[] { "param", "value" });
                            foreach (XmlAttribute attr in attrs)
                            {
                                incl_filenames.Add(attr.Value);
                            }
                        }

                        XmlElementCollection col_del = XmlUtil.SelectDescendentElementsWithAttributeValue(doc.DocumentElement, "type", "ecg12LeadDeleted", "evt");
                        foreach (XmlElement node in col_del)
                        {
                            XmlAttributeSDKCollection attrs = XmlUtil.SelectDescendentAttributesWithQualifyingAttributeValue(node, "type", "fileName", new String[] { "param", "value" });
                            foreach (XmlAttribute attr in attrs)
                            {
                                excl_filenames.Add(attr.Value);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    TraceLog.LogError("Error processing for 12 lead data files in event file {0} at {1}: exception: {2}", filename, mCandidateExtPath, e);
                    // The bare throw keeps the original stack trace, so the caller sees the same
                    // failure after it has been logged.
                    throw;
                }
            }

            // Evaluate the candidate file list for any files deemed to also have been deleted
            foreach (string del_filename in excl_filenames)
            {
                // StringCollection.Remove drops only the first exact, case-sensitive match, so
                // each deletion cancels one acquisition. Acquired [a, b, a] with deleted [a]
                // leaves [b, a], and a deleted name that was never acquired is ignored.
                incl_filenames.Remove(del_filename);
            }

            // Validate and add the candidate file names to the member file map
            foreach (string filename in incl_filenames)
            {
                // Any duplicates that survive are passed on again; AddCandidateFileMember decides
                // what counts as a member.
                AddCandidateFileMember(file_map, filename);
            }
        }

        /// <summary>
        /// This variant collects the fileName params of every ecg12LeadAcquired event and adds them
        /// without any deleted-event filtering. Names are added inside the try, so a failure part
        /// way through leaves the earlier names in file_map. The log shows ev_file as given, before
        /// separator conversion.
        /// </summary>
        protected override void Add12LeadDataFiles(HicMemberFilenameMap file_map, string ev_file)
        {
            // Process events in local ECG event file for the archived instance of 12 Lead ECG data
            try
            {
                string filename = ev_file.Replace('/', '\\');
                XmlDocument doc = LoadCandidateXmlDoc(filename);
                if (doc != null)
                {
                    XmlElementCollection col = XmlUtil.SelectDescendentElementsWithAttributeValue(doc.DocumentElement, "type", "ecg12LeadAcquired", "evt");
                    XmlAttributeSDKCollection attrs = new XmlAttributeSDKCollection();
                    foreach (XmlElement node in col)
                    {
                        attrs.Add(XmlUtil.SelectDescendentAttributesWithQualifyingAttributeValue(node, "type", "fileName", new String[] { "param", "value" }));
                    }
                    foreach (XmlNode node in attrs)
                    {
                        AddCandidateFileMember(file_map, node.Value);
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.LogError("Error processing for 12 lead data files in event file {0} at {1}: exception: {2}", ev_file, mCandidateExtPath, e);
                throw;
            }
        }

        /// <summary>
        /// Each candidate path becomes an MRxCaseCandidate that is bound to this enabler.
        /// </summary>
        protected override ICaseCandidate CreateCaseCandidate(string path)
        {
            return MRxCaseCandidate.CreateInstance(path, this);
        }
    } // end of MRxEnabler
} // end of namespace Zentevik.LanmeBex.DataSDK.MRx
