/*
 * Builds the event list and ECG and impedance segments for an SCPLite case held in an unzipped HIC
 * file. The constructor reads the .s00 index member, whose section file names are then used to
 * open the summary, rhythm and impedance members. Events are decoded from the incident-summary
 * section by a subclass. Segments are cut from start-of-segment events: each runs until the next
 * such event or the end of the data. It is cut short at the first power-off or power-fail inside
 * it, and ECG segments are further split at lead changes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
   /// <summary>
   /// Subclasses provide event decoding, the device check and mInfo.
   /// </summary>
   internal abstract class SCPLiteIncidentCase : IncidentCaseHicBased
   {
      /// <summary>
      /// Process-wide switches read once from app settings; only the exact text "true" turns them
      /// on.
      /// </summary>
      protected static bool CheckSOS;
      protected static bool UsePCISampleCounts;
      static SCPLiteIncidentCase()
      {
         CheckSOS = "true" == AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.SCPLite.SCPLiteIncidentCase.CheckSOS" , "false");
         UsePCISampleCounts = "true" == AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.SCPLite.SCPLiteIncidentCase.UsePCISampleCounts", "false");
      }

      #region Member Data
      /// <summary>
      /// Incident information; the last segment's length depends on its
      /// IncidentElapsedMilliseconds, so it must be set before segments load.
      /// </summary>
      protected SCPLiteIncidentInformation mInfo;
      /// <summary>
      /// Decoded .s00 index naming each section member; set during construction, so later loads can
      /// assume it.
      /// </summary>
      private SCPLiteIndex mIndexInfo;
      #endregion

      /// <summary>
      /// Receives the summary stream positioned just past its section header.
      /// </summary>
      protected abstract MonitorEventCollection DecodeEvents(Stream ev_stream);

      protected abstract bool IsOfDevice(IDeviceInfo device_info);

      /// <summary>
      ///    Initialize a new instance of the SCPLiteIncidentCase class 
      /// </summary>
      /// <param name="hic_file">unzipped HIC filename as basis for the incident</param>
      protected SCPLiteIncidentCase (string hic_file)
         : base(hic_file)
      {
         // Construction fails if no index member exists or it cannot be opened.
         LoadIndexFile();
      }

      /// <summary>
      ///    Initialize a new instance of the SCPLiteIncidentCase class 
      /// </summary>
      /// <param name="another">   another instance
      /// </param>
      protected SCPLiteIncidentCase (SCPLiteIncidentCase another)
         : base(another)
      {
         // The decoded index is reused by reference instead of being read again.
         mIndexInfo = another.mIndexInfo;
      }


      private void LoadIndexFile ()
      {
         // Only the first member with the index extension is used if several exist.
         string[] members = GetMembersOfExtension(".s00");

         if (members == null || members.Length == 0)
            throw new UncongenialException("SCPLite", String.Format("SCPLite case index file not found in {0}", Filename));

         using (Stream s = SubDataStream(members[0]))
            if (s != null)
               mIndexInfo = new SCPLiteIndex(s);
            else
            {
               Exception e = new LanmeBexException("SCPLite case index file cannot be open in {0}", Filename);
               TraceLog.LogException(e);
               throw e;
            }
      }


      protected SCPLiteIndex IndexInfo
      {
         get { return mIndexInfo; }
      }

      /// <summary>
      /// Any decoding failure is logged and yields an empty collection, so loading events never
      /// throws. A case without a summary section also gives an empty list.
      /// </summary>
      protected override MonitorEventCollection loadEvents()
      {
         if (mIndexInfo.IncidentSummaryFilename != null)
         {
            try
            {
               using (Stream s = SubDataStream(mIndexInfo.IncidentSummaryFilename))
                  if (s != null)
                  {
                     (new SCPLiteSectionHeader(s)).VerifySectionID(SCPLiteIndex.SECTION_ID_IncidentSummary);

                     // The section id is checked first, and a mismatch ends up in the catch below.
                     return DecodeEvents(s);
                  }
            }
            catch (Exception e)
            {
               TraceLog.LogError("Error decoding IncidentSummary file {0} for incident case {1}, Exception {2}", mIndexInfo.IncidentSummaryFilename, mCaseId, e);

               return new MonitorEventCollection();
            }
         }

         TraceLog.LogVerbose("No IncidentSummary File for case {0}", mCaseId);

         return new MonitorEventCollection();
      }
      #region loadECGDataSegments()
      /// <summary>
      /// Segment ids are positions in the final list after lead-change splitting, 0 upward.
      /// </summary>
      protected override ECGDataSegmentCollection loadECGDataSegments()
      {
         ECGDataSegmentCollection eds = loadOnlyECGDataSegments();

         for (int i = 0 ; i < eds.Count ; i++)
         {
            SCPLiteECGDataSegment edx = eds[i] as SCPLiteECGDataSegment;
            if (edx != null)
               edx.SetSegmentID(i);
         }
         return eds;
      }

      /// <summary>
      /// Start-of-segment events use EventsIncludingInternal, while power events use Events. Both
      /// casts assume these collections have these concrete types.
      /// </summary>
      private ECGDataSegmentCollection loadOnlyECGDataSegments()
      {
         ECGDataSegmentCollection ecg_segs = new ECGDataSegmentCollection();

         StartOfSegmentEventCollection Events2 = (StartOfSegmentEventCollection) EventsIncludingInternal;
         StartOfSegmentEventCollection sosevs = Events2.Select(
               delegate (IStartOfSegmentEvent ev) {return ev.DataType == SegmentDataType.ECGData;}
            );

         PowerCycleEventCollection pcoffevs = (PowerCycleEventCollection) Events;
         pcoffevs = pcoffevs.Select(
               delegate (IPowerCycleEvent ev) 
                       {
                          return ev.TypeOfEvent == MonitorEventType.powerCycleOff 
                                 || ev.TypeOfEvent == MonitorEventType.powerCycleFail;
                       }
            );
         // Sorted by time so that the first match in a range is the earliest power-off.
         pcoffevs.Sort();


         // keep SOS events external to the Reel too, so in case we'll adjust for power cycle boundaries
         if (sosevs.Count != 0)
         {
            // Sorting by time makes sosevs[i+1] the next segment start.
            sosevs.Sort();
            try
            {
               // Fallback values when the rhythm header gives none: 200 samples per second and an
               // LSB of 0.0025.
               int sampleRate = 200;
               decimal lsb = 0.0025M;    // default if SOS event proceeding first segment is missing

               int dataBlockFileOffset = 0;
               // Only the rhythm file header is read here; sample data is read later through the
               // segments.
               using (Stream s = SubDataStream(mIndexInfo.ECGRhythmDataFilename))
               {
                  SCPLiteECGRhythmFile rhythmFile = new SCPLiteECGRhythmFile(s);

                  dataBlockFileOffset = rhythmFile.DataBlockFileOffset;        

                  if (rhythmFile.LSBUnit > 0)
                     lsb = rhythmFile.LSBUnit;  

                  // The rate is 1000000 divided by the interval. For example, an interval of 5000
                  // gives 200.
                  if (rhythmFile.SampleInterval > 0)
                     sampleRate = 1000000/rhythmFile.SampleInterval;
               }

               // Using the sosevs location, create segments
               for (int i = 0; i<sosevs.Count; i++)
               {
                  IStartOfSegmentEvent b = sosevs[i];

                  int dsample;
                  // For the last segment, the file size limits the count. For example, 24100 bytes
                  // minus an offset of 100, divided by 2 bytes per sample, gives 12000 samples; a
                  // SampleIndex of 2000 leaves 10000. The time left until the incident ends also
                  // limits it, and the smaller of the two is used.
                  if (i == sosevs.Count - 1)
                  {
                     int owndataSampleRatio = (int)((SubDataStreamLength(mIndexInfo.ECGRhythmDataFilename) -
                                           dataBlockFileOffset)/2) - b.SampleIndex;
                     int owndataTimeRatio = Impl.ECGDataSegment.SampleDelta(mInfo.IncidentElapsedMilliseconds - b.Milliseconds, sampleRate);
                     dsample = Math.Min(owndataSampleRatio, owndataTimeRatio);
                  }
                  else
                  {
                     // Other segments end at the next start, limited as well by the time gap
                     // between the two events.
                     dsample = sosevs[i+1].SampleIndex - b.SampleIndex;
                     int owndataTimeRatio = Impl.ECGDataSegment.SampleDelta(sosevs[i+1].Milliseconds - b.Milliseconds, sampleRate);
                     dsample = Math.Min(dsample, owndataTimeRatio);
                  }
                  if ( dsample > 0 )
                  {
                     int msec = b.Milliseconds;
                     int end_msec = msec + Impl.ECGDataSegment.MSecDelta(dsample, sampleRate);


                     // does this segment over lap the close of any power cycle off event
                     int i1, i2;
                     // Only the earliest power-off inside the segment's time span matters; the
                     // segment is cut there.
                     int n = pcoffevs.ClosedRange(msec, end_msec, out i1, out i2);
                     if ( n>0 )
                     {
                        end_msec = pcoffevs[i1].Milliseconds;
                        dsample = Impl.ECGDataSegment.SampleDelta(end_msec-msec, sampleRate);
                     }

                     // A power-off at the segment's own start time can shrink it to 0 samples;
                     // such segments are dropped.
                     if (dsample>0) // override in the middle of a segment could mark the seg crossing pc off as 0 lens
                     {            
                        // The byte position is the data block offset plus 2 bytes per sample. For
                        // example, offset 64 and SampleIndex 1000 give 2064.
                        SCPLiteECGDataSegment e = new SCPLiteECGDataSegment(this
                           , mIndexInfo.ECGRhythmDataFilename
                           , dataBlockFileOffset + (b.SampleIndex*2)
                           , msec 
                           , dsample
                           , sampleRate
                           , b.LeadID
                           , lsb
                        );
                        ecg_segs.Add(e);
                     }
                  }

               }
            }
            catch (Exception e)
            {
               // Segments built before the failure are kept, and lead-change splitting still runs
               // on them.
               TraceLog.LogError("Exception generating ecg segments: {0}", e);
            }
         }
         // split segments at lead change events
         return SplitByLeadChangeEvents(ecg_segs);
      }

      /// <summary>
      /// Each segment is split repeatedly: the piece after the first lead change becomes the next
      /// input, until no change remains.
      /// </summary>
      private ECGDataSegmentCollection SplitByLeadChangeEvents(ECGDataSegmentCollection ecgs)
      {
         LeadChangeEventCollection lcevs = (LeadChangeEventCollection) Events;
         // Iterate over each segment looking for lead changes so that
         // we know if we've to split up this segment
         ECGDataSegmentCollection splitted = new ECGDataSegmentCollection();
         for (int i = 0; i < ecgs.Count; i++)
         {
            IECGDataSegment ecg = ecgs[i];

            // Look for all lead change events for this segment, not only the 1st one
            while (ecg != null)
            {
               IECGDataSegment next = SplitByFirstLeadChange(ecg, lcevs);
               // Added after splitting, so pieces come out in time order.
               splitted.Add(ecg);   // the original one, now splitted so there's no lead change in it
               ecg = next;
            }
         }

         return splitted;
      }

      /// <summary>
      /// Returns the part after the first lead change to a different lead, or null when there is
      /// none. Events that repeat the segment's current lead are ignored.
      /// </summary>
      private static IECGDataSegment SplitByFirstLeadChange(IECGDataSegment seg, 
                                                            LeadChangeEventCollection lead_changes)
      {
         int i1, i2;
         // Open range, so a lead change exactly at the segment's start or end causes no split.
         int n = lead_changes.OpenRange(seg.StartTime, seg.EndTime, out i1, out i2);
         if ( n>0 )
         {
            for (; i1<=i2 && lead_changes[i1].LeadID == seg.LeadID ; i1++ ) 
               ;  // skip past the transitions to same lead

            if (i1<=i2)
            {
               ILeadChangeEvent lce = lead_changes[i1];
               // The cast assumes every segment was built by this class.
               return ((SCPLiteECGDataSegment)seg).SplitByLeadChange(lce.Milliseconds, lce.LeadID);
            }
         }
         return null;
      }

      /// <summary>
      /// Same slicing as the ECG version, for impedance data. Segment ids start at segment_id and
      /// rise by one for each segment kept.
      /// </summary>
      private ECGDataSegmentCollection loadOnlyPCIDataSegments(int segment_id)
      {
         ECGDataSegmentCollection pci_segs = new ECGDataSegmentCollection();

         StartOfSegmentEventCollection Events2 = (StartOfSegmentEventCollection) EventsIncludingInternal;
         StartOfSegmentEventCollection sosevs = Events2.Select(
               delegate (IStartOfSegmentEvent ev) 
               {
                  return ev.DataType == SegmentDataType.PCIData;
               }
            );

         PowerCycleEventCollection pcoffevs = (PowerCycleEventCollection) Events;
         pcoffevs = pcoffevs.Select(
               delegate (IPowerCycleEvent ev) 
                       {
                          return ev.TypeOfEvent == MonitorEventType.powerCycleOff 
                                 || ev.TypeOfEvent == MonitorEventType.powerCycleFail;
                       }
            );

         // keep SOS events external to the Reel too, so in case we'll adjust for power cycle boundaries

         if (sosevs.Count != 0)
         {
            try
            {
               int sampleRate = 200;
               // Fixed LSB; the impedance header is consulted only for its offset and sample
               // interval.
               decimal lsb = 2M;    

               int dataBlockFileOffset = 0;
               using (Stream s = SubDataStream(mIndexInfo.ImpedanceDataFilename))
               {
                  SCPLitePCIFile PCIFile = new SCPLitePCIFile(s);

                  dataBlockFileOffset = PCIFile.DataBlockFileOffset;        

                  if (PCIFile.SampleInterval > 0)
                     sampleRate = 1000000/PCIFile.SampleInterval;
               }

               for (int i = 0; i<sosevs.Count; i++)
               {
                  IStartOfSegmentEvent b = sosevs[i];

                  int dsample;
                  if (i == sosevs.Count - 1)
                  {
                     // Same limit from file size and remaining time as for the last ECG segment,
                     // using the impedance member's length.
                     int owndataSampleRatio = (int)((SubDataStreamLength(mIndexInfo.ImpedanceDataFilename) -
                                           dataBlockFileOffset)/2) - b.SampleIndex;
                     int owndataTimeRatio = Impl.ECGDataSegment.SampleDelta(mInfo.IncidentElapsedMilliseconds - b.Milliseconds, sampleRate);
                     dsample = Math.Min(owndataSampleRatio, owndataTimeRatio);
                  }
                  else
                  {
                     dsample = sosevs[i+1].SampleIndex - b.SampleIndex;
                     int owndataTimeRatio = Impl.ECGDataSegment.SampleDelta(sosevs[i+1].Milliseconds - b.Milliseconds, sampleRate);
                     dsample = Math.Min(dsample, owndataTimeRatio);
                  }
                  if ( dsample > 0 )
                  {
                     int msec = b.Milliseconds;
                     int end_msec = msec + Impl.ECGDataSegment.MSecDelta(dsample, sampleRate);


                     // does this segment over lap the close of any power cycle off event
                     int i1, i2;
                     int n = pcoffevs.ClosedRange(msec, end_msec, out i1, out i2);
                     if ( n>0 )
                     {
                        end_msec = pcoffevs[i1].Milliseconds;
                        dsample = Impl.ECGDataSegment.SampleDelta(end_msec-msec, sampleRate);
                     }
                     if (dsample>0) // override in the middle of a segment could mark the seg crossing pc off as 0 lens
                     {   

                        // The id increments only when a segment is actually added, so ids stay
                        // consecutive.
                        SCPLitePCIDataSegment pds = new SCPLitePCIDataSegment(segment_id++, this
                           , mIndexInfo.ImpedanceDataFilename
                           , dataBlockFileOffset + (b.SampleIndex*2)
                           , msec 
                           , dsample
                           , sampleRate
                           , lsb
                        );
                        pci_segs.Add(pds);
                     }
                  }
               }
            }
            catch (Exception e)
            {
               // Segments built before the failure are still returned.
               TraceLog.LogError("Exception generating pci segments: {0}", e);
            }
         }
         return pci_segs;
      }


      #endregion
   }
}
