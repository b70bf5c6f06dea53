/*
 * Writes ECG data segments and monitor events into a folder as records: segments are grouped by
 * sample rate, each group becomes one multi-segment record named from the template plus the rate,
 * and events inside the time range go to one annotation file tied to the highest-rate record. The
 * time range is either given or derived from the earliest and latest times found in the segments
 * and events. The incident-case overload also anchors a derived range at 0 and passes the case
 * epoch only when the case has a timestamp type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ECGRendering;

namespace Zentevik.LanmeBex.DataSDK.Wfdb
{
	public class WfdbSerializer
	{
		/// <summary>
		/// Prefix for every record name; each record appends "_" and its sample rate, e.g. "case"
		/// and 250 give "case_250".
		/// </summary>
		string mRecordNameTemplate;
		string mFoldername;

		public WfdbSerializer(string record_name_base, string folder_name)
		{
			mRecordNameTemplate = record_name_base;
			mFoldername = folder_name;
		}

		public void Serialize(IIncidentCase incident_case)
		{
			Serialize(incident_case, false, null);
		}

		public void Serialize(IIncidentCase incident_case, bool no_events)
		{
			Serialize(incident_case, no_events, null);
		}

		/// <summary>
		/// A derived range is stretched to start at 0, e.g. 1200–90000 ms becomes 0–90000 ms; a
		/// range passed in is used unchanged. With no_events set, events are null and no annotation
		/// file is written.
		/// </summary>
		public void Serialize(IIncidentCase incident_case, bool no_events, TimeRange time_range)
		{
			ECGDataSegmentCollection ecgs = incident_case.ECGDataSegments;
			MonitorEventCollection events = no_events ? null : incident_case.Events;

			if (time_range == null)
			{
				time_range = DeriveTimeRange(incident_case.ECGDataSegments, events);
				// DeriveTimeRange returns null when neither source spans any time, so the null
				// check is needed before reading BeginMsec.
				if (time_range != null && time_range.BeginMsec != 0)
				{
					time_range = new TimeRange(0, time_range.EndMsec);
				}
			}

			DateTime? epoch = null;
			if (incident_case.TypeOfTimeStamp != TimestampType.None)
			{
				epoch = incident_case.Epoch;
			}
			Serialize(ecgs, events, time_range, epoch);
		}

		public void Serialize(ECGDataSegmentCollection ecgs, MonitorEventCollection events, TimeRange time_range)
		{
			Serialize(ecgs, events, time_range, null);
		}

		/// <summary>
		/// Returns without creating anything when both inputs are null or empty; otherwise a null
		/// range is derived here without the start-at-0 adjustment.
		/// </summary>
		public void Serialize(ECGDataSegmentCollection ecgs, MonitorEventCollection events, TimeRange time_range, DateTime? epoch)
		{
			if ((ecgs == null || ecgs.Count==0) && (events == null || events.Count==0))
				return;

			if (time_range == null)
				time_range = DeriveTimeRange(ecgs, events);

			// Groups keep the order in which each rate is first seen among the segments.
			List<Pair<int, ECGDataSegmentCollection>> all = GroupBySamplingRate(ecgs);

			using (ErXmlFileSystemFileSet fs = new ErXmlFileSystemFileSet(mFoldername))
			{
				// write all recordss
				int annotator_sample_rate = 0;
				string annotator_record_name = null;
				for (int i1 = 0; i1 < all.Count; ++i1)
				{
					int samp_rate = all[i1].First;
					string record_name = string.Format("{0}_{1}", mRecordNameTemplate, samp_rate);

					// Starts from 0, so the first group always wins, and a tie keeps the earlier
					// group; with rates 250 then 500 the annotations attach to the "_500" record.
					if (samp_rate > annotator_sample_rate) // track
					{
						annotator_sample_rate = samp_rate;
						annotator_record_name = record_name;
					}

					MultiSegmentsRecord msr = new MultiSegmentsRecord(record_name, samp_rate, all[i1].Second, time_range, epoch);
					msr.Serialize(fs);
				}

				// Write annotator file
				if (events != null && events.Count > 0 && annotator_sample_rate != 0)
				{
					// Only events inside the range, both ends included, are written, in sorted
					// order.
					MonitorEventCollection event_subset = EventSubset(events, time_range);
					// The annotation serializer gets the range start and the chosen record's rate.
					AnnotationSerializer annos = new AnnotationSerializer(time_range.BeginMsec, annotator_sample_rate);
					string anno_name = annotator_record_name + ".annoDataSDK";
					using (Stream st_anno = fs.CreateFile(anno_name))
					{
						annos.Serialize(st_anno, event_subset);
					}
				}
			}
		}

		/// <summary>
		/// Builds a new collection, leaving the input unchanged; a null input yields an empty
		/// sorted collection.
		/// </summary>
		private static MonitorEventCollection EventSubset(MonitorEventCollection events, TimeRange time_range)
		{
			MonitorEventCollection sub = new MonitorEventCollection();

			if (events != null)
			{
				for (int i1 = 0; i1 < events.Count; ++i1)
				{
					IMonitorEvent ev = events[i1];
					if (ev.Milliseconds >= time_range.BeginMsec && ev.Milliseconds <= time_range.EndMsec)
					{
						sub.Add(ev);
					}
				}
			}
			sub.Sort();
			return sub;
		}

		/// <summary>
		/// Each segment is matched to an existing group by a linear search over the rates seen so
		/// far, or opens a new group.
		/// </summary>
		private static List<Pair<int, ECGDataSegmentCollection>> GroupBySamplingRate(ECGDataSegmentCollection ecgs)
		{
			List<Pair<int, ECGDataSegmentCollection>> all = new List<Pair<int,ECGDataSegmentCollection>>();

			if (ecgs != null)
			{
				for (int i1 = 0; i1 < ecgs.Count; ++i1)
				{
					IECGDataSegment ee = ecgs[i1];
					int srate = ee.SampleRate;

					int srate_index = -1;
					for (int i2 = 0; i2 < all.Count; ++i2)
					{
						if (all[i2].First == srate)
						{
							srate_index = i2;
							break;
						}
					}

					if (srate_index != -1)
					{
						all[srate_index].Second.Add(ee);
					}
					else
					{
						ECGDataSegmentCollection one = new ECGDataSegmentCollection();
						one.Add(ee);
						all.Add(new Pair<int,ECGDataSegmentCollection>(srate, one));
					}
				}
			}
			return all;
		}

		/// <summary>
		/// Sorts both passed collections in place, so callers see their order change; the segments
		/// end up sorted by end time. Events give first and last event times, segments give
		/// earliest start and latest end; e.g. events 500–4000 and segments 1000–3000 give
		/// 500–4000.
		/// </summary>
		private static TimeRange DeriveTimeRange(ECGDataSegmentCollection ecgs, MonitorEventCollection evs)
		{
			int backup_begin = 0, backup_end = 0;

			// sort
			if (evs != null && evs.Count != 0)
			{
				evs.Sort();
				backup_begin = evs[0].Milliseconds;
				backup_end = evs[evs.Count - 1].Milliseconds;
			}

			int range_begin = 0, range_end = 0;
			if (ecgs != null && ecgs.Count != 0)
			{
				ecgs.Sort(new ECGDataSegmentStartTimeComparer());
				range_begin = ecgs[0].StartTime;
				
				ecgs.Sort(new ECGDataSegmentEndTimeComparer());
				range_end = ecgs[ecgs.Count - 1].EndTime;
			}

			// A source whose begin equals its end, such as no data or a single event, counts as
			// having no range and is left out.
			if (backup_begin == backup_end && range_begin == range_end)
			{
				return null;
			}
			else if (backup_begin == backup_end && range_begin != range_end)
			{
				return new TimeRange(range_begin, range_end);
			}
			else if(backup_begin != backup_end && range_begin == range_end) 
			{
				return new TimeRange(backup_begin, backup_end);
			}
			else
			{
				return new TimeRange(Math.Min(backup_begin, range_begin), Math.Max(backup_end, range_end));
			}
		}
	}
}
