/*
 * Maps numeric SCPLite event ids to the SDK's MonitorEventType values and back, using one static
 * table whose array index is the SCPLite id. Plain ids go through the table directly. Ids 22, 23
 * and 35 carry a sub-type byte and are resolved by a separate overload. Ids outside the table, and
 * table slots holding unknown, come back as MonitorEventType.unknown.
 */
using System;
using Zentevik.LanmeBex.DataSDK;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
   /// <summary>
   /// Stateless helper: all lookups read the same readonly table and write nothing, so calls need
   /// no particular order.
   /// </summary>
   internal static class EvLut
   {
      /// <summary>
      /// Position in this array is the SCPLite event id; the trailing numbers mark positions 5, 10,
      /// 15 and so on. There are 65 entries (ids 0 to 64). Slots 17, 22 and 23 hold unknown, so the
      /// plain id lookup cannot resolve those ids by itself.
      /// </summary>
      private static readonly MonitorEventType[] mLut = new MonitorEventType[]
                         {
                            MonitorEventType.startofSegment, 
                            MonitorEventType.shockDelivered, 
                            MonitorEventType.testDischarge, 
                            MonitorEventType.pacerStart,
                            MonitorEventType.pacerChange, 
                            MonitorEventType.pacerStop,                                        // 5
                            MonitorEventType.analysisStarted,
                            MonitorEventType.intermediateAnalysis, 
                            MonitorEventType.noShockAdvised,
                            MonitorEventType.shockAdvised,  
                            MonitorEventType.analysisStopped,                                  // 10
                            MonitorEventType.artifactDetected,
                            MonitorEventType.resumeAnalyze, 
                            MonitorEventType.cannotAnalyze,
                            MonitorEventType.noShockDecision, 
                            MonitorEventType.shockDecision,                                    // 15
                            MonitorEventType.checkPatient,
                            MonitorEventType.unknown,      // Change case, not captured as event in SCPLite
                            MonitorEventType.spO2Alarm,
                            MonitorEventType.charge, 
                            MonitorEventType.chargeCompletion,                                 // 20
                            MonitorEventType.mark, 
                            MonitorEventType.unknown,      // power cycle, decode seperately
                            MonitorEventType.unknown,      // mode switch, decode seperately
                            MonitorEventType.noCable,
                            MonitorEventType.paddleCableAttached,                              // 25
                            MonitorEventType.padsOn,
                            MonitorEventType.padsOff,
                            MonitorEventType.invalidECG,
                            MonitorEventType.validECG,
                            MonitorEventType.paddlesOff,                                       // 30
                            MonitorEventType.padsMarginal,
                            MonitorEventType.leadChange,
                            MonitorEventType.disarmed,
                            MonitorEventType.timeUpdate,
                            MonitorEventType.error,                                            // 35
                            MonitorEventType.impulseArtifact,
                            MonitorEventType.manualOpEntry,
                            MonitorEventType.manualAnalyze,
                            MonitorEventType.sAArmedTimeout,
                            MonitorEventType.padsErratic,                                      // 40
                            MonitorEventType.blobLeadsOn,
                            MonitorEventType.blobLeadsOff,
                            MonitorEventType.gainChange,
                            MonitorEventType.startCPR,
                            MonitorEventType.electrodeOn,                                      // 45
                            MonitorEventType.electrodeOff,
                            MonitorEventType.shockFail,
                            MonitorEventType.batteryLow,
                            MonitorEventType.batteryCritical,
                            MonitorEventType.advisorySegmentBoundary,                          // 50
                            MonitorEventType.syncMarker,
                            MonitorEventType.printStrip,
                            MonitorEventType.syncOn,
                            MonitorEventType.syncOff,
                            MonitorEventType.spO2On,                                           // 55
                            MonitorEventType.spO2Off,
                            MonitorEventType.spO2AlarmSet,
                            MonitorEventType.hrAlarmSet,
                            MonitorEventType.pause,
                            MonitorEventType.resume,                                           // 60
                            MonitorEventType.externalPaddlesOn,
                            MonitorEventType.externalPaddlesOff,
                            MonitorEventType.internalPaddlesOn,
                            MonitorEventType.internalPaddlesOff,
                         };

      /// <summary>
      /// Number of ids the table covers (65), so valid plain ids run from 0 to Length - 1.
      /// </summary>
      internal static int Length
      {
         get { return mLut.Length; }
      }

      /// <summary>
      /// Reverse lookup by linear scan; returns the first matching index. For example, unknown
      /// yields 17 because that is its first slot. A type such as batteryLow yields 48, not the
      /// error id 35 it can also come from. A type absent from the table, such as powerCycleFail,
      /// yields -1.
      /// </summary>
      public static short lookup(MonitorEventType ev_type)
      {
         for (short i = 0; i < mLut.Length; i++)
            if (ev_type == mLut[i])
               return i;

         return -1;
      }


      /// <summary>
      /// Forward lookup for ids that need no sub-type. An id at or past Length throws
      /// IndexOutOfRangeException, which is caught and turned into unknown. For example, 65 gives
      /// unknown, and 35 gives plain error.
      /// </summary>
      public static MonitorEventType lookup(ushort scplite_ev_id)
      {
         try
         {
            return mLut[scplite_ev_id];
         }
         catch (Exception)
         {
            return MonitorEventType.unknown;
         }
      }

      /// <summary>
      /// Resolves the ids whose meaning depends on a sub-type byte. Each unrecognised sub-type logs
      /// a warning and returns unknown, and any other id logs an error and returns unknown, so
      /// callers never get an exception from here.
      /// </summary>
      public static MonitorEventType lookup(ushort scplite_ev_id, byte sub_type)
      {
         switch(scplite_ev_id)
         {
            // Sub-types 1 to 4 are accepted; 0 and anything above 4 are rejected.
            case 22: // powerCycleFail
               switch (sub_type)
               {
                  case 1: return MonitorEventType.powerCycleFail;
                  case 2: return MonitorEventType.powerCycleRestart;
                  case 3: return MonitorEventType.powerCycleOff;
                  case 4: return MonitorEventType.powerCycleOn;
                  default:
                     TraceLog.LogWarning("Scplite power cycle event (22) has invalid subtype [{0}]", sub_type);
                     return MonitorEventType.unknown;
               }

            // Here 0 is a valid value (AED), unlike the power-cycle case.
            case 23: // model switch
               switch (sub_type)
               {
                  case 1:  return MonitorEventType.modeSwitchManual;
                  case 0:  return MonitorEventType.modeSwitchAED;
                  default: 
                     TraceLog.LogWarning("Scplite mode switch event (23) has invalid subtype {0}", sub_type);
                     return MonitorEventType.unknown;
               }
            
            // Sub-types 4 and 5 both resolve to batteryLow, so the distinction between them is
            // lost after this call.
            case 35: // error
               switch (sub_type)
               {
                  case 1:  return MonitorEventType.shockAbort;
                  case 2:  return MonitorEventType.nonCriticalError;
                  case 3:  return MonitorEventType.criticalError;
                  case 4:  return MonitorEventType.batteryLow;
                  case 5:  return MonitorEventType.batteryLow;
                  default:
                     TraceLog.LogWarning("Scplite error event (35) has invalid subtype {0}", sub_type);
                     return MonitorEventType.unknown;
               }
            
            // Logged as an error rather than a warning because the caller passed an id this
            // overload does not handle at all.
            default:
               TraceLog.LogError("Scplite lookup with subtype, called with unexpected event di {0}", scplite_ev_id);
               return MonitorEventType.unknown;
         }
      }
   }
}
