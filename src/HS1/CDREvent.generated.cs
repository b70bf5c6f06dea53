/*
 * Turns a sequence of CDR records, each a header followed by DataSize payload bytes, into monitor
 * events gathered in one MonitorEventCollection. Both DecodeEvents overloads copy each payload
 * into its own array and hand it with the header to the virtual factory. One overload reads a
 * stream and the other walks a file's buffer. The factory switches on the opcode, builds the event
 * directly or through a Decode helper, fixes its time and adds it. Decoding is stateful: power-on
 * time, epoch, training flag, pediatric flag and shock count carry from record to record, so
 * records must be fed in recorded order.
 */
namespace Zentevik.LanmeBex.DataSDK.HS1
{
	using System;
	using System.IO;
	using System.Diagnostics;
	using System.Windows.Forms;
	using Zentevik.LanmeBex.DataSDK.Common;
	using Zentevik.LanmeBex.DataSDK.Impl;


	/// <summary>
	/// Decodes the CDR system events of an HS1/FRx device into monitor events.
	/// </summary>
	internal class HS1Event 
	{
		/// <summary>
		/// Bytes read from the stream for each RecordHeader before its payload.
		/// </summary>
		private const int ev_header_size = 8;
		/// <summary>
		/// Shared result: both DecodeEvents overloads append here and return this same object, so a
		/// second call on one instance returns the earlier events too.
		/// </summary>
		private MonitorEventCollection mEvents = new MonitorEventCollection();
		/// <summary>
		/// Calendar time of elapsed-time zero; stays IncidentCase.InvalidTime until a retrieve
		/// record supplies a wall-clock time, and is moved forward when the power-on reference is
		/// set on a valid epoch.
		/// </summary>
		private DateTime mEpoch = IncidentCase.InvalidTime;
		/// <summary>
		/// Elapsed seconds of the first power-on record, null until then; once set, every later
		/// header is rebased on it before its opcode is examined.
		/// </summary>
		protected int? mPowerOnTime = null;

		/// <summary>
		/// Chooses FRxShockEvent over HS1ShockEvent for delivered shocks.
		/// </summary>
		private readonly bool IsFRx;
		/// <summary>
		/// False while a training connector or training mode is active; most device events decoded
		/// then are flagged internal.
		/// </summary>
		private bool mNormalAEDMode = true;
		/// <summary>
		/// Time of the last added event, used to nudge events that share an elapsed second into
		/// strict order; MinValue serves as the no-previous-event marker.
		/// </summary>
		private int mLastEventSeconds = Int32.MinValue;
		private int mLastEventMsec = Int32.MinValue;

		/// <summary>
		/// Running count of delivered shocks, so the first delivered shock is numbered 1.
		/// </summary>
		private int mShockCount = 0;
		private bool mIsPediatric = false;   ///< true when the adult/pediatric cartridge key is inserted

		/// <summary>
		/// Defaults to HS1 decoding.
		/// </summary>
		public HS1Event() : this(false) { }
		public HS1Event(bool is_FRx)
		{
			IsFRx = is_FRx;

		}
		public DateTime Epoch
		{
			get { return mEpoch; }
		}


		/// <summary>
		/// Reads header and payload pairs until a header read returns fewer than 8 bytes or a
		/// payload comes up short, in which case the partial record is dropped and decoding stops.
		/// Errors from reading or header parsing are logged and rethrown, while errors inside one
		/// event's decoding are caught in factory.
		/// </summary>
		public MonitorEventCollection DecodeEvents(Stream ev_stream)
		{
			byte [] cdr_header_buf = new byte[ev_header_size];
			try
			{
				while (IoUtil.Read (ev_stream, cdr_header_buf) == ev_header_size)
				{
					// RecordHeader advances this offset, so it is reset for each freshly read
					// header buffer.
					int hs1_offset = 0;
					RecordHeader cdr_header = new RecordHeader (cdr_header_buf, ref hs1_offset);
					if (! factory (cdr_header, ev_stream)) break;
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogError ("Exception processing HS1 event: {0}", ex);
				throw;
			}
			return mEvents;
		}


		/// <summary>
		/// Walks the in-memory buffer record by record; a null buffer returns the collection
		/// unchanged.
		/// </summary>
		public MonitorEventCollection DecodeEvents (PatientEventsFile ev_file)
		{
			byte [] buf = ev_file.EventDataBuffer;
			if (buf != null)
			{
				for (int offset = 0; offset < buf.Length; )
				{
					// The header constructor moves offset past the header, so the payload starts
					// at offset and the next header follows DataSize bytes later.
					RecordHeader cdr_header = new RecordHeader (buf, ref offset);
					// In this class the byte[] factory always returns true, so the loop ends at
					// the buffer end or on an exception, such as Array.Copy finding fewer than
					// DataSize bytes left.
					if (! factory (cdr_header, buf, offset)) break;
					offset += cdr_header.DataSize;
				}
			}
			return mEvents;
		}
		

		/// <summary>
		/// Returns false when the stream ends inside the payload so the caller stops; a zero
		/// DataSize passes a null payload on.
		/// </summary>
		private bool factory (RecordHeader cdr_header, Stream ev_stream)
		{
			byte [] ev_buf = null;
			if (cdr_header.DataSize != 0)
			{
				ev_buf = new byte [ (int) cdr_header.DataSize];
				if (IoUtil.Read (ev_stream, ev_buf) != ev_buf.Length) return false;
			}
			return factory (cdr_header, ev_buf);
		}
		

		/// <summary>
		/// Copies DataSize bytes starting at offset into a fresh array so each decoder sees only
		/// its own payload.
		/// </summary>
		private bool factory (RecordHeader cdr_header, byte [] buf, int offset)
		{
			byte [] ev_buf = null;
			if (cdr_header.DataSize != 0)
			{
				ev_buf = new byte [ (int) cdr_header.DataSize];
				System.Array.Copy (buf, offset, ev_buf, 0, ev_buf.Length);
			}
			return factory (cdr_header, ev_buf);
		}


		/// <summary>
		/// Decodes one record into at most one event, updates the shared decoding state and appends
		/// the event. Any exception while decoding is logged and the record is dropped, yet the
		/// method still returns true so decoding continues with the next record.
		/// </summary>
		protected virtual bool factory (RecordHeader cdr_header, byte [] ev_data)
		{
			// Rebase the elapsed time on the first power-on before any case reads it; the power-on
			// record itself is rebased inside its own case.
			if (mPowerOnTime != null)
			{
				cdr_header.AdjustElapsedSecondsToNewReferenceTime ((int) mPowerOnTime);
			}
			try 
			{
				MonitorEvent hs1_event = null;
				switch (cdr_header.OpCode)
				{
				case CdrSystemEventType.CDR_EVENT_POWER_ON:
					hs1_event = new PowerCycleEvent(MonitorEventType.powerCycleOn);
					// Only the first power-on becomes the time reference. Example: power-on at
					// elapsed 10 s moves a valid epoch forward 10 s, and an event already stored
					// at 12500 ms is reset to 2500 ms on that new epoch, so its calendar time
					// stays the same.
					if (mPowerOnTime == null)
					{
						int new_power = cdr_header.ElapsedSeconds;
						mPowerOnTime = new_power;

						if (! IncidentCase.TimeIsInvalid (mEpoch))
						{
							mEpoch = mEpoch.AddSeconds ((int) mPowerOnTime);
						}
						cdr_header.AdjustElapsedSecondsToNewReferenceTime((int) mPowerOnTime);
                        foreach (IMonitorEvent existing in mEvents)
                        {
                            int ms = existing.Milliseconds - 1000 * (int)mPowerOnTime;
                            // The cast result is used unchecked, so every stored event is expected
                            // to implement IMonitorEvent_Internal.
                            IMonitorEvent_Internal existing_event = existing as IMonitorEvent_Internal;
                            existing_event.SetEventData(mEpoch, ms);
                        }
						
					}
					else
					{
						TraceLog.LogError ("More than one PowerOn event in one Use. Second event at {0} not treated as time reference", cdr_header.ElapsedSeconds);
					}
					break;

				case CdrSystemEventType.CDR_EVENT_POWER_OFF:
					hs1_event = new PowerCycleEvent(MonitorEventType.powerCycleOff);
					break;

				case CdrSystemEventType.CDR_EVENT_MODE_DECISION:
					hs1_event = DecodeModeEvent(cdr_header, ev_data);
					break;

				case CdrSystemEventType.CDR_EVENT_TRAINING:
				{
					HS1_Training hs1 = new HS1_Training(ev_data);
					// A training begin record leaves normal AED mode and emits the mode switch
					// event; any other training record is kept as a proprietary event.
					if (hs1.BeginFlag == true)
					{
						mNormalAEDMode = false;
						hs1_event = new ModeSwitchEvent ((MonitorEventType) DTMonitorProEventType.pet);
					}
					else
					{
						hs1_event = new HS1ProprietaryEvent (cdr_header.OpCode);
					}
					break;
				}

				case CdrSystemEventType.CDR_EVENT_RETRIEVE:
					// The epoch is set from the retrieve time before this record's own event is
					// stamped, so it already uses the new epoch.
					ProcessTimeReference (cdr_header, ev_data);
					hs1_event = new HS1ProprietaryEvent (cdr_header.OpCode);
					break;

				case CdrSystemEventType.CDR_EVENT_PSM_DECISION:
					hs1_event = new PsmDecisionEvent(cdr_header, mEpoch, ev_data);
					// Decisions made outside normal AED mode are flagged internal; the same rule
					// repeats for most cases below.
					if (mNormalAEDMode == false) hs1_event.IsInternalEvent = true;
					break;

				case CdrSystemEventType.CDR_EVENT_PAS_DECISION:
					hs1_event = new PasDecisionEvent(cdr_header, mEpoch, ev_data);
					if (mNormalAEDMode == false) hs1_event.IsInternalEvent = true;
					break;

				case CdrSystemEventType.CDR_EVENT_ANALYSIS:
					hs1_event = DecodeAnalysisEvent(cdr_header, ev_data);
					if (mNormalAEDMode == false) hs1_event.IsInternalEvent = true;
					break;

				case CdrSystemEventType.CDR_EVENT_BUTTON_DECISION:
					hs1_event = DecodeButtonEvent (cdr_header, ev_data);
					if (mNormalAEDMode == false) hs1_event.IsInternalEvent = true;
					break;

				case CdrSystemEventType.CDR_EVENT_CARTRIDGE_DECISION:
					hs1_event = DecodeCartridgeEvent (cdr_header, ev_data);
					if (mNormalAEDMode == false) hs1_event.IsInternalEvent = true;
					break;

				case CdrSystemEventType.CDR_EVENT_CHARGER_STATE:
				{
					HS1_ChargerState hs1 = new HS1_ChargerState (ev_data);
					// Charger records carry their own millisecond time, which is passed to the
					// header and used instead of its original time.
					cdr_header.SetMsecs(hs1.Milliseconds);
					if (hs1.TypeOfEvent == MonitorEventType.unknown)
					{
						hs1_event = new NotWellFormedEvent(String.Format("CDR_EVENT_CHARGER_STATE bad state {0}", hs1.State));
					}
					else
					{
						hs1_event = new DefibEvent(hs1.TypeOfEvent);
					}
					// Flagged internal either in training or when the decoded charger state is
					// itself internal.
					if (mNormalAEDMode == false || hs1.IsInternal == true) hs1_event.IsInternalEvent = true;
					break;
				}

				case CdrSystemEventType.CDR_EVENT_CHARGER_DISARMED:
				{
					HS1_ChargerDisarmType hs1 = new HS1_ChargerDisarmType (ev_data);
					// The disarm time is optional; without it the header's time stands. Disarm
					// events are not flagged internal, even in training.
					if (hs1.DisarmTime != null)
					{
						cdr_header.SetMsecs((int) hs1.DisarmTime);
					}
					hs1_event = new ProprietaryDefibEvent((MonitorEventType) DTMonitorProEventType.chargerDisarmed);
					break;
				}

				case CdrSystemEventType.CDR_EVENT_SHOCK_INITIATED:
				{
					HS1_ShockInitiated hs1 = new HS1_ShockInitiated(ev_data);
					cdr_header.SetMsecs(hs1.Milliseconds);
					hs1_event = new DefibEvent((MonitorEventType) DTMonitorProEventType.shockInitiatedPressed);
					if (mNormalAEDMode == false) hs1_event.IsInternalEvent = true;
					break;
				}

				case CdrSystemEventType.CDR_EVENT_SHOCK_STATUS:
					hs1_event = DecodeShockEvent(cdr_header, ev_data);
					if (mNormalAEDMode == false) hs1_event.IsInternalEvent = true;
					break;

				case CdrSystemEventType.CDR_EVENT_CHARGER_ERROR:
				{
					HS1_ChargerError hs1 = new HS1_ChargerError (ev_data);
					cdr_header.SetMsecs(hs1.Milliseconds);
					// REPLACE and DEAD both map to batteryCritical and LOW to batteryLow; any
					// other code becomes a not-well-formed event.
					if (hs1.Error == HS1_ChargerError.ErrorType.ERROR_BATTERY_REPLACE)
					{
						hs1_event = new BatteryStatusEvent(MonitorEventType.batteryCritical);
					}
					else if (hs1.Error == HS1_ChargerError.ErrorType.ERROR_BATTERY_DEAD)
					{
						hs1_event = new BatteryStatusEvent(MonitorEventType.batteryCritical);
					}
					else if (hs1.Error == HS1_ChargerError.ErrorType.ERROR_BATTERY_LOW)
					{
						hs1_event = new BatteryStatusEvent(MonitorEventType.batteryLow);
					}
					else
					{
						hs1_event = new NotWellFormedEvent(String.Format("CDR_EVENT_CHARGER_ERROR bad error code 0x{0:x}", hs1.Error));
					}
					if (mNormalAEDMode == false) hs1_event.IsInternalEvent = true;
					break;
				}

				case CdrSystemEventType.CDR_EVENT_PADS_CONNECTOR_DECISION:
					// Not flagged internal here, since this decoder itself sets mNormalAEDMode
					// from the connector type.
					hs1_event = DecodePadsConnectorEvent (cdr_header, ev_data);
					break;

				case CdrSystemEventType.CDR_EVENT_PEDS_KEY_DECISION:
					hs1_event = DecodePedsKeyDecisionEvent (cdr_header, ev_data);
					if (mNormalAEDMode == false) hs1_event.IsInternalEvent = true;
					break;

				case CdrSystemEventType.CDR_EVENT_START_PATIENT_DATA_RECORDING:
					hs1_event = DecodeStartPatientRecordingEvent(cdr_header, ev_data);
					break;

				// Records kept only as opcode-tagged proprietary events, without decoding their
				// payload.
				case CdrSystemEventType.CDR_EVENT_SECTOR_COUNT:
				case CdrSystemEventType.CDR_EVENT_STOP_PATIENT_DATA_RECORDING:
				case CdrSystemEventType.CDR_EVENT_ERASE_PATIENT_DATA:
				case CdrSystemEventType.CDR_EVENT_PATIENT_SECTOR_SYNC:
				case CdrSystemEventType.CDR_EVENT_PATIENT_DATA:
				case CdrSystemEventType.CDR_EVENT_USER_CONFIGURATION:
				case CdrSystemEventType.CDR_EVENT_DEVICE_CONFIGURATION:
				case CdrSystemEventType.CDR_EVENT_MFG_TEST_CONFIGURATION:
				case CdrSystemEventType.CDR_EVENT_MISC_CONFIGURATION:
				case CdrSystemEventType.CDR_EVENT_SELF_TEST_CONFIGURATION:
				case CdrSystemEventType.CDR_EVENT_RETRIEVAL_STARTED:
				case CdrSystemEventType.CDR_EVENT_RETRIEVAL_ENDED:
				case CdrSystemEventType.CDR_EVENT_RETRIEVE_DEVICE_INFO:
				case CdrSystemEventType.CDR_EVENT_ERROR_HANDLER:
				case CdrSystemEventType.CDR_EVENT_CONTROL_AED_STATE:
					hs1_event = new HS1ProprietaryEvent(cdr_header.OpCode);
					break;

				// Self-test records, likewise kept by opcode only.
				case CdrSystemEventType.CDR_EVENT_ST_STARTED:
				case CdrSystemEventType.CDR_EVENT_BATTERY_INSERTION_PST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_PIT_RESULTS:
				case CdrSystemEventType.CDR_EVENT_POST_FAIL_RESULTS:
				case CdrSystemEventType.CDR_EVENT_DAILY_PST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_WEEKLY_PST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_MONTHLY_PST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_BATTERY_CAPACITY_RTST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_VOLTAGE_REFERENCE_RTST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_POWER_SUPPLIES_RTST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_CHARGER_RTST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_FRONT_END_RTST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_MONITOR_RTST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_SOFTWARE_RTST_RESULTS:
				case CdrSystemEventType.CDR_EVENT_PST_PASSED:
				case CdrSystemEventType.CDR_EVENT_ST_TERMINATION:
				case CdrSystemEventType.CDR_EVENT_ST_ABORT_REASON:
				case CdrSystemEventType.CDR_EVENT_PST_ABORT_TEMPERATURE:
					hs1_event = new HS1ProprietaryEvent(cdr_header.OpCode);
					break;

				default:
					// Unknown opcodes still yield an event carrying the opcode text, so they stay
					// visible in the collection.
					hs1_event = new ErrorEvent(MonitorEventType.errorInvalidSecurityKey, "CDR event type "+cdr_header.OpCode.ToString());
					break;
				}

				// A Decode helper returns null for an unlisted code, and then nothing is added.
				if (hs1_event != null)
				{
					// The ordering fix runs after every case has set the header's milliseconds and
					// before the event is stamped with them.
					AdjustTimeToKeepChronologicalOrder (cdr_header);
					hs1_event.SetEventData(mEpoch, cdr_header.Milliseconds, ev_data);
					mEvents.Add(hs1_event);
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogWarning("Error processing HS1/FRx event {0}, discarding it; exception was: {1}", 
					cdr_header.OpCode, ex);
			}
			return true;
		}


		/// <summary>
		/// Tracks the pediatric flag from key and cartridge records. A peds key install with the
		/// peds key cartridge sets it, an adult cartridge install or any removal clears it, and
		/// other combinations give a not-well-formed event without changing it.
		/// </summary>
		private MonitorEvent DecodePedsKeyDecisionEvent(RecordHeader cdr_header, byte[] ev_data)
		{
			HS1_CartridgeDecision hs1 = new HS1_CartridgeDecision (ev_data);
			MonitorEvent ev;

			if (hs1.EventName == HS1EventTypes.EVENT_PED_KEY_INSTALL && hs1.Cartridge == CartridgeType.CARTRIDGE_PEDS_KEY)
			{
				ev = new HS1CartridgeInstalledEvent(MonitorEventType.pedsKeyInstalled, hs1.Cartridge);
				mIsPediatric = true;
			}
			else if (hs1.EventName == HS1EventTypes.EVENT_PED_KEY_REMOVE)
			{
				ev = new HS1CartridgeEvent(MonitorEventType.pedsKeyRemoved);
				mIsPediatric = false;
			}
			else if (hs1.EventName == HS1EventTypes.EVENT_CARTRIDGE_INSTALL && hs1.Cartridge == CartridgeType.CARTRIDGE_ADULT)
			{
				ev = new HS1CartridgeInstalledEvent(hs1.Cartridge);
				mIsPediatric = false;
			}
			else if (hs1.EventName == HS1EventTypes.EVENT_CARTRIDGE_REMOVE)
			{
				ev = new HS1CartridgeEvent(MonitorEventType.cartridgeRemoved);
				mIsPediatric = false;
			}
			else
			{
				ev = new NotWellFormedEvent(String.Format("CDR_EVENT_PEDS_KEY_DECISION bad ev_data, event name {0}, cartridge {1}", 
					hs1.EventName, hs1.Cartridge));
			}
			return ev;
		}


		/// <summary>
		/// Maps connector records to electrode install or removal events and sets training state
		/// from the connector type. A training connector leaves normal AED mode, while any other
		/// real connector, or no connector, restores it. Unknown event names assert in debug builds
		/// and give a not-well-formed event.
		/// </summary>
		private MonitorEvent DecodePadsConnectorEvent(RecordHeader cdr_header, byte[] ev_data)
		{
			MonitorEvent hev = null;
			HS1_PadConnector hs1 = new HS1_PadConnector (ev_data);

			switch (hs1.EventName)
			{
				case HS1EventTypes.EVENT_PADS_CONNECTOR_INSTALL:
				case HS1EventTypes.EVENT_PADS_CONNECTOR_IS_VALID:
					if (hs1.Connector != HS1_PadConnector.PadConnector.connectorTypeNone)
					{
						hev = new ECGStatusEvent((MonitorEventType) DTMonitorProEventType.electrodesLeadsInstalled);
						if (hs1.Connector == HS1_PadConnector.PadConnector.connectorTypeTraining)
						{
							mNormalAEDMode = false;
						}
						else
						{
							mNormalAEDMode = true;
						}
					}
					else
					{
						hev = new ECGStatusEvent((MonitorEventType) DTMonitorProEventType.electrodesLeadsRemoved);
						mNormalAEDMode = true;
					}
					break;

				case HS1EventTypes.EVENT_PADS_CONNECTOR_REMOVE:
					hev = new ECGStatusEvent((MonitorEventType) DTMonitorProEventType.electrodesLeadsRemoved);
					mNormalAEDMode = true;
					break;

				default:
					Debug.Assert (false, "Unsupported event name: " + hs1.EventName);
					hev = new NotWellFormedEvent(String.Format("Unsupported event type for HS1PadsConnectorEvent: {0}", 
						hs1.EventName));
					break;
			}
			return hev;
		}


		/// <summary>
		/// Only the begin of AED mode returns a visible event; other mode records change the
		/// training flag and are kept as proprietary events.
		/// </summary>
		private MonitorEvent DecodeModeEvent(RecordHeader cdr_header, byte[] ev_data)
		{
			MonitorEvent hev = null;
			HS1_ModeDecision hs1 = new HS1_ModeDecision (ev_data);
			if (hs1.BeginFlag == true)
			{
				if (hs1.Mode == HS1_ModeDecision.ModeType.MODE_AED)
				{
					mNormalAEDMode = true;
					hev = new ModeSwitchEvent((MonitorEventType) DTMonitorProEventType.escapePet);
				}
				else
				{
					mNormalAEDMode = false;
					// Don't create an "enter training mode" event here.
				}
			}
			else if (hs1.Mode == HS1_ModeDecision.ModeType.MODE_AED)
			{
				// The end of AED mode is treated as leaving normal mode.
				mNormalAEDMode = false;
				// Don't create an "exit training mode" event here.
			}

			if (hev == null)
			{
				hev = new HS1ProprietaryEvent (cdr_header.OpCode);
			}

			return hev;
		}

        /// <summary>
        /// Delivered shocks increment the running count and carry impedance and the current
        /// pediatric flag. Example: after two delivered shocks and one failed one, the next
        /// delivered shock is number 3, because failures are not counted. The record's own
        /// milliseconds replace the header time.
        /// </summary>
        private MonitorEvent DecodeShockEvent(RecordHeader cdr_header, byte[] ev_data)
        {
            HS1_ShockStatus hs1 = new HS1_ShockStatus(ev_data);
            cdr_header.SetMsecs(hs1.Milliseconds);
            MonitorEvent hev = null;
            if (hs1.EventName == HS1EventTypes.EVENT_CHRG_SHOCK_DELIVERED)
            {
                mShockCount++;
                if (IsFRx == true)
                {
                    hev = new FRxShockEvent(mShockCount, hs1.Impedance, mIsPediatric);
                }
                else
                {
                    hev = new HS1ShockEvent(mShockCount, hs1.Impedance, mIsPediatric);
                }
            }
            else if (hs1.EventName == HS1EventTypes.EVENT_CHRG_SHOCK_NOT_DELIVERED)
            {
                hev = new HS1ShockFailedEvent(hs1.ErrorCode);
            }
            else
            {
                hev = new NotWellFormedEvent(String.Format("Shock status event has invalid eventname id {0}{0:d}", hs1.EventName));
            }
            return hev;
        }

   

		/// <summary>
		/// Derives the epoch as retrieve time minus the record's elapsed seconds; for example,
		/// elapsed 300 s gives an epoch 300 s before the retrieve time. It then restamps every
		/// stored MonitorEvent on that epoch, keeping its milliseconds. A null retrieve time leaves
		/// everything unchanged.
		/// </summary>
		private void ProcessTimeReference(RecordHeader cdr_header, byte [] ev_data)
		{
			HS1_Retrieve hs1 = new HS1_Retrieve (ev_data);
			if (hs1.TimeOfRetrieve != null)
			{
				// Recalculate the time of all previously decoded events, which were given an
				// artificial reference date.
				mEpoch = ((DateTime) hs1.TimeOfRetrieve).AddSeconds(- cdr_header.ElapsedSeconds);
				for (int n = 0; n < mEvents.Count; n++)
				{
					MonitorEvent dtm_ev = mEvents[n] as MonitorEvent;
				    if (dtm_ev != null)
				    {
				        dtm_ev.SetEventData(mEpoch, dtm_ev.Milliseconds);
				    }
				}
			}
		}


		/// <summary>
		/// The payload starts with a big-endian 2-byte event code and a 4-byte millisecond time,
		/// read at offsets 0 and 2. Unlisted codes return null. The event is stamped here and again
		/// in factory after the ordering fix.
		/// </summary>
		private MonitorEvent DecodeAnalysisEvent(RecordHeader cdr_header, byte [] ev_data)
		{
			int offset = 0;
			HS1EventTypes hs1_code = (HS1EventTypes) BigEndian.ToUInt16 (ev_data, ref offset);
			int millis = BigEndian.ToInt32 (ev_data, ref offset);
			cdr_header.SetMsecs (millis);

			MonitorEvent hev = null;

			switch (hs1_code)
			{
				case HS1EventTypes.EVENT_ANALYSIS_SHOCK_ADVISED:
					hev = new AnalysisResultEvent((MonitorEventType) DTMonitorProEventType.shockAdvised);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_NO_SHOCK_ADVISED:
					hev = new AnalysisResultEvent(MonitorEventType.noShockAdvised);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_ANALYZING:
					hev = new AnalysisEvent(MonitorEventType.systemMessageCheckingECG);
					break;

				// Start, stop, buffer, timeout and state-change events are flagged internal
				// whatever the mode.
				case HS1EventTypes.EVENT_ANALYSIS_START:
					hev = new AnalysisEvent(MonitorEventType.systemMessageCheckingECG);
					hev.IsInternalEvent = true;
					break;

				case HS1EventTypes.EVENT_ANALYSIS_PROTOCOL_PAUSE:
					hev = new AnalysisPauseEvent(AnalysisPauseType.pauseProtocol);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_NSA_SMART_PAUSE:
					hev = new AnalysisPauseEvent(AnalysisPauseType.pauseNSASmart);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_NSA_STANDARD_PAUSE:
					hev = new AnalysisPauseEvent(AnalysisPauseType.pauseNSAStandard);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_SMART_PAUSE:
					hev = new AnalysisPauseEvent(AnalysisPauseType.pauseSmart);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_PAUSE_TIMER_EXPIRED:
					hev = new AnalysisEvent(MonitorEventType.systemMessagePauseTimerExpired);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_SHOCK_DECISION:
					hev = new AnalysisResultEvent((MonitorEventType) DTMonitorProEventType.analyzedByAllDataBuffers);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_STOP:
					hev = new AnalysisEvent((MonitorEventType) DTMonitorProEventType.analyzingStopped);
					hev.IsInternalEvent = true;
					break;

				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_AVAILABLE:
					hev = new AnalysisEvent((MonitorEventType) DTMonitorProEventType.dataBufferAvailable);
					hev.IsInternalEvent = true;
					break;

				case HS1EventTypes.EVENT_ANALYSIS_TIMEOUT:
					hev = new AnalysisEvent((MonitorEventType) DTMonitorProEventType.analysisTimeOut);
					hev.IsInternalEvent = true;
					break;

				case HS1EventTypes.EVENT_ANALYSIS_PAUSE_ENDED:
					hev = new AnalysisEvent(MonitorEventType.endPause);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_REVERT_TO_STANDARD_PAUSE:
					hev = new AnalysisEvent(MonitorEventType.revertStandardPause);
					hev.IsInternalEvent = true;
					break;

				case HS1EventTypes.EVENT_ANALYSIS_CHANGE_STATE:
					hev = new AnalysisEvent(MonitorEventType.analysisChangeState);
					hev.IsInternalEvent = true;
					break;

				// All artifact and overload variants collapse into one undiagnostic result.
				case HS1EventTypes.EVENT_ANALYSIS_ARTIFACT:
				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_DISARM:
				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_ADC_OVERLOAD:
				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_LIMITER_OVERLOAD:
				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_LIMITER_ADC_OVERLOAD:
				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_CMC_OVERLOAD:
				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_CMC_ADC_OVERLOAD:
				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_CMC_LIMITER_OVERLOAD:
				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_CMC_LIMITER_ADC_OVERLOAD:
					hev = new AnalysisResultEvent(MonitorEventType.systemMessageUndiagnostic);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_ANALYZING_ENDED:
					hev = new AnalysisEvent((MonitorEventType) DTMonitorProEventType.analyzingStopped);
					hev.IsInternalEvent = true;
					break;

				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_0_AVAILABLE:
					hev = new HS1AnalysisBufferEvent (0);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_1_AVAILABLE:
					hev = new HS1AnalysisBufferEvent (1);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_DATA_BUFFER_2_AVAILABLE:
					hev = new HS1AnalysisBufferEvent (2);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_SHOCK_ADVISED_REVERSAL:
					hev = new AnalysisResultEvent(MonitorEventType.shockAdvisedReversal);
					break;

				case HS1EventTypes.EVENT_ANALYSIS_SHOCK_BUTTON_NOT_PRESSED:
					hev = new DefibEvent((MonitorEventType) DTMonitorProEventType.shockButton_NotPressed);
					break;
			}
			if (hev != null)
			{
				hev.SetEventData(mEpoch, millis, ev_data);
			}
			return hev;
		}


		/// <summary>
		/// An error button type gives an ErrorEvent without duration; any other type keeps the
		/// duration and the decoded internal flag.
		/// </summary>
		private MonitorEvent DecodeButtonEvent(RecordHeader cdr_header, byte [] ev_data)
		{
			HS1_ButtonDecision hs1 = new HS1_ButtonDecision (ev_data);
			MonitorEvent hev;

			if (hs1.TypeOfMonitorEvent == MonitorEventType.error)
			{
				hev = new ErrorEvent(hs1.TypeOfMonitorEvent);
			}
			else
			{
				hev = new ButtonEvent(hs1.TypeOfMonitorEvent, hs1.Duration);
				if (hs1.IsInternal == true) hev.IsInternalEvent = true;
			}
			return hev;

		}


		/// <summary>
		/// Only install and remove change the pediatric flag. A valid cartridge takes the flag from
		/// the installed event, code 0 means no cartridge, and any other code gives a generic
		/// install. Unlisted names return null.
		/// </summary>
		private MonitorEvent DecodeCartridgeEvent (RecordHeader cdr_header, byte[] ev_data)
		{
			HS1_CartridgeDecision hs1 = new HS1_CartridgeDecision (ev_data);
			MonitorEvent hev = null;

			switch (hs1.EventName)
			{
				case HS1EventTypes.EVENT_CARTRIDGE_INSTALL:
					if (hs1.IsValidCartridge == true)
					{
						HS1CartridgeInstalledEvent hev2 = new HS1CartridgeInstalledEvent(hs1.Cartridge);
						mIsPediatric = hev2.IsPediatric;
						hev = hev2;
					}
					else if ((ushort) hs1.Cartridge == 0)
					{
						hev = new HS1CartridgeEvent(MonitorEventType.cartridgeNone);
						mIsPediatric = false;
					}
					else
					{
						hev = new HS1CartridgeEvent(MonitorEventType.cartridgeInstalled);
						mIsPediatric = false;
					}
					break;

				case HS1EventTypes.EVENT_CARTRIDGE_REMOVE:
					hev = new HS1CartridgeEvent(MonitorEventType.cartridgeRemoved);
					mIsPediatric = false;
					break;

				case HS1EventTypes.EVENT_CARTRIDGE_OPEN:
					hev = new HS1CartridgeEvent(MonitorEventType.cartridgeHandlePulled);
					break;

				case HS1EventTypes.EVENT_CARTRIDGE_LID:
					hev = new HS1CartridgeEvent(hs1.IsLidOpen ? MonitorEventType.cartridgeLidOpen : MonitorEventType.cartridgeLidClosed);
					break;
			}
			if (hev != null)
			{
				hev.SetEventData(mEpoch, cdr_header.Milliseconds, ev_data);
			}
			return hev;
		}


		/// <summary>
		/// Uses the record's own milliseconds and carries its count and use count into the event.
		/// </summary>
		private MonitorEvent DecodeStartPatientRecordingEvent(RecordHeader cdr_header, byte[] ev_data)
		{
			HS1_StartPatientDataRecording hs1 = new HS1_StartPatientDataRecording (ev_data);
			cdr_header.SetMsecs (hs1.Milliseconds);

			return new HS1StartRecordingEvent(hs1.Count, hs1.UseCount);
		}


		/// <summary>
		/// Moves an event to 1 ms after the previous one when both share an elapsed second and its
		/// time is not later but less than 1000 ms earlier. Example: previous 5 s/5200 ms with
		/// current 5 s/5200 ms becomes 5201, while a current 4100 ms, 1100 ms earlier, is left
		/// alone. The adjusted time is the one remembered.
		/// </summary>
		private void AdjustTimeToKeepChronologicalOrder(RecordHeader ev_header)
		{
			int seconds = ev_header.ElapsedSeconds;
			int msec = ev_header.Milliseconds;
			if (seconds == mLastEventSeconds && msec <= mLastEventMsec && mLastEventMsec - msec < 1000)
			{
				msec = mLastEventMsec + 1;
				ev_header.SetMsecs(msec);
			}
			mLastEventSeconds = seconds;
			mLastEventMsec = msec;
		}
	}
}
