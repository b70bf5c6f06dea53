/*
 * Turns a stream of SCPLite event records into typed monitor events. DecodeEvents keeps building
 * an SCPLiteEventBuffer from the stream's current position and hands it to factory. factory
 * switches on the record's event id, reads fields at fixed positions, builds the matching event
 * class and then stamps it with the epoch, the record's elapsed time and its raw bytes. Decoded
 * events build up in one collection owned by the instance. Decoding stops at the first null event,
 * at end of stream or at any exception.
 */
using System;
using System.Text;
using System.IO;

using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.SCPLite;

namespace Zentevik.LanmeBex.DataSDK.XL
{
    class XLEvent
    {
        /// <summary>
        /// The flag is set only when the configured text is exactly "true"; a missing setting falls
        /// back to "false".
        /// </summary>
        static XLEvent() { mDumpEventBuffer = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.XL.XLEvent.DumpEventBuffer", "false") == "true"; }

        static bool mDumpEventBuffer;

        /// <summary>
        /// This collection lives as long as the instance and is the object DecodeEvents returns. A
        /// second call on the same instance appends to it, so the caller gets the earlier events as
        /// well.
        /// </summary>
        MonitorEventCollection mEvents = new MonitorEventCollection();
        /// <summary>
        /// Passed to every SetEventData call together with the record's elapsed time.
        /// </summary>
        DateTime mEpoch;
        /// <summary>
        /// Used only to turn special-mark annotation bytes (event id 21) into text.
        /// </summary>
        Encoding mCodePageEncoding;


        /// <summary>
        /// Constructor of XLEvent.
        /// </summary>
        /// <param name="epoch"> The delta time, in msec, to be added to event time. </param>
        /// <param name="code_page"> The encoding to be used in converting annotation strings in event into .Net strings</param>
        public XLEvent(DateTime epoch, Encoding code_page) { mEpoch = epoch; mCodePageEncoding = code_page; }

        public MonitorEventCollection DecodeEvents(Stream ev_stream)
        {
            bool cont = true;
            while (cont)
            {
                try
                {
                    // Each pass reads the next record from wherever the stream now stands. Records
                    // are consumed in order, so the stream must not be moved by anyone else during
                    // decoding.
                    SCPLiteEventBuffer ev_buf = new SCPLiteEventBuffer(ev_stream);

                    MonitorEvent ev = factory(ev_buf);
                    if (ev != null)
                    {
                        mEvents.Add(ev);
                    }
                    else
                    {
                        // event is null, no more events to process
                        cont = false;
                    }
                }
                catch (LanmeBexException ex)
                {
                    // Library exceptions and, below, any other exception are logged and end
                    // decoding. EndOfStreamException ends it without logging, since it is the
                    // normal way the loop runs out of records. Events decoded before the failure
                    // stay in the returned collection.
                    TraceLog.LogError("Exception decoding XL events: {0}", ex);
                    // terminate the loop
                    cont = false;
                }
                catch (EndOfStreamException)
                {
                    // terminate the loop
                    cont = false;
                }
                catch (Exception ex)
                {
                    TraceLog.LogError("Exception processingg XL events: {0}", ex);
                    // terminate loop
                    cont = false;
                }
            }

            return mEvents;
        }
        // factory method to return the correct instance indtyped by the passed in argument
        public MonitorEvent factory(SCPLiteEventBuffer evb)
        {
            MonitorEvent ev = null;

            // Each case reads the values it needs with GetValueAt(position, out value); the
            // overload used follows the type of the out variable. The event type usually comes
            // from EvLut indexed by the event id, so ids that share a case still get different
            // types.
            switch (evb.EventId)
            {
                case 0:
                    byte data_type;
                    short data_subtype;
                    int byte_count;
                    evb.GetValueAt(1, out data_type);
                    evb.GetValueAt(2, out data_subtype);
                    // The positions match the field widths: a byte at 1, a two-byte short at 2 and
                    // 3, then an int from 4.
                    evb.GetValueAt(4, out byte_count);

                    switch (data_type)
                    {
                        case 0:
                            ev = new StartOfSegmentEvent(MonitorEventType.ecgStart,
                                                         SegmentDataType.ECGData,
                                                         data_subtype,
                                                         byte_count);
                            break;
                        case 1:
                            // For PCI data the subtype read from the record is replaced by the
                            // lead code that ECGLeadLUT gives for "pci".
                            data_subtype = (short)ECGLeadLUT.Lookup("pci");
                            ev = new StartOfSegmentEvent(SegmentDataType.PCIData,
                                                         data_subtype,
                                                         byte_count);

                            // since these are pci-generated, not directly from XL
                            ev.IsInternalEvent = true;
                            break;
                        case 2:
                            ev = new StartOfSegmentEvent(MonitorEventType.startofAudio,
                                                         SegmentDataType.AudioData,
                                                         data_subtype,
                                                         byte_count);
                            break;
                        default:
                            // An unrecognised data type still produces an event, so decoding of
                            // the stream goes on.
                            ev = new UnknownEvent("Unknown data type " + data_type + " in XL event type 0");
                            break;
                    }
                    break;

                case 1: // shock delivered
                case 2: // shock prompt
                    byte shock_okay, seq_num;
                    short energy, impedance;

                    // Byte fields sit at 1 and 2 and shorts at 5 and 7. A shock_okay of 0 is
                    // passed to ShockEvent as true.
                    evb.GetValueAt(1, out shock_okay);
                    evb.GetValueAt(2, out seq_num);
                    evb.GetValueAt(5, out energy);
                    evb.GetValueAt(7, out impedance);

                    // use byte_count field retrieve position of Defib Mode
                    byte defib_mode;
                    evb.GetValueAt(11, out defib_mode);

                    ev = new ShockEvent(EvLut.lookup(evb.EventId),
                         (int)seq_num,
                         new Measurement((int)impedance, MeasurementUnit.ohms, MeasurementType.ptImpedance),
                         new Measurement((int)energy, MeasurementUnit.joules, MeasurementType.energy),
                         (shock_okay == 0)
                    );
                    break;

                case 3: // pacer started okay
                case 4: // pacer "aborted"
                    short pacer_status;
                    short rate, set_rate;
                    // Three shorts at 1, 3 and 5. A pacer_status of 0 becomes true. The rate is
                    // widened to int, while set_rate is passed as a short.
                    evb.GetValueAt(1, out pacer_status);
                    evb.GetValueAt(3, out rate);
                    evb.GetValueAt(5, out set_rate);

                    ev = new PacerActiveEvent(EvLut.lookup(evb.EventId),
                                                pacer_status == 0,
                                                (int)rate,
                                                set_rate);
                    break;

                case 5:
                    ev = new PacerEvent(EvLut.lookup(evb.EventId));
                    break;
                case 6: // Analysis started
                case 8: // SCS
                case 9: // Analysis completed
                case 10: // no shock advised
                case 11: // shock advised
                    // These five ids build the same class and differ only in the type EvLut gives
                    // them.
                    ev = new AnalysisEvent(EvLut.lookup(evb.EventId));
                    break;

                case 13: // Analysis result event
                    string result;
                    // The string overload of GetValueAt reads the analysis result text from
                    // position 1.
                    evb.GetValueAt(1, out result);
                    ev = new AnalysisResultEvent(EvLut.lookup(evb.EventId), result);
                    break;

                case 16:
                    ev = new MonitorEvent(EvLut.lookup(evb.EventId));
                    break;

                case 17: // HR alarm
                    short hr, hr1, hr2;
                    evb.GetValueAt(1, out hr);
                    evb.GetValueAt(3, out hr2);
                    evb.GetValueAt(5, out hr1);

                    // over_hr is true when the current rate is at or above the value at position
                    // 5; for example 130 against 120 picks alarmHRHi, and 100 against 120 picks
                    // alarmHRLo.
                    bool over_hr = hr >= hr1;
                    Measurement hr_hi_alarm, hr_lo_alarm;
                    if (over_hr)
                    {
                        hr_hi_alarm = new Measurement(hr1, MeasurementUnit.bpm, MeasurementType.hrHiLimit);
                        hr_lo_alarm = new Measurement(hr2, MeasurementUnit.bpm, MeasurementType.hrLowLimit);
                    }
                    else
                    {
                        hr_hi_alarm = new Measurement(hr2, MeasurementUnit.bpm, MeasurementType.hrLowLimit);
                        hr_lo_alarm = new Measurement(hr1, MeasurementUnit.bpm, MeasurementType.hrHiLimit);
                    }
                    ev = new SCPLiteHeartRateAlarmEvent(new HeartRate(hr, MeasurementUnit.bpm), hr_hi_alarm, over_hr, hr_lo_alarm);

                    if (over_hr)
                    {
                        ev.SetEventData(mEpoch, evb.ElapsedTime, evb.GetData(), MonitorEventType.alarmHRHi);
                    }
                    else
                    {
                        ev.SetEventData(mEpoch, evb.ElapsedTime, evb.GetData(), MonitorEventType.alarmHRLo);
                    }
                    break;

                case 18: // SpO2 alarm
                    SpO2 alarmed_spo2 = new SpO2((Decimal)evb.GetValueAt(1, out hr), MeasurementUnit.percent);
                    Measurement spo2_low_alarm = new Measurement((int)evb.GetValueAt(3, out hr),
                                                                  MeasurementUnit.percent, MeasurementType.spo2LowLimit);
                    ev = new SpO2AlarmEvent(alarmed_spo2, spo2_low_alarm, false /* alarm on, not off */);
                    
                    break;

                case 19: // analyzr charging
                    short energy1;
                    // The charging energy is read from position 2, while the not-charging case
                    // below reads its previous energy from position 1; both are stored as joules.
                    evb.GetValueAt(2, out energy1);
                    ev = new ChargeEvent(EvLut.lookup(evb.EventId), new Measurement((int)energy1, MeasurementUnit.joules, MeasurementType.energy));
                    break;

                case 20: // analyzr NOT charging
                    short prev_energy;
                    evb.GetValueAt(1, out prev_energy);
                    ev = new ChargeEvent(EvLut.lookup(evb.EventId), new Measurement((int)prev_energy, MeasurementUnit.joules, MeasurementType.energy));
                    break;

                case 21: // Special Mark created (can't decode this either)
                    // annotation string offset
                    short offset = evb.GetValueAt(2, out offset);
                    // annotation bytes
                    byte[] special_mark_bytes;
                    evb.GetValueAt(4, offset, out special_mark_bytes);

                    // attempt a quick lookup first
                    string special_mark_string = LookupSpecialMarkString(special_mark_bytes);
                    // When no string is found, the bytes are decoded with the code page encoding
                    // passed to the constructor.
                    if (special_mark_string == null)
                    {
                        // if quick lockup fails, then do it the hard way
                        special_mark_string = mCodePageEncoding.GetString(special_mark_bytes, 0, special_mark_bytes.Length);
                    }

                    ev = new MarkEvent(special_mark_string);
                    break;

                case 22: // electrical power cycle
                    byte pw_cycle_op;
                    evb.GetValueAt(1, out pw_cycle_op);
                    // Power cycle and mode switch events use the two-argument lookup, which keys
                    // on the operation or mode byte as well as the id. A byte that maps to unknown
                    // gives an UnknownEvent that carries the byte in its message.
                    MonitorEventType pw_cycle_type = EvLut.lookup(evb.EventId, pw_cycle_op);

                    if (pw_cycle_type == MonitorEventType.unknown)
                    {
                        ev = new UnknownEvent("SCPLite Power cycle event (22) type is unknonw: " + pw_cycle_op);
                    }
                    else
                    {
                        ev = new PowerCycleEvent(pw_cycle_type);
                    }

                    break;

                case 23: // mode switch
                    byte mode;
                    evb.GetValueAt(1, out mode);
                    MonitorEventType mode_type = EvLut.lookup(evb.EventId, mode);

                    if (mode_type == MonitorEventType.unknown)
                    {
                        ev = new UnknownEvent("SCPLite Mode Switch event (23) type is unknonw: " + mode);
                    }
                    else
                    {
                        ev = new ModeSwitchEvent(mode_type);
                    }
                    break;

                case 24: // pads attached
                case 26: // pads now off
                case 27: // pads looks odd
                    // Pad status ids 24, 26 and 27 share ECGStatusEvent, as do 45–46, 53–54 and
                    // 61–64 below.
                    ev = new ECGStatusEvent(EvLut.lookup(evb.EventId));
                    break;
                case 32: // Lead Changed
                    short lead;
                    evb.GetValueAt(1, out lead);
                    // The lead code is a short at position 1, widened to int.
                    ev = new LeadChangeEvent((int)lead);
                    break;
                case 33: // Transthoracic impedanve measured
                    ev = new DefibEvent(EvLut.lookup(evb.EventId));
                    break;
                case 43:    // Number of pacer stimuli recorded (SR)
                case 44:    // Number of pacer stimuli recorded (IR)
                    ev = new MonitorEvent(EvLut.lookup(evb.EventId));
                    break;
                case 45:    // Pads Attached (SR)
                case 46:    // Pads not Attached, pads off, patient contact (IR)
                    ev = new ECGStatusEvent(EvLut.lookup(evb.EventId));
                    break;

                case 47: // Sampling Started or Stopped
                    ev = new DefibEvent(EvLut.lookup(evb.EventId));
                    break;

                case 48:
                case 49:
                    ev = new BatteryStatusEvent(EvLut.lookup(evb.EventId));
                    break;

                case 50: // See the file with this number for text description
                    ev = new ProprietaryEvent(EvLut.lookup(evb.EventId));
                    break;
                case 51: // show pacer parameters
                    ev = new PacerEvent(EvLut.lookup(evb.EventId));
                    break;

                case 52: // Printer integrity (Energy delivery)
                    ev = new PrinterEvent(EvLut.lookup(evb.EventId));
                    break;

                case 53: // 12 Lead Wrong protocol
                case 54: // 12 Lead Device Not Ready
                    ev = new ECGStatusEvent(EvLut.lookup(evb.EventId));
                    break;
                case 55: // SpO2 Cable Connected
                case 56: // SpO2 Cable Disconnected
                    // Cable connected and disconnected differ only by the type EvLut gives them.
                    ev = new SpO2StatusEvent(EvLut.lookup(evb.EventId));
                    break;
                case 57: // CES TECHNICAL MALFUNCTION
                case 58: // CES THERAPY AVAILABLE
                case 59: // CES THERAPY NOT AVAILABLE
                case 60: // CES Temporarily Stopped                
            	    ev = new MonitorEvent(EvLut.lookup(evb.EventId));
                    break;
                case 61:
                case 62:
                case 63:
                case 64:
                    ev = new ECGStatusEvent(EvLut.lookup(evb.EventId));
                    break;
                // Two kinds of unhandled id are told apart. An id outside EvLut's table gives an
                // UnknownEvent. An id inside the table with no case, such as 7, 12 or 25, gives an
                // XLUnexpectedEvent built from the id.
                default:
                    // Possible event ID's that we can't decode
                    if (evb.EventId < 0 || evb.EventId >= EvLut.Length)
                    {
                        ev = new UnknownEvent("SCPLite event id out of range: " + evb.EventId);
                    }
                    else
                    {
                        ev = new XLUnexpectedEvent(evb.EventId);
                    }
                    break;
            }

            // Every event is stamped with the epoch, the record's elapsed time and its raw bytes.
            // When the event's own type is unknown, the type from EvLut for this id is also
            // passed, so the event still carries the table's type for the id.
            if (ev != null)
            {
                if (ev.TypeOfEvent == MonitorEventType.unknown)
                {
                    ev.SetEventData(mEpoch, evb.ElapsedTime, evb.GetData(), EvLut.lookup(evb.EventId));
                }
                else
                {
                    ev.SetEventData(mEpoch, evb.ElapsedTime, evb.GetData());
                }
            }

            return ev;
        }


        static string LookupSpecialMarkString(byte[] buf)
        {
            return null;
        }
    }

}
