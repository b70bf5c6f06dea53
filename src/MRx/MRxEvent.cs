/*
 * Turns MRx event-list entries and vital-sign records from the ErXml data into typed monitor
 * events and trend samples. DecodeEvt switches on an event type the caller has already resolved,
 * reads parameters from the raw event, and then does one of three things: builds a specific event,
 * hands off to one of the shared parse helpers below, or yields a NotWellFormedEvent when required
 * parameters are missing. Many event kinds also attach the vitals and BP3 snapshots carried on the
 * raw event. DecodeVs switches on the vital-sign label and builds a trending object through small
 * factory delegates. DecodeEvt stamps the inherited mEpoch on the incoming event, and DecodeVs
 * stamps it on each trend it returns.
 */
using System;
using System.Collections.Generic;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    // Parses MRx device events and vital sign trends.
    class MRxEvent : Zentevik.LanmeBex.DataSDK.ErXmlDevice.ErXmlDeviceEventParser
    {
        public MRxEvent() : base() { }

        /// <summary>
        /// Maps one raw event to an IMonitorEvent according to evt_type. Most cases return
        /// directly. A few instead break when a needed parameter is missing, and a break lands on
        /// the generic NotWellFormedEvent after the switch, which names the type and the event's
        /// msecs. Types not listed here go first to the base class's QCPR status decoder, and
        /// become UnknownEvent only when that decoder yields null.
        /// </summary>
        protected override IMonitorEvent DecodeEvt(MonitorEventType evt_type, Zentevik.LanmeBex.DataSDK.ErXml.eventListEvt evt)
        {
            // The epoch is written onto the raw event before any case reads parameters from it.
            // DecodeVs stamps the same mEpoch on trends, so events and trends from one parser
            // instance share one epoch value.
            evt.Epoch = mEpoch;
            switch (evt_type)
            {
                // For these kinds the event type alone carries the information, so no parameters
                // are read and there is no failure path.
                case MonitorEventType.powerCycleOff:
                case MonitorEventType.powerCycleOn:
                case MonitorEventType.powerCycleRestart:
                    return new PowerCycleEvent(evt_type);
                case MonitorEventType.modeSwitchAED:
                case MonitorEventType.modeSwitchMonitor:
                    return new ModeSwitchEvent(evt_type);
                // Energy selection needs an energy measurement. Without one the case breaks to the
                // generic not-well-formed result rather than building an event with no value.
                case MonitorEventType.energySelect:
                    Impl.Measurement m = evt.GetMRxMeasurementParam(MeasurementType.energy);
                    if (m != null)
                    {
                        return new EnergySelectEvent(m);
                    }
                    else
                    {
                        break;
                    }
                case MonitorEventType.ptAgeType:
                    // The age, pacing and sex type cases each pass a pair of parameter names to
                    // GetBooleanByParams. A null result means the lookup could not settle on a
                    // value, and the case then breaks to the generic not-well-formed result.
                    bool? b = evt.GetBooleanByParams("ptPediatric", "ptAdult");
                    if (b.HasValue)
                    {
                        return new PatientAgeTypeEvent(b.Value);
                    }
                    else
                    {
                        break;
                    }
                case MonitorEventType.ptAge:
                    // Age is read as a full measurement, with its unit, rather than as a bare
                    // number. A missing age breaks to the generic not-well-formed result.
                    Impl.Measurement age = evt.GetMRxMeasurementParam(MeasurementType.age);
                    if (age != null)
                    {
                        return new PatientAgeEvent(age);
                    }
                    else
                    {
                        break;
                    }
                case MonitorEventType.ptPacedType:
                    bool? b2 = evt.GetBooleanByParams("ptPaced", "ptNonPaced");
                    if (b2.HasValue)
                    {
                        return new PatientPacedTypeEvent(b2.Value);
                    }
                    else
                    {
                        break;
                    }
                case MonitorEventType.ptSex:
                    bool? b3 = evt.GetBooleanByParams("ptMale", "ptFemale");
                    if (b3.HasValue)
                    {
                        return new PatientSexEvent(b3.Value);
                    }
                    else
                    {
                        break;
                    }
                case MonitorEventType.ptName:
                    // Only one name event comes out per raw event. The last name is used when
                    // present, and the first name is tried only when ptNameLast is absent. For
                    // example, an event carrying both ptNameLast and ptNameFirst yields a LastName
                    // event, and the first name is not reported.
                    string name = evt.GetStringParam("ptNameLast");
                    if (name != null)
                    {
                        return new PatientNameEvent(name, TypeOfPatientName.LastName);
                    }
                    else
                    {
                        name = evt.GetStringParam("ptNameFirst");
                        if (name != null)
                        {
                            return new PatientNameEvent(name, TypeOfPatientName.FirstName);
                        }
                        else
                        {
                            break;
                        }
                    }
                case MonitorEventType.ptId:
                    // The patient id is taken as a raw string. Only its absence, shown by a null
                    // from GetStringParam, breaks to the not-well-formed result.
                    string id = evt.GetStringParam("ptId");
                    if (id != null)
                    {
                        return new PatientIdEvent(id);
                    }
                    else
                    {
                        break;
                    }
                case MonitorEventType.ptDateOfBirth:
                    // The date of birth is read from a parameter named dateTime. A null result
                    // breaks to the generic not-well-formed result.
                    System.Nullable<DateTime> dt = evt.GetDateTimeParam("dateTime");
                    if (dt != null)
                    {
                        return new PatientDOBEvent(dt.Value);
                    }
                    else
                    {
                        break;
                    }
                // Battery warnings carry no parameters. The event type alone distinguishes them
                // inside BatteryStatusEvent.
                case MonitorEventType.battery1minute:
                case MonitorEventType.batteryCritical:
                case MonitorEventType.batteryLow:
                case MonitorEventType.batteryLowPacing:
                    return new BatteryStatusEvent(evt_type);
                // Lead, paddle and pad connection changes are reported as ECGStatusEvent, the same
                // type used by the ECG alarm-state cases further down.
                case MonitorEventType.leadsOn:
                case MonitorEventType.externalPaddlesOff:
                case MonitorEventType.externalPaddlesOn:
                case MonitorEventType.internalPaddlesOff:
                case MonitorEventType.internalPaddlesOn:
                case MonitorEventType.paddleCableAttached:
                case MonitorEventType.paddlesCableFail:
                case MonitorEventType.padsFault:
                case MonitorEventType.padsOff:
                case MonitorEventType.padsOn:
                case MonitorEventType.padsCableFail:
                    return new ECGStatusEvent(evt_type);
                // Alarm-limit changes for vitals with a high and a low limit share
                // ParseVitalSetLimitsEvent. Each case names which high and low limit measurements
                // to read and which event factory builds the result.
                case MonitorEventType.hrAlarmSet:
                    return ParseVitalSetLimitsEvent(evt, MeasurementType.hrHiLimit, MeasurementType.hrLowLimit, new VitalSetLimitFactory(HeartRateSetLimitsEvent.factory));
                case MonitorEventType.pvcMinAlarmSet:
                    // Only the PVC upper limit is read, as a plain integer rather than a
                    // measurement with a unit. A missing value returns a NotWellFormedEvent
                    // directly instead of breaking.
                    System.Nullable<int> y = evt.GetIntegerParam("pvcHiLimit");
                    if (y.HasValue)
                    {
                        return new PVCSetLimitEvent(evt_type, y.Value);
                    }
                    else
                    {
                        return new NotWellFormedEvent("pvcMinAlarmSet event has no pvcHiLimit param");
                    }
                case MonitorEventType.vtachAlarmSet:
                    // A VTach limit change carries two parts, the PVC count limit and the
                    // heart-rate high limit. Both must be present, and either one missing yields a
                    // NotWellFormedEvent.
                    System.Nullable<int> pvc_limit = evt.GetIntegerParam("pvcHiLimit");
                    IMeasurement hr_limit = evt.GetMRxMeasurementParam(MeasurementType.hrHiLimit);
                    if (pvc_limit.HasValue && hr_limit != null)
                    {
                        return new VTachSetLimitsEvent(evt_type, pvc_limit.Value, hr_limit);
                    }
                    else
                    {
                        return new NotWellFormedEvent("vtachAlarmSet event does not have all params");
                    }
                case MonitorEventType.spO2AlarmSet:
                    return ParseVitalSetLimitsEvent(evt, MeasurementType.spo2HiLimit, MeasurementType.spo2LowLimit, new VitalSetLimitFactory(SpO2SetLimitsEvent.factory));
                case MonitorEventType.etCO2AlarmSet:
                    return ParseVitalSetLimitsEvent(evt, MeasurementType.etco2HiLimit, MeasurementType.etco2LowLimit, new VitalSetLimitFactory(EtCO2SetLimitsEvent.factory));
                case MonitorEventType.apneaAlarmSet:
                    // Apnea has a single limit, so it uses SetAlarmLimitEvent directly rather than
                    // the helper for paired limits.
                    IMeasurement apnea_limit = evt.GetMRxMeasurementParam(MeasurementType.apneaLimit);
                    if (apnea_limit != null)
                    {
                        return new SetAlarmLimitEvent(evt_type, apnea_limit);
                    }
                    else
                    {
                        return new NotWellFormedEvent(evt_type, "no apneaLimit");
                    }
                case MonitorEventType.awRRAlarmSet:
                    return ParseVitalSetLimitsEvent(evt, MeasurementType.awrrHiLimit, MeasurementType.awrrLowLimit, new VitalSetLimitFactory(RespiratoryRateSetLimitsEvent.factory));
                case MonitorEventType.pulseAlarmSet:
                    return ParseVitalSetLimitsEvent(evt, MeasurementType.pulseRateHiLimit, MeasurementType.pulseRateLowLimit, new VitalSetLimitFactory(PulseRateSetLimitsEvent.factory));
                case MonitorEventType.tempAlarmSet:
                    return ParseVitalSetLimitsEvent(evt, MeasurementType.tempHiLimit, MeasurementType.tempLowLimit, new VitalSetLimitFactory(TemperatureSetLimitsEvent.factory));
                case MonitorEventType.nbpAlarmSet:
                    // NBP limit changes first need the BP type the limit applies to, and then both
                    // limits. When the type or either limit is missing, this case returns null
                    // rather than any event object, so callers receive null here.
                    System.Nullable<BPType> bp_type = evt.GetMRxBPType();
                    if (bp_type.HasValue)
                    {
                        Impl.Measurement hi = evt.GetMRxMeasurementParam(MeasurementType.nbpHiLimit);
                        Impl.Measurement lo = evt.GetMRxMeasurementParam(MeasurementType.nbpLowLimit);
                        if (hi != null && lo != null)
                        {
                            // The source is fixed to NBP here. IBP limit changes instead take
                            // their source from the event's measurement label.
                            return new BPSetLimitsEvent(evt_type, BPSource.NBP, bp_type.Value, hi, lo);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                // Alarm pause and resume states carry no parameters and map to AlarmStatusEvent.
                // Audio resumed is handled separately just below.
                case MonitorEventType.alarmAudioPaused:
                case MonitorEventType.alarmsOff:
                case MonitorEventType.alarmsPaused:
                case MonitorEventType.alarmsResumed:
                    return new AlarmStatusEvent(evt_type);
                case MonitorEventType.alarmAudioResumed:
                    // Audio resumed, like the other MRx-prefixed event classes in this switch, is
                    // handed the raw event along with its type.
                    return new MRxAlarmAudioResumedEvent(evt_type, evt);
                case MonitorEventType.dataCardFull:
                case MonitorEventType.noDataCard:
                    return new DataCardEvent(evt_type);
                // ECG alarm on/off and signal problems share ECGStatusEvent with the lead and
                // paddle cases above. The evt_type given to the constructor is what tells them
                // apart.
                case MonitorEventType.ecgAlarmsOn:
                case MonitorEventType.ecgAlarmsOff:
                case MonitorEventType.leadsOff:
                case MonitorEventType.ecgUnplugged:
                case MonitorEventType.ecgCableFailure:
                case MonitorEventType.ecgEquipMalfunction:
                case MonitorEventType.ecgNoisySignal:
                case MonitorEventType.hrEcgAlarmsOff:
                    return new ECGStatusEvent(evt_type);
                case MonitorEventType.leadChange:
                    // GetECGLead returns a plain int, and 0 is treated as no usable lead. A 0
                    // therefore gives a NotWellFormedEvent instead of a LeadChangeEvent.
                    int lead = evt.GetECGLead();
                    if (lead != 0)
                    {
                        return new LeadChangeEvent(lead);
                    }
                    else
                    {
                        return new NotWellFormedEvent(evt_type, "No/unknown ecgLead");
                    }
                // EtCO2 and CO2 sensor states need no parameters and all map to EtCO2StatusEvent.
                case MonitorEventType.etCO2Off:
                case MonitorEventType.etCO2On:
                case MonitorEventType.etCO2AlarmsOn:
                case MonitorEventType.etCO2AlarmsOff:
                case MonitorEventType.cO2AutoZero:
                case MonitorEventType.cO2ChangeScale:
                case MonitorEventType.cO2EquipMalfunction:
                case MonitorEventType.cO2NoisySignal:
                case MonitorEventType.cO2Occlusion:
                case MonitorEventType.cO2Overrange:
                case MonitorEventType.cO2Purging:
                case MonitorEventType.cO2SensorWarmup:
                case MonitorEventType.cO2Unplugged:
                case MonitorEventType.cO2EndOfLife:
                case MonitorEventType.cO2CalibOverdue:
                case MonitorEventType.cO2CheckExhaust:
                case MonitorEventType.cO2Expired:
                    return new EtCO2StatusEvent(evt_type);
                // SpO2 sensor and signal states likewise map to SpO2StatusEvent by type alone.
                case MonitorEventType.spO2Off:
                case MonitorEventType.spO2On:
                case MonitorEventType.spO2AlarmsOn:
                case MonitorEventType.spO2AlarmsOff:
                case MonitorEventType.spO2SensorMalfunction:
                case MonitorEventType.spO2Unplugged:
                case MonitorEventType.spO2EquipMalfunction:
                case MonitorEventType.spO2Erratic:
                case MonitorEventType.spO2ExtendedUpdate:
                case MonitorEventType.spO2Interference:
                case MonitorEventType.spO2LowPerfusion:
                case MonitorEventType.spO2NoisySignal:
                case MonitorEventType.spO2NonPulsatile:
                    return new SpO2StatusEvent(evt_type);
                // Temperature probe states map to TemperatureStatusEvent. The label-change event
                // is included here even though no label parameter is read.
                case MonitorEventType.tempOff:
                case MonitorEventType.tempOn:
                case MonitorEventType.tempLabel:
                case MonitorEventType.tempAlarmsOff:
                case MonitorEventType.tempOverrange:
                case MonitorEventType.tempUnplugged:
                case MonitorEventType.tempEquipMalfunction:
                    return new TemperatureStatusEvent(evt_type);
                // NBP cuff and module states map to BPStatusEvent without reading a source or
                // values.
                case MonitorEventType.nbpOn:
                case MonitorEventType.nbpAlarmsOn:
                case MonitorEventType.nbpAlarmsOff:
                case MonitorEventType.nbpCuffNotDeflated:
                case MonitorEventType.nbpCuffOverpressure:
                case MonitorEventType.nbpEquipMalfunction:
                case MonitorEventType.nbpInterrupted:
                case MonitorEventType.nbpMeasurementFailed:
                case MonitorEventType.nbpCalibOverdue:
                case MonitorEventType.nbpEndOfLife:
                case MonitorEventType.nbpExpired:
                    return new BPStatusEvent(evt_type);
                case MonitorEventType.awRRAlarmsOn:
                case MonitorEventType.awRRAlarmsOff:
                    return new RespiratoryStatusEvent(evt_type);
                case MonitorEventType.pulseAlarmsOn:
                case MonitorEventType.pulseAlarmsOff:
                case MonitorEventType.pulseCheckSource:
                    return new PulseStatusEvent(evt_type);
                // Pulse source changes pass the raw event through to MRxPulseSourceEvent, unlike
                // the other pulse states just above.
                case MonitorEventType.pulseSource:
                    return new MRxPulseSourceEvent(evt_type, evt);
                case MonitorEventType.charge:
                    // A charge needs its energy measurement. On success the event also takes the
                    // vitals and BP3 snapshots from the raw event. On failure a warning is logged
                    // and a NotWellFormedEvent is returned.
                    Impl.Measurement m1 = evt.GetMRxMeasurementParam(MeasurementType.energy);
                    if (m1 != null)
                    {
                        DefibEvent ce = new ChargeEvent(evt_type, m1);
                        ce.Add(evt.MRxVitals);
                        ce.Add(evt.MRxBP3s);
                        return ce;
                    }
                    else
                    {
                        TraceLog.LogWarning("MRx charge event does not have well-formed enery parameter");
                        return new NotWellFormedEvent(evt_type, "MRx charge event does not have well-formed enery parameter");
                    }
                // These defibrillator outcomes carry no parameters of their own. A DefibEvent is
                // made with the parameterless constructor and filled with the vitals and BP3
                // snapshots only.
                case MonitorEventType.shockFail:
                case MonitorEventType.shockAbort:
                case MonitorEventType.shockTimeout:
                case MonitorEventType.manualDisarm:
                case MonitorEventType.disarmed:
                    DefibEvent de = new DefibEvent();
                    de.Add(evt.MRxVitals);
                    de.Add(evt.MRxBP3s);
                    return de;
                case MonitorEventType.shockDelivered:
                    // A delivered shock requires both the energy and the shock index. Patient
                    // impedance is passed on even when null, and peak current is set only when
                    // present. For example, an event with energy and shockIndex but no ptImpedance
                    // still yields a ShockEvent, with a null impedance.
                    System.Nullable<int> index = evt.GetIntegerParam("shockIndex");
                    IMeasurement me = evt.GetMRxMeasurementParam(MeasurementType.energy);
                    IMeasurement imp = evt.GetMRxMeasurementParam(MeasurementType.ptImpedance);
                    IMeasurement pc = evt.GetMRxMeasurementParam(MeasurementType.peakCurrent);
                    if (me != null && index != null)
                    {
                        ShockEvent se = new ShockEvent(evt_type, index.Value, imp, me);
                        se.Add(evt.MRxVitals);
                        se.Add(evt.MRxBP3s);
                        if (pc != null)
                        {
                            se.PeakCurrent = pc;
                        }
                        return se;
                    }
                    else
                    {
                        TraceLog.LogWarning("MRx shockDelivered event not well formed, missing energy or shock index");
                        return new NotWellFormedEvent(evt_type, "MRx shockDelivered event not well formed, missing energy or shock index");
                    }
                // Sync on and off keep their type through the DefibEvent constructor but attach no
                // snapshots.
                case MonitorEventType.syncOff:
                case MonitorEventType.syncOn:
                    return new DefibEvent(evt_type);
                // Rhythm analysis steps all become AnalysisEvent, and each one carries the vitals
                // and BP3 snapshots present on the raw event.
                case MonitorEventType.learningRhythm:
                case MonitorEventType.cannotAnalyze:
                case MonitorEventType.artifactDetected:
                case MonitorEventType.analysisStarted:
                case MonitorEventType.resume:
                case MonitorEventType.resumeAnalyze:
                case MonitorEventType.shockAdvised:
                case MonitorEventType.noShockAdvised:
                case MonitorEventType.pause:
                    AnalysisEvent ae = new AnalysisEvent(evt_type);
                    ae.Add(evt.MRxVitals);
                    ae.Add(evt.MRxBP3s);
                    return ae;
                case MonitorEventType.ecg12LeadAcquired:
                    // The file name is passed on as read, so a missing fileName parameter becomes
                    // a null name rather than a NotWellFormedEvent.
                    return new TwelveLeadDataAcquiredEvent(evt_type, evt.GetStringParam("fileName"));
                case MonitorEventType.ecg12LeadDeleted:
                    return new TwelveLeadDataDeletedEvent(evt_type, evt.GetStringParam("fileName"));
                case MonitorEventType.ecg12LeadPrinted:
                case MonitorEventType.ecg12LeadTransmitted:
                    return new TwelveLeadStatusEvent(evt_type, evt);
                case MonitorEventType.mark:
                case MonitorEventType.annotation:
                    // Marks and annotations both take their text from the eventName parameter and
                    // attach the snapshots. The two types are not distinguished in the result.
                    MarkEvent mae = new MarkEvent(evt.GetStringParam("eventName"));
                    mae.Add(evt.MRxVitals);
                    mae.Add(evt.MRxBP3s);
                    return mae;
                case MonitorEventType.printStrip:
                    // A strip print records the type together with the snapshots. The printer
                    // fault cases below record the type only.
                    PrintEvent pe = new PrintEvent(evt_type);
                    pe.Add(evt.MRxVitals);
                    pe.Add(evt.MRxBP3s);
                    return pe;
                case MonitorEventType.checkPrinter:
                case MonitorEventType.printerMalfunction:
                case MonitorEventType.printerTempHigh:
                case MonitorEventType.incompatiblePrinter:
                    return new PrinterEvent(evt_type);
                case MonitorEventType.hr:
                    // Single-value vitals go through ParseSimpleVitalEvent with the measurement
                    // type to read and a factory for the concrete event class.
                    return ParseSimpleVitalEvent(evt, MeasurementType.hr, new Factory(HeartRateEvent.factory));
                case MonitorEventType.nbp:
                    // The NBP reading is looked up in two layouts: GetNBP3 first, then
                    // GetMRxNBPQuad when the first finds nothing. The case breaks to the generic
                    // not-well-formed result only when both lookups fail.
                    NBP3 nbp = evt.GetNBP3();
                    if (nbp == null)
                    {
                        nbp = evt.GetMRxNBPQuad();
                    }
                    if (nbp != null)
                    {
                        return new NBP3Event(nbp);
                    }
                    else
                    {
                        break;
                    }
                case MonitorEventType.pulse:
                    return ParseSimpleVitalEvent(evt, MeasurementType.pulseRate, new Factory(PulseRateEvent.factory));
                case MonitorEventType.spO2:
                    return ParseSimpleVitalEvent(evt, MeasurementType.spo2, new Factory(SpO2Event.factory));
                case MonitorEventType.etCO2:
                    return ParseSimpleVitalEvent(evt, MeasurementType.etco2, new Factory(EtCO2Event.factory));
                case MonitorEventType.co2Event:
                    // A co2Event without an EtCO2 value becomes a bare MonitorEvent instead of a
                    // NotWellFormedEvent. It is therefore neither reported as malformed nor
                    // carries a value.
                    EtCO2Measurement ec = evt.GetMRxEtCO2inCO2Event();
                    if (ec != null)
                        return new EtCO2Event(ec);
                    else
                        return new MonitorEvent();
                case MonitorEventType.awRR:
                    return ParseSimpleVitalEvent(evt, MeasurementType.respRate, new Factory(RespiratoryRateEvent.factory));
                case MonitorEventType.alarmAwRRHi:
                    // Vital alarms pass the type of the measured value, the type of the limit, and
                    // whether that limit is the upper one. The helper fails unless both
                    // measurements are present.
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.respRate,
                        MeasurementType.awrrHiLimit, true, new SimpleVitalAlarmFactory(RespiratoryRateAlarmEvent.factory));
                case MonitorEventType.alarmAwRRLo:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.respRate,
                        MeasurementType.awrrLowLimit, false, new SimpleVitalAlarmFactory(RespiratoryRateAlarmEvent.factory));
                case MonitorEventType.alarmEtCO2Hi:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.etco2,
                        MeasurementType.etco2HiLimit, true, new SimpleVitalAlarmFactory(EtCO2AlarmEvent.factory));
                case MonitorEventType.alarmEtCO2Lo:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.etco2,
                        MeasurementType.etco2LowLimit, false, new SimpleVitalAlarmFactory(EtCO2AlarmEvent.factory));
                case MonitorEventType.alarmHRHi:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.hr,
                        MeasurementType.hrHiLimit, true, new SimpleVitalAlarmFactory(HeartRateAlarmEvent.factory));
                case MonitorEventType.alarmHRLo:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.hr,
                        MeasurementType.hrLowLimit, false, new SimpleVitalAlarmFactory(HeartRateAlarmEvent.factory));
                case MonitorEventType.alarmNBPHi:
                    // NBP alarms take their own path because the value is a three-part pressure,
                    // and the way its parts are found depends on whether the event carries a BP
                    // type.
                    return ParseBPAlarmEvent(evt, MeasurementType.nbpHiLimit, true);
                case MonitorEventType.alarmNBPLo:
                    return ParseBPAlarmEvent(evt, MeasurementType.nbpLowLimit, false);
                case MonitorEventType.alarmPulseHi:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.pulseRate,
                        MeasurementType.pulseRateHiLimit, true, new SimpleVitalAlarmFactory(PulseRateAlarmEvent.factory));
                case MonitorEventType.alarmPulseLo:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.pulseRate,
                        MeasurementType.pulseRateLowLimit, false, new SimpleVitalAlarmFactory(PulseRateAlarmEvent.factory));
                case MonitorEventType.alarmSpO2Hi:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.spo2,
                        MeasurementType.spo2HiLimit, true, new SimpleVitalAlarmFactory(SpO2AlarmEvent.factory));
                // A desaturation alarm is handled exactly like a low SpO2 alarm, against
                // spo2LowLimit.
                case MonitorEventType.alarmDesat:
                case MonitorEventType.alarmSpO2Lo:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.spo2,
                        MeasurementType.spo2LowLimit, false, new SimpleVitalAlarmFactory(SpO2AlarmEvent.factory));
                case MonitorEventType.alarmTempHi:
                    // Temperature alarms go through a wrapper that also copies the probe source
                    // onto the alarm when the event names one.
                    return ParseTemperatureVitalAlarmEvent(evt, MeasurementType.temperature,
                        MeasurementType.tempHiLimit, true, new SimpleVitalAlarmFactory(TemperatureAlarmEvent.factory));
                case MonitorEventType.alarmTempLow:
                    return ParseTemperatureVitalAlarmEvent(evt, MeasurementType.temperature,
                        MeasurementType.tempLowLimit, false, new SimpleVitalAlarmFactory(TemperatureAlarmEvent.factory));
                case MonitorEventType.alarmApnea:
                    // The apnea alarm needs both the apnea limit and the respiratory rate. The
                    // limit is checked first, so an event missing both reports the missing limit.
                    IMeasurement limit = evt.GetMRxMeasurementParam(MeasurementType.apneaLimit);
                    if (limit != null)
                    {
                        IMeasurement respr = evt.GetMRxMeasurementParam(MeasurementType.respRate);
                        if (respr != null)
                        {
                            ApneaAlarmEvent apa = new ApneaAlarmEvent(respr, limit);
                            apa.Add(evt.MRxVitals);
                            apa.Add(evt.MRxBP3s);
                            return apa;
                        }
                        else
                        {
                            return new NotWellFormedEvent(evt_type, "no resp rate on apnea alarm");
                        }
                    }
                    else
                    {
                        return new NotWellFormedEvent(evt_type, "no apnea limit on apnea alarm");
                    }
                case MonitorEventType.alarmAsystole:
                case MonitorEventType.alarmVfibvTach:
                    // Asystole and VF/VT alarms carry no value or limit. Only the type and the
                    // snapshots are kept.
                    ArrhythmiaEvent arre = new ArrhythmiaEvent(evt_type);
                    arre.Add(evt.MRxVitals);
                    arre.Add(evt.MRxBP3s);
                    return arre;
                case MonitorEventType.alarmExtremeTachy:
                    // Extreme tachy and brady reuse the heart-rate alarm path with the ordinary HR
                    // high and low limits.
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.hr,
                        MeasurementType.hrHiLimit, true, new SimpleVitalAlarmFactory(HeartRateAlarmEvent.factory));
                case MonitorEventType.alarmExtremeBrady:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.hr,
                        MeasurementType.hrLowLimit, false, new SimpleVitalAlarmFactory(HeartRateAlarmEvent.factory));
                case MonitorEventType.alarmPVC:
                case MonitorEventType.alarmVTACHPVCs:
                    // Both PVC alarm kinds share one parser, which tells them apart by the raw
                    // event's type string.
                    return ParsePVCEvent(evt);
                case MonitorEventType.spO2Alarm:
                    // The SpO2 alarm becomes a generic AlarmEvent holding only the snapshots, with
                    // no value or limit attached.
                    return this.SimpleAlarmEvent(evt);
                case MonitorEventType.cprCompEvent:
                    // CPR compression and ventilation events take the raw event whole and read
                    // nothing in this method.
                    return new CprCompressionEvent(evt);
                case MonitorEventType.cprVentEvent:
                    return new MRxCprVentilationEvent(evt);
                case MonitorEventType.startofAudio:
                case MonitorEventType.endofAudio:
                    return new ProprietaryEvent(evt_type);
                case MonitorEventType.ibpOn:
                case MonitorEventType.ibpOff:
                case MonitorEventType.ibpLabel:
                case MonitorEventType.ibpAlarmsOff:
                case MonitorEventType.ibpZero:
                case MonitorEventType.ibpCal:
                case MonitorEventType.ibpArtifact:
                case MonitorEventType.ibpEquipMalfunction:
                case MonitorEventType.ibpNoisy:
                case MonitorEventType.ibpNonPulsatile:
                case MonitorEventType.ibpOverrange:
                case MonitorEventType.ibpUnplugged:
                case MonitorEventType.ibpZeroCheckCal:
                    // Invasive pressure states pass the raw event to an event class that carries a
                    // measurement label, so each channel can be identified.
                    return new MRxBpStatusWithMeasLabelEvent(evt_type, evt);
                case MonitorEventType.cppOff:
                case MonitorEventType.cppCheckSources:
                case MonitorEventType.cppAlarmsOff:
                case MonitorEventType.cppAlarmsOn:
                    return new CppStatusEvent(evt_type);
                case MonitorEventType.alarmIbpDisconnect:
                    // The IBP disconnect alarm only needs the BP source named by the alarm's
                    // measurement label. Without that label a NotWellFormedEvent is returned.
                    BPSource? ibpsource = evt.BPAlarmMeasLabel;
                    if (ibpsource != null)
                    {
                        BPSourceAlarmEvent alarm = new BPSourceAlarmEvent(evt_type, ibpsource.Value);
                        alarm.Add(evt.MRxVitals);
                        alarm.Add(evt.MRxBP3s);
                        return alarm;
                    }
                    else
                    {
                        return new NotWellFormedEvent(evt_type, "no bp alarm soruce measLabel");
                    }
                case MonitorEventType.cppAlarmSet:
                    return ParseVitalSetLimitsEvent(evt, MeasurementType.cppHiLimit, MeasurementType.cppLowLimit, new VitalSetLimitFactory(CppSetLimitsEvent.factory));
                case MonitorEventType.ibpAlarmSet:
                    // IBP limit changes use their own helper because the source comes from the
                    // event's measurement label rather than being fixed, as it is for NBP.
                    return ParseIbpSetLimitEvent(evt_type, evt);
                case MonitorEventType.alarmIbpHi:
                case MonitorEventType.alarmIbpLow:
                    // The high and low IBP alarms share one helper, which chooses the limit and
                    // its direction from ev_type.
                    return ParseIbpAlarmEvent(evt_type, evt);
                case MonitorEventType.alarmCppLow:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.cpp,
                        MeasurementType.cppLowLimit, false, new SimpleVitalAlarmFactory(CppAlarmEvent.factory));
                case MonitorEventType.alarmCppHi:
                    return ParseSimpleVitalAlarmEvent(evt, MeasurementType.cpp,
                        MeasurementType.cppHiLimit, true, new SimpleVitalAlarmFactory(CppAlarmEvent.factory));
                case MonitorEventType.ibpP1:
                    // Each invasive pressure channel passes both its BPSource value and its name
                    // string to ParseIBP3Event, which hands both to GetBP3 to locate the reading.
                    // CPP differs: it is a single value and uses the simple vital path.
                    return ParseIBP3Event(evt, BPSource.P1, "P1");
                case MonitorEventType.ibpP2:
                    return ParseIBP3Event(evt, BPSource.P2, "P2");
                case MonitorEventType.ibpABP:
                    return ParseIBP3Event(evt, BPSource.ABP, "ABP");
                case MonitorEventType.ibpART:
                    return ParseIBP3Event(evt, BPSource.ART, "ART");
                case MonitorEventType.ibpAo:
                    return ParseIBP3Event(evt, BPSource.Ao, "Ao");
                case MonitorEventType.ibpCVP:
                    return ParseIBP3Event(evt, BPSource.CVP, "CVP");
                case MonitorEventType.ibpRAP:
                    return ParseIBP3Event(evt, BPSource.RAP, "RAP");
                case MonitorEventType.ibpLAP:
                    return ParseIBP3Event(evt, BPSource.LAP, "LAP");
                case MonitorEventType.ibpPAP:
                    return ParseIBP3Event(evt, BPSource.PAP, "PAP");
                case MonitorEventType.ibpICP:
                    return ParseIBP3Event(evt, BPSource.ICP, "ICP");
                case MonitorEventType.ibpCPP:
                    return ParseSimpleVitalEvent(evt, MeasurementType.cpp, new Factory(CppEvent.factory));
                case MonitorEventType.noCentralMonitoring:
                case MonitorEventType.radioWeakSignal:
                case MonitorEventType.radioMalfunction:
                case MonitorEventType.radioUnplugged:
                case MonitorEventType.centralMonitoringActive:
                case MonitorEventType.patientDischarged:
                case MonitorEventType.timeChanged:
                    // Central monitoring, radio, discharge and clock change states all map to
                    // MRxIntelliNetStatusEvent by type alone.
                    return new MRxIntelliNetStatusEvent(evt_type);
                case MonitorEventType.tTemp:
                case MonitorEventType.tSkin:
                case MonitorEventType.tRect:
                case MonitorEventType.tNaso:
                case MonitorEventType.tEsoph:
                case MonitorEventType.tArt:
                case MonitorEventType.tVen:
                case MonitorEventType.tVesic:
                case MonitorEventType.tCore:
                    // Every temperature site maps to one TemperatureEvent built from the
                    // temperature measurement. The site is not passed to the factory.
                    return ParseSimpleVitalEvent(evt, MeasurementType.temperature, new Factory(TemperatureEvent.factory));
                case MonitorEventType.modeSwitchPacer:
                case MonitorEventType.pacerChangeOutput:
                case MonitorEventType.pacerChangeRate:
                case MonitorEventType.pacerStart:
                    // A pacer change needs mode, rate and output all present. The mode string goes
                    // through MRxPacingModeLUT, which yields a nullable bool, so a null from the
                    // lookup also leads to the NotWellFormedEvent.
                    bool? pacingMode = MRxPacingModeLUT.Lookup(evt.GetStringParam("pacingMode"));
                    System.Nullable<int> pacingRate = evt.GetIntegerParam("pacingRate");
                    System.Nullable<decimal> pacingOutput = evt.GetDecimalParam("pacingOutput");
                    if (pacingMode != null && pacingRate != null && pacingOutput != null)
                    {
                        return new PacerActiveEvent(evt_type, pacingMode.Value, pacingRate.Value, pacingOutput.Value);
                    }
                    else
                    {
                        return new NotWellFormedEvent(evt_type, "one or more pacing parameters missing");
                    }

                case MonitorEventType.alarmPacerNotCaptured:
                case MonitorEventType.alarmPacerNotPacing:
                    // Pacer capture and pacing alarms carry no parameters beyond the type and the
                    // snapshots.
                    PacerAlarmEvent paae = new PacerAlarmEvent(evt_type);
                    paae.Add(evt.MRxVitals);
                    paae.Add(evt.MRxBP3s);
                    return paae;
                case MonitorEventType.alarmPacerOutputLow:
                    System.Nullable<decimal> pacingCurrent;
                    // The pacing current is read as an integer and widened to decimal so it can be
                    // passed alongside the decimal output. A missing current stays null.
                    System.Nullable<int> pCurr = evt.GetIntegerParam("pacingCurrent");
                    if (pCurr == null)
                        pacingCurrent = null;
                    else
                        pacingCurrent = (decimal)pCurr;

                    // pacingOutput is the variable declared in the pacer case above. C# scopes
                    // locals declared in one switch section to the whole switch block, and this
                    // assignment gives it a value before it is used here.
                    pacingOutput = evt.GetDecimalParam("pacingOutput");
                    if (pacingOutput != null && pacingCurrent != null)
                    {
                        PacerOutputAlarmEvent poae = new PacerOutputAlarmEvent(evt_type, pacingOutput.Value, pacingCurrent.Value);
                        poae.Add(evt.MRxVitals);
                        poae.Add(evt.MRxBP3s);
                        return poae;
                    }
                    else
                    {
                        return new NotWellFormedEvent(evt_type, "one or more pacing parameters missing");
                    }
                case MonitorEventType.pacerStop:
                case MonitorEventType.pacerMalfunction:
                case MonitorEventType.pacerDetected:
                    return new PacerEvent(evt_type);
                // Entering RTO, starting demo mode and audio paused by central are recorded as
                // plain MonitorEvents carrying only their type.
                case MonitorEventType.enterRTO:
                case MonitorEventType.startDemoMode:
                case MonitorEventType.alarmAudioPausedbyCentral:
                    return new MonitorEvent(evt_type);
                // Hardware and storage faults map to StatusEvent by type alone.
                case MonitorEventType.clockBatteryInop:
                case MonitorEventType.powerSupplyFail:
                case MonitorEventType.bluetoothMalfunction:
                case MonitorEventType.eventStorageFull:
                case MonitorEventType.audioRecordingStopped:
                case MonitorEventType.fanFailure:
                case MonitorEventType.chargeButtonFailure:
                case MonitorEventType.shockButtonFailure:
                case MonitorEventType.therapyCableFailure:
                case MonitorEventType.therapyKnobFailure:
                    return new StatusEvent(evt_type);
                case MonitorEventType.startofPCDT:
                case MonitorEventType.endofPCDT:
                    return new MRxPcdtStatusEvent(evt_type, evt);
                default:
                    // Any type not handled above is offered to the base class's QCPR status
                    // decoder. A null result from it means the type is not supported, and that
                    // becomes an UnknownEvent naming the type and msecs.
                    IMonitorEvent e = DecodeQcprStatusEvent(evt_type, evt);
                    return e ?? new UnknownEvent(string.Format("MRx event {0} at {1} ms not supported", evt_type, evt.msecs));
            }
            // Reached only from the cases that break, each of which does so when a required
            // parameter is missing.
            return new NotWellFormedEvent(string.Format("MRx not well-formed event {0} at {1} ms", evt_type, evt.msecs));
        }

        /// <summary>
        /// Builds a vital event from a bare decimal value and its unit. The factory methods named
        /// in the switch, such as HeartRateEvent.factory, must match this signature.
        /// </summary>
        private delegate IMonitorEvent Factory(decimal v, MeasurementUnit u);
        /// <summary>
        /// Reads one measurement of type t and hands its DecimalValue and Unit to the factory. When
        /// the measurement is absent, it returns a NotWellFormedEvent naming the raw type string,
        /// the measurement type and msecs. The factory is never called in that case.
        /// </summary>
        private static IMonitorEvent ParseSimpleVitalEvent(ErXml.eventListEvt evt, MeasurementType t, Factory factory)
        {
            Impl.Measurement m = evt.GetMRxMeasurementParam(t);
            if (m != null)
            {
                return factory(m.DecimalValue, m.Unit);
            }
            else
            {
                return new NotWellFormedEvent(string.Format("MRx event {0} has no measurement {1} at {2} msecs", evt.type, t, evt.msecs));
            }
        }

        /// <summary>
        /// Builds an alarm event from the measured value, the crossed limit and the direction flag.
        /// The snapshot collections are passed too, so the alarm can carry the vitals and BP3
        /// readings that came with it.
        /// </summary>
        private delegate IMonitorEvent SimpleVitalAlarmFactory(IMeasurement v, IMeasurement limit, bool is_upper_limit,
            MeasurementCollection vs, BP3Collection bp3s);
        /// <summary>
        /// Both the value and the limit must be present before the factory runs. Otherwise the
        /// NotWellFormedEvent names both measurement types, since it does not record which one was
        /// missing.
        /// </summary>
        private static IMonitorEvent ParseSimpleVitalAlarmEvent(ErXml.eventListEvt evt, MeasurementType value_t, MeasurementType limit_t, bool is_upper_limit, SimpleVitalAlarmFactory factory)
        {
            Impl.Measurement m = evt.GetMRxMeasurementParam(value_t);
            Impl.Measurement limit = evt.GetMRxMeasurementParam(limit_t);
            if (m != null && limit != null)
            {
                return factory(m, limit, is_upper_limit, evt.MRxVitals, evt.MRxBP3s);
            }
            else
            {
                return new NotWellFormedEvent(string.Format("MRx event {0} has no measurement {1} or {2} at {3} msecs", evt.type, value_t, limit_t, evt.msecs));
            }
        }

        /// <summary>
        /// Runs the normal alarm parse first, then adds the probe source only when that parse
        /// produced a TemperatureAlarmEvent and the event has a temperature label. A
        /// NotWellFormedEvent, or an alarm without a label, is returned unchanged.
        /// </summary>
        private static IMonitorEvent ParseTemperatureVitalAlarmEvent(ErXml.eventListEvt evt, MeasurementType value_t, MeasurementType limit_t, bool is_upper_limit, SimpleVitalAlarmFactory factory)
        {
            IMonitorEvent result = ParseSimpleVitalAlarmEvent(evt, value_t, limit_t, is_upper_limit, factory);
            TemperatureAlarmEvent temp_alarm = result as TemperatureAlarmEvent;
            if (temp_alarm != null)
            {
                TemperatureSource? temp_src = evt.TempMeasLabel;
                if (temp_src != null)
                {
                    temp_alarm.Source = temp_src.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a limit-change event from two limit measurements of the same vital.
        /// </summary>
        private delegate IMonitorEvent VitalSetLimitFactory(Impl.Measurement lo_limit, Impl.Measurement hi_limit);
        /// <summary>
        /// Reads the low and the high limit and calls the factory only when both exist. Otherwise
        /// it returns a NotWellFormedEvent that lists the low type before the high type.
        /// </summary>
        private static IMonitorEvent ParseVitalSetLimitsEvent(ErXml.eventListEvt evt,
            MeasurementType hi_t, MeasurementType low_t, VitalSetLimitFactory factory)
        {
            Impl.Measurement m_lo = evt.GetMRxMeasurementParam(low_t);
            Impl.Measurement m_hi = evt.GetMRxMeasurementParam(hi_t);
            if (m_lo != null && m_hi != null)
            {
                return factory(m_hi, m_lo);
            }
            else
            {
                return new NotWellFormedEvent(string.Format("MRx event {0} has no measurement {1} or {2} at {3} msecs", evt.type, low_t, hi_t, evt.msecs));
            }
        }

        /// <summary>
        /// Checks, in order, the measurement label, the BP type, the low limit and the high limit.
        /// The first one found missing is logged as an error, and every failure ends at the single
        /// NotWellFormedEvent at the bottom. For example, an event with a label and BP type but no
        /// ibpLowLimit logs the low-limit error and never reads ibpHiLimit.
        /// </summary>
        private static IMonitorEvent ParseIbpSetLimitEvent(MonitorEventType ev_type, ErXml.eventListEvt evt)
        {
            System.Nullable<BPSource> measlabel = evt.BPMeasLabel;
            if (measlabel != null)
            {
                System.Nullable<BPType> bp_type = evt.GetMRxBPType();
                if (bp_type != null)
                {
                    Impl.Measurement m_lo = evt.GetMRxMeasurementParam(MeasurementType.ibpLowLimit);
                    if (m_lo != null)
                    {
                        Impl.Measurement m_hi = evt.GetMRxMeasurementParam(MeasurementType.ibpHiLimit);
                        if (m_hi != null)
                        {
                            // The source comes from the measurement label, unlike the NBP limit
                            // case in DecodeEvt, which fixes the source to NBP.
                            return new BPSetLimitsEvent(ev_type, measlabel.Value, bp_type.Value, m_hi, m_lo);
                        }
                        else
                        {
                            TraceLog.LogError("{0} event at {1} missing ibpHiLimit param", evt.type, evt.msecs);
                        }
                    }
                    else
                    {
                        TraceLog.LogError("{0} event at {1} missing ibpLowLimit param", evt.type, evt.msecs);
                    }
                }
                else
                {
                    TraceLog.LogError("{0} event at {1} missing alarmSource param", evt.type, evt.msecs);
                }
            }
            else
            {
                TraceLog.LogError("{0} event at {1} missing measLabel param", evt.type, evt.msecs);
            }
            return new NotWellFormedEvent(string.Format("MRx event {0} does not have all required params {1} msecs", evt.type, evt.msecs));
        }

        /// <summary>
        /// The presence of a BP type decides which event layout is parsed: with a type, the full
        /// NBP3 reading and the limit are used; without one, the pre-diamond parser takes over. The
        /// alarm keeps the whole NBP3 reading as well as the single part that matches the BP type.
        /// </summary>
        private static IMonitorEvent ParseBPAlarmEvent(ErXml.eventListEvt evt, MeasurementType limit_t, bool is_upper_limit)
        {
            System.Nullable<BPType> bp_type = evt.GetMRxBPType();
            if (bp_type != null)
            {
                // post-diamond
                NBP3 v = evt.GetNBP3();
                Impl.Measurement limit = evt.GetMRxMeasurementParam(limit_t);
                if (v != null && limit != null)
                {
                    NBP3AlarmEvent alarm = null;
                    // Systolic and diastolic types pick their own part of the reading. Any other
                    // BP type value, including mean, produces a mean alarm.
                    if (bp_type.Value == BPType.systolic)
                    {
                        alarm = new SystolicNBP3AlarmEvent(v.Systolic, limit, is_upper_limit, v);
                    }
                    else if (bp_type.Value == BPType.diastolic)
                    {
                        alarm = new DiastolicNBP3AlarmEvent(v.Diastolic, limit, is_upper_limit, v);
                    }
                    else
                    {
                        alarm = new MeanNBP3AlarmEvent(v.Mean, limit, is_upper_limit, v);
                    }
                    if (alarm != null)
                    {
                        alarm.Add(evt.MRxBP3s);
                        alarm.Add(evt.MRxVitals);
                    }
                    return alarm;
                }
                else
                {
                    return new NotWellFormedEvent(string.Format("MRx post diamond event {0} has no nbp measurements or {1} at {2} msecs", evt.type, limit_t, evt.msecs));
                }
            }
            else
            {
                // pre-diamond
                return ParseBPAlarmEvent_PreDiamond(evt, limit_t, is_upper_limit);
            }
        }

        /// <summary>
        /// Needs the limit first and then the NBP quad reading. The result is always a mean alarm,
        /// and the limit is rebuilt as a BP1Measurement from its Value and Unit before being passed
        /// in. If either the limit or the reading is missing, the method returns a
        /// NotWellFormedEvent.
        /// </summary>
        private static IMonitorEvent ParseBPAlarmEvent_PreDiamond(ErXml.eventListEvt evt, MeasurementType limit_t, bool is_upper_limit)
        {
            Impl.Measurement limit = evt.GetMRxMeasurementParam(limit_t);
            if (limit != null)
            {
                NBP3 v = evt.GetMRxNBPQuad();
                if (v != null)
                {
                    NBP3AlarmEvent alarm = new MeanNBP3AlarmEvent(v.Mean,
                        new BP1Measurement(limit.Value, limit.Unit), is_upper_limit, v);
                    alarm.Add(evt.MRxBP3s);
                    alarm.Add(evt.MRxVitals);
                    return alarm;
                }
            }
            return new NotWellFormedEvent(string.Format("MRx pre diamond event {0} has no nbp measurements or {1} at {2} msecs", evt.type, limit_t, evt.msecs));
        }

        /// <summary>
        /// Looks up the three-part pressure for one channel by source and name. A missing reading
        /// yields a NotWellFormedEvent, which does not name the channel.
        /// </summary>
        private static IMonitorEvent ParseIBP3Event(ErXml.eventListEvt evt, BPSource src, string src_name)
        {
            Zentevik.LanmeBex.DataSDK.Impl.BP3 m = evt.GetBP3(src, src_name);
            if (m != null)
            {
                return new InvasiveBP3Event(m);
            }
            else
            {
                return new NotWellFormedEvent(string.Format("MRx event {0} has no bp measurements at {1} msecs", evt.type, evt.msecs));
            }
        }

        /// <summary>
        /// Wraps the snapshots in a generic AlarmEvent with no type, value or limit of its own.
        /// </summary>
        private IMonitorEvent SimpleAlarmEvent(ErXml.eventListEvt evt)
        {
            AlarmEvent ae = new AlarmEvent();
            ae.Add(evt.MRxVitals);
            ae.Add(evt.MRxBP3s);
            return ae;
        }

        /// <summary>
        /// Builds an IBP alarm for one channel. The BP type picks the pressure part, ev_type picks
        /// the limit and its direction, and the measurement label picks the channel within the BP3
        /// snapshot list.
        /// </summary>
        private static IMonitorEvent ParseIbpAlarmEvent(MonitorEventType ev_type, ErXml.eventListEvt evt)
        {
            System.Nullable<BPType> bp_type = evt.GetMRxBPType();
            if (bp_type != null)
            {
                Impl.Measurement limit = null;
                bool is_upper_limit = false;

                // Only alarmIbpHi and alarmIbpLow are routed here. Any other type would leave
                // limit null and lead to the no-limit NotWellFormedEvent.
                if (ev_type == MonitorEventType.alarmIbpHi)
                {
                    limit = evt.GetMRxMeasurementParam(MeasurementType.ibpHiLimit);
                    is_upper_limit = true;
                }
                else if (ev_type == MonitorEventType.alarmIbpLow)
                {
                    limit = evt.GetMRxMeasurementParam(MeasurementType.ibpLowLimit);
                    is_upper_limit = false;
                }
                if (limit == null)
                {
                    return new NotWellFormedEvent(string.Format("IbpAlarmEvent, no limit, ev type {0} at {1}ms", ev_type, evt.msecs));
                }
                System.Nullable<BPSource> meas_path = evt.BPAlarmMeasLabel;
                if (meas_path != null)
                {
                    // The first snapshot entry whose Source matches the alarm's measurement label
                    // is the channel the alarm is about. Later entries with the same source are
                    // never looked at.
                    BP3Collection bp3s = evt.MRxBP3s;
                    
                    for (int i = 0; i < bp3s.Count; ++i)
                    {
                        if (bp3s[i].Source == meas_path.Value)
                        {
                            IBP3 bp3 = bp3s[i];
                            BPType bptypeg = bp_type.GetValueOrDefault();
                            BP3AlarmEvent alarm = null;
                            if (bp_type.HasValue)
                            {
                                switch (bptypeg)
                                {
                                    // Systolic and diastolic alarms fall back to the channel's
                                    // mean when their own part is missing, while keeping the alarm
                                    // class chosen by the BP type. For example, a systolic alarm
                                    // on a channel that has only a mean yields a
                                    // SystolicBP3AlarmEvent built from that mean. A mean alarm has
                                    // no fallback.
                                    case BPType.systolic:
                                        if (bp3.Systolic != null)
                                        {
                                            alarm = new SystolicBP3AlarmEvent(bp3.Systolic, limit, is_upper_limit, bp3);
                                        }
                                        else if (bp3.Mean != null)
                                        {
                                            alarm = new SystolicBP3AlarmEvent(bp3.Mean, limit, is_upper_limit, bp3);
                                        }
                                        break;
                                    case BPType.diastolic:
                                        if (bp3.Diastolic != null)
                                        {
                                            alarm = new DiastolicBP3AlarmEvent(bp3.Diastolic, limit, is_upper_limit, bp3);
                                        }
                                        else if (bp3.Mean != null)
                                        {
                                            alarm = new DiastolicBP3AlarmEvent(bp3.Mean, limit, is_upper_limit, bp3);
                                        }
                                        break;
                                    case BPType.mean:
                                        if (bp3.Mean != null)
                                        {
                                            alarm = new MeanBP3AlarmEvent(bp3.Mean, limit, is_upper_limit, bp3);
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // When the matched channel lacks every part the BP type can use, alarm
                            // stays null. Null is then returned, not a NotWellFormedEvent.
                            if (alarm != null)
                            {
                                alarm.Add(bp3s);
                                alarm.Add(evt.MRxVitals);
                            }
                            return alarm;
                        }
                    }
                }
                else
                {
                    return new NotWellFormedEvent(string.Format("IbpAlarmEvent, unable to decode and map measLabel, ev type {0} at {1}ms", ev_type, evt.msecs));
                }
            }
            // Reached when the BP type is missing, and also when no snapshot entry matches the
            // label, because the loop then ends without returning.
            return new NotWellFormedEvent(string.Format("IbpAlarmEvent, unable to decode and map bp type, ev type {0} at {1}ms", ev_type, evt.msecs));
        }

        /// <summary>
        /// A PVC alarm needs the PVC rate, the PVC high limit and the heart rate. The VTach form
        /// also needs the HR high limit. A missing piece at any step leaves res null, which
        /// produces a NotWellFormedEvent.
        /// </summary>
        private IMonitorEvent ParsePVCEvent(ErXml.eventListEvt evt)
        {
            PVCAlarmEvent res = null;
            System.Nullable<int> pvc_rate = evt.GetIntegerParam("pvcRate");
            if (pvc_rate != null)
            {
                System.Nullable<int> pvc_limit = evt.GetIntegerParam("pvcHiLimit");
                if (pvc_limit != null)
                {
                    Impl.Measurement m_hr = evt.GetMRxMeasurementParam(MeasurementType.hr);
                    if (m_hr != null)
                    {
                        // The two PVC kinds are told apart by comparing the raw event's type
                        // string, not by the MonitorEventType that DecodeEvt switched on.
                        if (evt.type == "alarmVTACHPVCs")
                        {
                            Impl.Measurement m_limit = evt.GetMRxMeasurementParam(MeasurementType.hrHiLimit);
                            if (m_limit != null)
                            {
                                // Measurements are passed here as separate values and units, not
                                // as measurement objects as the other alarm paths do.
                                res = new VTachPVCAlarmEvent(pvc_rate.Value, pvc_limit.Value,
                                    m_limit.Value, m_limit.Unit,
                                    m_hr.Value, m_hr.Unit);
                            }
                        }
                        else
                        {
                            res = new PVCAlarmEvent(pvc_rate.Value, pvc_limit.Value, m_hr.Value, m_hr.Unit);
                        }
                    }
                }
            }
            if (res != null)
            {
                res.Add(evt.MRxVitals);
                res.Add(evt.MRxBP3s);
                return res;
            }
            else
            {
                return new NotWellFormedEvent("PVC/VTachPVC event does not have all parameters");
            }
        }

        /// <summary>
        /// Builds a trend sample from a millisecond offset, a decimal value and a unit. The
        /// single-value trending factories match this signature.
        /// </summary>
        private delegate VitalTrending TrendingFactory(int msec, decimal v, MeasurementUnit u);
        /// <summary>
        /// Chooses a parser by the vital-sign label. An unrecognised label, a parse that finds no
        /// values, or a null record all give null. The epoch is stamped only on a trend that was
        /// actually built.
        /// </summary>
        protected override ITrending DecodeVs(ErXml.TYPEVitalSign vs)
        {
            if (vs != null)
            {
                Zentevik.LanmeBex.DataSDK.Impl.ITrending_Internal tr = null;
                switch (vs.label)
                {
                    case "HR":
                        tr = ParseSingleValueVS(vs, new TrendingFactory(HeartRateTrending.factory));
                        break;
                    case "P1":
                    case "P2":
                    case "ABP":
                    case "Ao":
                    case "ART":
                    case "PAP":
                    case "RAP":
                    case "CVP":
                    case "LAP":
                    case "ICP":
                        tr = ParseBP3VS(vs);
                        break;
                    case "CPP":
                        tr = ParseCppVS(vs);
                        break;
                    case "NBP":
                        tr = ParseNBPVS(vs);
                        break;

                    case "EtCO2":
                        tr = ParseSingleValueVS(vs, new TrendingFactory(EtCO2Trending.factory));
                        break;
                    case "SpO2":
                        tr = ParseSingleValueVS(vs, new TrendingFactory(SpO2Trending.factory));
                        break;
                    case "Pulse":
                        tr = ParseSingleValueVS(vs, new TrendingFactory(PulseRateTrending.factory));
                        break;
                    case "AwRR":
                        tr = ParseSingleValueVS(vs, new TrendingFactory(RespiratoryRateTrending.factory));
                        break;
                    case "Temp":
                    case "Tcore":
                    case "Tskin":
                    case "Trect":
                    case "Tesoph":
                    case "Tnaso":
                    case "Tart":
                    case "Tven":
                    case "Tvesic":
                        tr = ParseSingleValueVS(vs, new TrendingFactory(TemperatureTrending.factory));
                        break;
                }

                if (tr != null)
                {
                    tr.Epoch = mEpoch;
                }

                return tr;
            }
            return null;
        }

        /// <summary>
        /// Takes the value from the singleValue measurement and the unit from the vital sign
        /// itself, and needs both. The record's source is copied onto the trend only when the
        /// factory returns one.
        /// </summary>
        private static VitalTrending ParseSingleValueVS(ErXml.TYPEVitalSign vs, TrendingFactory factory)
        {
            ErXml.TYPEVitalSignMeas meas = vs.FindMeas("singleValue");
            if (meas != null)
            {
                System.Nullable<decimal> v = meas.MRxValue;
                System.Nullable<MeasurementUnit> u = vs.Unit;
                if (v != null && u != null)
                {
                    // msecs is cast to int because the factory takes an int offset.
                    VitalTrending tr = factory((int)vs.msecs, v.Value, u.Value);
                    if (tr != null)
                    {
                        tr.TrendingSource = vs.source;
                    }
                    return tr;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a three-part trend when at least one of systolic, diastolic or mean is present.
        /// Missing parts are passed as null. For example, a record with only a mean yields a trend
        /// whose systolic and diastolic are null.
        /// </summary>
        private static BP3Trending ParseBP3VS(ErXml.TYPEVitalSign vs)
        {
            Zentevik.LanmeBex.DataSDK.Impl.Measurement systolic = vs.GetMRxMeasurement(MeasurementType.bp, "systolic");
            Zentevik.LanmeBex.DataSDK.Impl.Measurement diastolic = vs.GetMRxMeasurement(MeasurementType.bp, "diastolic");
            Zentevik.LanmeBex.DataSDK.Impl.Measurement mean = vs.GetMRxMeasurement(MeasurementType.bp, "mean");
            BP3Trending tr = null;
            if (systolic != null || diastolic != null || mean != null)
            {
                // The label is matched again here to pick the BPSource, so a label not in this
                // list yields null even when pressure values exist.
                switch (vs.label)
                {
                    case "P1": tr = new BP3Trending((int)vs.msecs, BPSource.P1, systolic, diastolic, mean); break;
                    case "P2": tr = new BP3Trending((int)vs.msecs, BPSource.P2, systolic, diastolic, mean); break;
                    case "ABP": tr = new BP3Trending((int)vs.msecs, BPSource.ABP, systolic, diastolic, mean); break;
                    case "Ao": tr = new BP3Trending((int)vs.msecs, BPSource.Ao, systolic, diastolic, mean); break;
                    case "ART": tr = new BP3Trending((int)vs.msecs, BPSource.ART, systolic, diastolic, mean); break;
                    case "PAP": tr = new BP3Trending((int)vs.msecs, BPSource.PAP, systolic, diastolic, mean); break;
                    case "RAP": tr = new BP3Trending((int)vs.msecs, BPSource.RAP, systolic, diastolic, mean); break;
                    case "CVP": tr = new BP3Trending((int)vs.msecs, BPSource.CVP, systolic, diastolic, mean); break;
                    case "LAP": tr = new BP3Trending((int)vs.msecs, BPSource.LAP, systolic, diastolic, mean); break;
                    case "ICP": tr = new BP3Trending((int)vs.msecs, BPSource.ICP, systolic, diastolic, mean); break;
                }
            }
            if (tr != null)
            {
                tr.TrendingSource = vs.source;
            }
            return tr;
        }

        private static VitalTrending ParseCppVS(ErXml.TYPEVitalSign vs)
        {
            // CPP is read from the mean component under the bp measurement type. A record without
            // a mean gives null.
            Zentevik.LanmeBex.DataSDK.Impl.Measurement m = vs.GetMRxMeasurement(MeasurementType.bp, "mean");
            if (m != null)
            {
                VitalTrending tr = CppTrending.factory((int)vs.msecs, m.DecimalValue, m.Unit);
                tr.TrendingSource = vs.source;
                return tr;
            }
            return null;
        }

        /// <summary>
        /// NBP trends use the same any-part rule as the invasive ones, with the source fixed to
        /// NBP, so the label is not consulted again.
        /// </summary>
        private static BP3Trending ParseNBPVS(ErXml.TYPEVitalSign vs)
        {
            Zentevik.LanmeBex.DataSDK.Impl.Measurement systolic = vs.GetMRxMeasurement(MeasurementType.bp, "systolic");
            Zentevik.LanmeBex.DataSDK.Impl.Measurement diastolic = vs.GetMRxMeasurement(MeasurementType.bp, "diastolic");
            Zentevik.LanmeBex.DataSDK.Impl.Measurement mean = vs.GetMRxMeasurement(MeasurementType.bp, "mean");
            if (systolic != null || diastolic != null || mean != null)
            {
                BP3Trending tr = new BP3Trending((int)vs.msecs, BPSource.NBP, systolic, diastolic, mean);

                tr.TrendingSource = vs.source;
                return tr;
            }
            return null;
        }
    }
}
