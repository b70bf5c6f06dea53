using System;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// HS1 incident case
	/// </summary>
	internal class HS1IncidentCase : IncidentCaseHicBased
	{
		/// <summary>
		/// Constructs an instance of HS1IncidentCase and load the incident from the 
		/// specified hic file.
		/// </summary>
		/// <param name="hic_file_name">The file name of injected hic file</param>
		public HS1IncidentCase(string hic_file_name)
			: base(hic_file_name)
		{
			LoadCaseInformation();
		}

		/// <summary>
		/// The copy-contruction
		/// </summary>
		/// <param name="another">The another instance upon which to clone</param>
		private HS1IncidentCase(HS1IncidentCase another) : base(another)
		{}

		/// <summary>
		/// Gets event file name
		/// </summary>
		internal string GetDataFilename(string file_id)
		{
			string[] k = GetMembersOfExtension("." + file_id);
			if (k != null && k.Length > 0)
				return k[0];
			return null;
		}

		/// <summary>
		/// Loads the incident related critical information
		/// </summary>
		protected override void LoadCaseInformation()
		{
			// The patient events are kept in the member whose extension is .d23. Without it the
			// case cannot be loaded at all.
			string event_data_file = GetDataFilename ("d23");
			
			if (event_data_file == null)
			{
				throw new UncongenialException("HS1", "No patient events file");
			}

			using (Stream outer_stream = SubDataStream(event_data_file))
			{
				PatientEventsFile pef = new PatientEventsFile(outer_stream);
                mDeviceInfo = new HS1DeviceInfo(pef.DeviceInfoRec);
                // The internal case id is built from the device serial number, the use record id
                // and the use sequence count, so all three must be present in the events file.
                mInternalCaseId = PatientUse.PatientUseID(pef.DeviceInfoRec.SerialNum, pef.UseRecordId, pef.PatientUseSequenceCount);
			}
			// Device info and the case id are set before the base load runs, which may rely on
			// them.
			base.LoadCaseInformation();

			// With no epoch loaded yet, reading Events triggers loadEvents, which sets the epoch
			// from the decoded events.
			if (mEpochType == TimestampType.None)
			{
				MonitorEventCollection eventsrecords = Events;
			} // if (mEpochType == TimestampType.None)
		}

		/// <summary>
		/// Loads the event data
		/// </summary>
		/// <returns></returns>
		protected override MonitorEventCollection loadEvents()
		{
			string event_data_file = GetDataFilename ("d23");

			if (event_data_file != null)
			{
				try
				{
					using (Stream outer_stream = SubDataStream(event_data_file))
					{
						// Event records begin 214 bytes into the .d23 stream, after the header
						// that PatientEventsFile reads.
						IoUtil.Seek(outer_stream, EventDataFile.DATA_OFFSET);
						bool isPro = false;
						// DeviceInfo was set in LoadCaseInformation. If it is not HS1 info, the
						// decoder defaults to non-FRx.
						HS1DeviceInfo dinfo = DeviceInfo as HS1DeviceInfo;
						if (dinfo != null)
						{
							isPro = dinfo.IsFRx;
						}
						HS1Event event_decoder = new HS1Event(isPro);
						MonitorEventCollection es = event_decoder.DecodeEvents(outer_stream);

						// The epoch taken from the events is only used when nothing was loaded
						// before, and only if it is a valid time.
						if (mEpochType == TimestampType.None)
						{
							DateTime epoch = event_decoder.Epoch;
							if (!IncidentCase.TimeIsInvalid(epoch))
							{
								mEpoch = epoch;
								mEpochType = TimestampType.LoadtimeSet;
							}
						}
						return es;
					}
				}
				catch(Exception ex)
				{
					// Decoding failures are logged and not rethrown, and the caller gets an empty
					// collection instead.
					TraceLog.LogError("Error decoding event data file {0} for incident case {1}, Exception {2}", event_data_file, mCaseId, ex);
				}
			}
			return new MonitorEventCollection();
		}

		/// <summary>
		/// Loads the ecg data
		/// </summary>
		/// <returns></returns>
		protected override ECGDataSegmentCollection loadECGDataSegments()
		{
			ECGDataSegmentCollection ecg_segment_collection = new ECGDataSegmentCollection();
			try
			{
				// A single ECG segment is created, numbered 1. If it fails, the warning is logged
				// and an empty collection is returned.
				HS1ECGDataSegment hs1_ecg_segment =	new HS1ECGDataSegment(this, ecg_segment_collection.Count + 1);
				ecg_segment_collection.Add(hs1_ecg_segment);
			}
			catch(Exception ex)
			{
				TraceLog.LogWarning("Failed to load HS1 ecg data on case {0}, exception {1}", mCaseId, ex);
			}
			return ecg_segment_collection;
		}

		/// <summary>
		/// Loads the audio data
		/// </summary>
		/// <returns></returns>
		protected override AudioDataSegmentCollection loadAudioSegments()
		{
			return new AudioDataSegmentCollection();
		}

		/// <summary>
		/// Loads the trendings
		/// </summary>
		/// <returns></returns>
		protected override TrendingCollection loadTrendings()
		{
			return new TrendingCollection();
		}

		/// <summary>
		/// Loads the vital data
		/// </summary>
		/// <returns></returns>
		protected override VitalDataSegmentCollection loadVitalDataSegments()
		{
			return new VitalDataSegmentCollection();
		}

		/// <summary>
		/// Makes an intelligent copy of this incident
		/// </summary>
		/// <returns>a new incident that is a copy of this incident</returns>
		public override IncidentCase IntelligentClone()
		{
			HS1IncidentCase e12c = new HS1IncidentCase(this);
			return e12c;
		}
	}
}
