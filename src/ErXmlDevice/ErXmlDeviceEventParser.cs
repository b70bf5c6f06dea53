/*
 * Reads a device event list, either as XML through Deserializer or in binary form through
 * eventList.Deserialize, and turns its entries into monitor events and trendings that build up in
 * this parser's collections. Both decode paths share the same steps: each evt entry goes through
 * DecodeEvts, each vs entry through DecodeVss, and rWave entries are stored raw. Concrete
 * subclasses supply the per-type mapping through DecodeEvt and DecodeVs, and may reuse the helpers
 * DefaultEvtDecode and DecodeQcprStatusEvent. Epoch has to be set before decoding, because each
 * event is stamped with it at decode time. Results from repeated decode calls add up rather than
 * replace earlier ones.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Impl;


namespace Zentevik.LanmeBex.DataSDK.ErXmlDevice {
    internal abstract class ErXmlDeviceEventParser : IEventParser {

        /// <summary>
        /// Read only inside DecodeEvts, so changing Epoch later leaves events that are already
        /// decoded with the old value.
        /// </summary>
        protected DateTime mEpoch;
        
        public DateTime Epoch { set { mEpoch = value; } }

        // Parsed events and trendings
        //
        protected MonitorEventCollection mMonitorEvents = new MonitorEventCollection();

        public MonitorEventCollection ParsedEvents 
        {
            get 
            {
                // Sorts the live internal collection in place on every read and returns that same
                // object, so later decode calls keep adding to what a caller already holds.
                mMonitorEvents.Sort();
                return mMonitorEvents;
            }
        }

        protected TrendingCollection mTrendings = new TrendingCollection();

        public TrendingCollection ParsedTrendings 
        {
            get 
            {
                // Sorted in place and returned by reference, the same way as ParsedEvents.
                mTrendings.Sort();
                return mTrendings;
            }
        }

        // RWaves are kept unparsed for a while, one gets them when
        // one really need them (ECG data loading from device cases)
        //
        private List<eventListRWave> mRWaves = new List<eventListRWave>();

        public List<eventListRWave> UnparsedRWaves 
        {
            get 
            { 
                // The internal list itself, not a copy: entries from every decode call are
                // appended to it.
                return mRWaves; 
            }
        }
        
       
        public void DecodeEvents(Stream ev_stream)
        {
            // XML form of the event list; a null result means nothing is decoded and no exception
            // is raised here.
            eventList list = Deserializer.Deserialize<eventList>(ev_stream);
            
            if (list != null) 
            {
                // Events go first, then vital signs, then raw R-waves; each of the three is
                // skipped when its array is null.
                DecodeEvts(list.evt);
                DecodeVss(list.vs);
                if (list.rWave != null) 
                {
                    mRWaves.AddRange(list.rWave);
                }
            }
        }
        
        public void DecodeBinaryEvents(Stream ev_stream)
        {
            // Binary form of the same event list; everything after deserialization matches
            // DecodeEvents.
            eventList list = eventList.Deserialize(ev_stream);
            
            if (list != null) 
            {
                DecodeEvts(list.evt);
                DecodeVss(list.vs);
                if (list.rWave != null) 
                {
                    mRWaves.AddRange(list.rWave);
                }
            }
        }
        
        public virtual void DecodeEvts(eventListEvt[] evts)
        {
            if (evts != null) 
            {
                // Each entry is handled inside its own try block, so one bad entry is logged and
                // skipped while the rest of the array still loads.
                foreach (eventListEvt evt in evts) 
                {
                    try 
                    {
                        MonitorEventType event_type = MonitorEventType.unknown;

                        // A misspelled type name is rewritten in place on the deserialized object
                        // before parsing, so it matches the correctly spelled enum member.
                        if (evt.type == "tempEquipMalfunctoin") // typo in file !!!
                        {
                            evt.type = "tempEquipMalfunction";
                        }
                        try 
                        {  // if the event is not defined in current SDK event enum, parse will fail
                            // Enum.Parse is case-sensitive and throws for names it does not know;
                            // event_type then stays unknown and the entry becomes an UnknownEvent
                            // below instead of being dropped.
                            event_type = (MonitorEventType)Enum.Parse(typeof(MonitorEventType), evt.type);
                        } 
                        catch (Exception e) 
                        {
                            TraceLog.LogWarning("Error parsing ErXml event {0} at msecs {1}, exception {2}",
                                           evt.type, evt.msecs, e);
                        }

                        IMonitorEvent monitor_evt = null;

                        if (event_type != MonitorEventType.unknown) 
                        {
                            // A null or non-internal result from the subclass falls through to the
                            // warning branch, so that entry is logged and left out of the
                            // collection.
                            monitor_evt = DecodeEvt(event_type, evt);
                        } 
                        else 
                        {
                            // create a dummy event, otherwise some outside logic (user-message-handling)
                            // will not work
                            //
                            monitor_evt = new UnknownEvent();
                        }

                        IMonitorEvent_Internal monitor_evt_int = monitor_evt as IMonitorEvent_Internal;

                        if (monitor_evt_int != null)
                        {
                            // The msecs value is cast to int and passed together with the current
                            // epoch; the event is stored only after this data has been set.
                            monitor_evt_int.SetEventData(mEpoch, (int)evt.msecs, null, event_type);
                            mMonitorEvents.Add(monitor_evt);
                        } 
                        else 
                        {
                            TraceLog.LogWarning("ErXml event {0} at msecs {1} not decoded properly", evt.type, evt.msecs);
                        }
                    } 
                    catch (Exception e) 
                    {
                        // Proceed loading other events in a file despite some not decoded event
                        TraceLog.LogWarning("Error parsing ErXml event {0} at msecs {1}, exception {2}",
                                       evt.type, evt.msecs, e);
                    }
                }
            }
        }
        
        protected abstract IMonitorEvent DecodeEvt(MonitorEventType evt_type, eventListEvt evt);


        /// <summary>
        /// Shared fallback for subclasses: the three power-cycle types map to a PowerCycleEvent,
        /// and every other type gets an UnknownEvent that carries the type text in its message.
        /// </summary>
        protected IMonitorEvent DefaultEvtDecode(MonitorEventType evt_type, eventListEvt evt) 
        {
            switch (evt_type) 
            {
            case (MonitorEventType.powerCycleOff):
            case (MonitorEventType.powerCycleOn):
            case (MonitorEventType.powerCycleRestart):

                return new PowerCycleEvent(evt_type);

            default:
                // Example: type "foo" that parsed to a known enum member yields the message "event
                // foo not supported"; DecodeEvts still stamps it with the parsed type.
                return new UnknownEvent("event "  + evt.type + " not supported");
            }
        }

        /// <summary>
        /// Returns null for any type outside the two CPR groups, so a subclass can try this first
        /// and fall back to other decoders when the result is null.
        /// </summary>
        protected MonitorEvent DecodeQcprStatusEvent(MonitorEventType evt_type, eventListEvt evt) 
        {
            switch (evt_type) 
            {
            case MonitorEventType.cprSensorUnpluggedInop:
            case MonitorEventType.cprSensorMalfunctionInop:
            case MonitorEventType.cprSensorInvertedInop:
            case MonitorEventType.cprNoisyVentInop:
            case MonitorEventType.cprPoorPadsContactInop:
            case MonitorEventType.cprPadsOffInop:
            case MonitorEventType.cprCannotAnalyzeVentInop:
            case MonitorEventType.cprIntubated:
            case MonitorEventType.cprExtubated:
            case MonitorEventType.cprNoFeedback:
            case MonitorEventType.cprFeedbackEnable:
            case MonitorEventType.cprViewOn:
            case MonitorEventType.cprViewOff:
            case MonitorEventType.cprFeedbackOn:
            case MonitorEventType.cprFeedbackOff:
            case MonitorEventType.cprDeepCompFeedbackOn:
            case MonitorEventType.cprDeepCompFeedbackOff:
            case MonitorEventType.cprMuteOn:
            case MonitorEventType.cprMuteOff:
            case MonitorEventType.cprSensorInvertedClear:
            case MonitorEventType.cprSensorQuestionableClear:
            case MonitorEventType.cprPCINoisyClear:
            case MonitorEventType.cprPCIOutRangeClear:
            case MonitorEventType.cprPCINotValidClear:
            case MonitorEventType.cprPCIVentQuestionableClear:
            case MonitorEventType.cprSensorClearAll:
            case MonitorEventType.cprPCIClearAll:
            case MonitorEventType.cprVentLittleMoreVolume:
            case MonitorEventType.cprVentMoreVolume:
            case MonitorEventType.cprVentMoreOftenRate:
            case MonitorEventType.cprVentLessOftenRate:
            case MonitorEventType.cprVentSlowerFlowrate:
            case MonitorEventType.cprVentLittleSlowerFlowrate:
            case MonitorEventType.cprVentFasterFlowrate:
            case MonitorEventType.cprPressLittleDeeper:
            case MonitorEventType.cprPressDeeper:
            case MonitorEventType.cprPressNotQuiteSoDeep:
            case MonitorEventType.cprPressNotSoDeep:
            case MonitorEventType.cprPressLittleFasterRate:
            case MonitorEventType.cprPressFasterRate:
            case MonitorEventType.cprPressLittleSlowerRate:
            case MonitorEventType.cprPressSlowerRate:
            case MonitorEventType.cprDutyCycleFeedback:
            case MonitorEventType.cprLeaningFeedback:
            case MonitorEventType.cprPCIOutOfRange:
            case MonitorEventType.cprPCIPoorQual:
            case MonitorEventType.cprPCIQuestionable:
            case MonitorEventType.cprPCIGood:
            case MonitorEventType.cprPressDeeperLevel2:
            case MonitorEventType.cprLeaningFeedbackLevel2:
            case MonitorEventType.cprPressFasterRateLevel2:
            case MonitorEventType.cprPressSlowerRateLevel2:
            case MonitorEventType.cprSensorAttachmentDetected:
                // Status-style CPR types keep only their type; none of the entry's other data is
                // passed on.
                return new CprStatusEvent(evt_type);

            case MonitorEventType.cprInactivityComp:
            case MonitorEventType.cprInactivityCPR:
            case MonitorEventType.cprInactivityVent:
            case MonitorEventType.cprCompRate:
            case MonitorEventType.cprVentRate:
            case MonitorEventType.cprProtocol:
                // These six types also receive the raw entry, so CprEvent can read extra values
                // from it.
                return new CprEvent(evt_type, evt);

            default:
                return null;
            }
        }

        private void DecodeVss(TYPEVitalSign[] vss) 
        {
            // A list without vital signs is normal and adds no trendings.
            if (vss == null) 
            {
                return;
            }

            foreach (TYPEVitalSign vs in vss) 
            {
                // A subclass returns null to skip a vital sign it does not handle; null results
                // are left out without a warning.
                ITrending trending = DecodeVs(vs);
                
                if (trending != null) 
                {
                    mTrendings.Add(trending);
                }
            }
        }

        protected abstract ITrending DecodeVs(TYPEVitalSign vs);

    }
}
