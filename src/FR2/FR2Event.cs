/*
 * Decodes a stream of FR2 event records into a MonitorEventCollection. DecodeEvents reads 4-byte
 * headers, skips 0xff filler words and passes each header to factory, which looks up the record's
 * length and event type in EvLut, reads the rest of the record, builds the matching event and
 * stamps it with the current epoch plus the EDBT in milliseconds plus the current time adjustment.
 * New-use and continued-use records set the epoch and adjustment, and events gathered in the
 * pending collection before them are re-stamped with the use record's values. Epoch, adjustments
 * and shock count carry over from record to record, so records must be fed in file order. If no
 * use record ever sets the epoch, every decoded event is discarded.
 */
using System;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.FR2
{
	// FR2 (L,R) record formats.
	// derived from ARRHYTHMIA\commondefs\utility\echoapi\deflib\flashmodule.h
	// uint16 = (byte_msb << 8) + byte_lsb
	// timestamps are computed from uint24 = (byte_2<<16) + (byte_3<<8) + byte_4
	// i.e. byte_4 is the fastest changing byte
	// all timestamps are relative (to the epoch)
	internal class FR2Event
	{
		private const uint BATTERY_LOW_ERROR_CODE = 0x40000000u;
		private const uint BATTERY_DEAD_ERROR_CODE = 0x80000000u;

		public const int FR2_POWERUPTIME = 3300;
		public const int FR2_SHOCKDOWNTIME = 30;
		public const int FR2_POWERDOWNTIME = 100;
		public const int FR2_AUDIO_START_TIME = 1600;
		/// <summary>
		/// 200 ticks per second gives 5 ms per tick, the same factor factory applies to the EDBT.
		/// </summary>
		public const int FR2_HERTZ = 200;
		public const int FR2_MSEC_PER_TICK = 5;

		private readonly bool mIsPediatric;
		/// <summary>
		/// Offset in ms added to each event's EDBT time; taken from the latest use record and reset
		/// to 0 by a power-off record.
		/// </summary>
		private int mTimeAdjustment;
		/// <summary>
		/// Negated sector numbers of the first continued-use record, passed to every later
		/// continued-use record.
		/// </summary>
		private int mECGSectorAdjustment;
		private int mAudioSectorAdjustment;
		/// <summary>
		/// Pre-incremented for each delivered shock, so the first shock is numbered 1.
		/// </summary>
		private int mShockCount;
		/// <summary>
		/// Stays InvalidTime until a new-use or continued-use record arrives; DecodeEvents tests it
		/// to decide whether to keep any events.
		/// </summary>
		private DateTime mEpoch = IncidentCase.InvalidTime;
		private MonitorEventCollection mEvents = new MonitorEventCollection();
		/// <summary>
		/// Events still waiting for a use record's epoch and offset; starts non-null, is set to
		/// null once they are re-stamped, and is recreated by a power-off record.
		/// </summary>
		private MonitorEventCollection mTimeAdjustmentPendingEvents = new MonitorEventCollection();

		public FR2Event(bool is_pediatric)
		{
			mIsPediatric = is_pediatric;
		}

		// the EDBT is held in the 3 bytes following the opcode
		public static int EDBT(byte[] ev_rec)
		{
			// Big-endian 24-bit tick count; bytes [op, 0x00, 0x01, 0x2C] give 300 ticks, which
			// factory turns into 1500 ms.
			return (ev_rec[1] << 16) | (ev_rec[2] << 8) | ev_rec[3];
		}

		public MonitorEventCollection DecodeEvents(Stream ev_stream)
		{
			byte[] ev_head_buffer = new byte[4];
			while (true)
			{
				try
				{
					// A short header read ends decoding; a LanmeBexException from factory is
					// logged and reading resumes at the next 4 bytes, while other exceptions leave
					// the method.
					if (ev_stream.Read(ev_head_buffer, 0, 4) != 4)
					{
						break;
					}
					// A first byte of 0xff marks filler, which is skipped before the header is
					// decoded.
					if (ev_head_buffer[0] == 0xff && !skipUndefinedData(ev_head_buffer, ev_stream))
					{
						break;
					}
					if (!factory(ev_head_buffer, ev_stream))
					{
						break;
					}
				}
				catch (LanmeBexException e)
				{
					TraceLog.LogError("Exception while processing FR2 event: {0}", e);
				}
			}
			if (mEpoch == IncidentCase.InvalidTime)
			{
				// Without an epoch no event time means anything, so the whole collection is
				// replaced with an empty one.
				TraceLog.LogWarning("FR2Event: No new or continued use event found, discarding all {0} events", mEvents.Count);
				mEvents = new MonitorEventCollection();
			}
			// Runs after the discard, so a pediatric stream with no use record still returns this
			// single event, stamped with InvalidTime.
			AddPatientTypeEvent();
			return mEvents;
		}

		private void AddPatientTypeEvent()
		{
			if (mIsPediatric)
			{
				PatientAgeTypeEvent pe = new PatientAgeTypeEvent(mIsPediatric);
				pe.SetEventData(mEpoch, 0);
				mEvents.Add(pe);
			}
		}

		private static bool EventWithGoodEpoch(IMonitorEvent e)
		{
			return ((IMonitorEvent_Internal)e).Epoch != IncidentCase.InvalidTime;
		}

		// skips the 0xffXX end of record markers, shifting the header a word at a time
		// returns false on EOF
		private static bool skipUndefinedData(byte[] ev_head_buffer, Stream ev_stream)
		{
			// Shifts by one word so the header stays word aligned; ff ff 12 00 becomes 12 00
			// followed by the next two bytes read.
			while (ev_head_buffer[0] == 0xff)
			{
				ev_head_buffer[0] = ev_head_buffer[2];
				ev_head_buffer[1] = ev_head_buffer[3];
				if (ev_stream.Read(ev_head_buffer, 2, 2) != 2)
				{
					return false;
				}
			}
			return true;
		}

		// given the 4 byte record header has been read from the fs & unpacked
		// create the appropriate monitor event object & update epoch etc.
		// returns false if EOF or unrecoverable error, otherwise returns true
		private bool factory(byte[] ev_head_buffer, Stream ev_stream)
		{
			FR2opcode opCode = (FR2opcode)(ev_head_buffer[0]);
			int edbt = EDBT(ev_head_buffer);		// the event's EDBT
			// 5 ms per tick, so an EDBT of 300 gives 1500 ms.
			int milliseconds = 5 * edbt;

			// lookup record properties
			EvProp evp = EvLut.Lookup(opCode);

			if (evp == null)
			{
				// The exception is caught in DecodeEvents, which goes on reading.
				Exception e = new LanmeBexException("FR2event.factory: unknown opcode '{0}'", opCode);
				TraceLog.LogException(e);
				throw e;
			}

			byte[] ev_buffer;
			if (evp.ExtraBytes > 0)
			{
				// The full record is header plus extra bytes; a 4-word shock-delivered record
				// gives an 8-byte buffer.
				ev_buffer = new byte[ev_head_buffer.Length + evp.ExtraBytes];
				if (ev_stream.Read(ev_buffer, ev_head_buffer.Length, evp.ExtraBytes) != evp.ExtraBytes)
				{
					Exception eof = new LanmeBexException("Premature eof on FR2 event file");
					TraceLog.LogException(eof);
					throw (eof);
				}
				// The extra bytes are read into offset 4 first, then the header fills bytes 0 to
				// 3.
				ev_head_buffer.CopyTo(ev_buffer, 0);
			}
			else
			{
				// Records of two words hold nothing beyond the header, so the header buffer is
				// used as is.
				ev_buffer = ev_head_buffer;
			}

			MonitorEvent me = null;
			switch (opCode)
			{
				case FR2opcode.REC_NEW_USE:
					{
						FR2NewUseEvent nu = new FR2NewUseEvent(ev_buffer);
						// Pending events are re-stamped with this record's own offset before
						// mTimeAdjustment takes it, and this record returns early without the
						// generic stamping or a place in the pending collection.
						mEpoch = nu.Epoch;
						UpdateEventsWithPendingTimeAdjustment(nu);
						mTimeAdjustment = nu.TimeOffsetAdjustment;
						mEvents.Add(nu);
						return true;
					}
				case FR2opcode.REC_CONTINUED_USE:
					{
						// Receives the sector adjustments fixed by the first continued-use record;
						// both are 0 when this is the first.
						FR2ContinuedUseEvent cu = new FR2ContinuedUseEvent(ev_buffer, mEpoch,
							mECGSectorAdjustment, mAudioSectorAdjustment);
						if (mEpoch != IncidentCase.InvalidTime)
						{
							// all continuous used must have the same epoch as
							// the start of the incident
							DateTime epoch = cu.Epoch;
							// A differing epoch is only warned about; the current epoch is kept.
							if (epoch != mEpoch)
							{
								TraceLog.LogWarning("FR2 epoch not exactly match on continued use, current = {0}, cont use = {1}",
									mEpoch, epoch);
							}
							UpdateEventsWithPendingTimeAdjustment(cu);
						}
						else
						{
							// starting here
							mEpoch = cu.Epoch;
							// The first continued-use record's own sector-0 values, negated, are
							// applied to it and kept for later continued-use records.
							mECGSectorAdjustment = -cu.EcgSector0;
							mAudioSectorAdjustment = -cu.AudioSector0;
							cu.AdjustSectors(mECGSectorAdjustment, mAudioSectorAdjustment);
							UpdateEventsWithPendingTimeAdjustment(cu);
						}
						mTimeAdjustment = cu.TimeOffsetAdjustment;
						mEvents.Add(cu);
						return true;
					}
				// Event Events
				case FR2opcode.REC_PADS_ON:
				case FR2opcode.REC_PADS_OFF:
				case FR2opcode.REC_PADS_MARGINAL:
				case FR2opcode.REC_PADS_ERRATIC:
				case FR2opcode.REC_PADS_FAULT:
				case FR2opcode.REC_LEADS_ON:
				case FR2opcode.REC_LEADS_OFF:
					{
						// Pad and lead status records all map to ECGStatusEvent, told apart by the
						// table's event type.
						me = new ECGStatusEvent(evp.EvType);
					}
					break;

				// == window close events ==
				case FR2opcode.REC_MANUAL_OVERRIDE:
					{
						me = new ModeSwitchEvent(evp.EvType, MonitorMode.Manual);
					}
					break;
				case FR2opcode.REC_RT_ARTIFACT_START:
				case FR2opcode.REC_BUFFER_FULL:
				case FR2opcode.REC_PAUSE:
				case FR2opcode.REC_RESUME_ANALYZE:
				case FR2opcode.REC_MANUAL_TIMEOUT:
				case FR2opcode.REC_MANUAL_ANALYZE:
				case FR2opcode.REC_BAD_DATA:
					{
						me = new AnalysisEvent(evp.EvType);
					}
					break;
				case FR2opcode.REC_SHOCK_DECISION:
				case FR2opcode.REC_NO_SHOCK_DECISION:
				case FR2opcode.REC_SHOCK_ADVISED:
				case FR2opcode.REC_NO_SHOCK_ADVISED:
					{
						me = new AnalysisResultEvent(evp.EvType);
					}
					break;
				case FR2opcode.REC_START_PRECHARGE:
				case FR2opcode.REC_END_PRECHARGE:
				case FR2opcode.REC_START_FULL_CHARGE:
				case FR2opcode.REC_END_FULL_CHARGE:
				case FR2opcode.REC_MANUAL_CHARGE:
					{
						me = new DefibEvent(evp.EvType);
					}
					break;
				case FR2opcode.REC_ARMED:
				case FR2opcode.REC_SHOCK_TIMEOUT:
					{
						me = new DefibEvent(evp.EvType);
					}
					break;
				case FR2opcode.REC_DISARMED:
					{
						me = new ProprietaryDefibEvent(evp.EvType);
					}
					break;
				case FR2opcode.REC_SHOCK_INITIATED:
				case FR2opcode.REC_MAN_SHOCK_INITIATED:
				case FR2opcode.REC_MANUAL_DISARM:
					{
						me = new DefibEvent(evp.EvType);
					}
					break;
				case FR2opcode.REC_SHOCK_DELIVERED:
					{
						// The true flag marks the automatic shock; the manual case below passes
						// false.
						me = new FR2ShockEvent(evp.EvType, ++mShockCount, true, mIsPediatric, ev_buffer);
					}
					break;
				case FR2opcode.REC_MAN_SHOCK_DELIVERED:
					{
						me = new FR2ShockEvent(evp.EvType, ++mShockCount, false, mIsPediatric, ev_buffer);
					}
					break;
				case FR2opcode.REC_SHOCK_ABORT_LOW:
				case FR2opcode.REC_SHOCK_ABORT_HIGH:
				case FR2opcode.REC_SHOCK_ABORT_BIPHASE:
				case FR2opcode.REC_SHOCK_ABORT_OVOLTAGE:
				case FR2opcode.REC_SHOCK_ABORT_Vf_Vi_LOW:
				case FR2opcode.REC_SHOCK_ABORT_Vf_Vi_HIGH:
				case FR2opcode.REC_SHOCK_ABORT_PHASE_END:
					{
						me = new DefibEvent(evp.EvType);
					}
					break;
				// == device power events ==
				// if ever need a means to distinguish B1 style 
				// events from B3 style events only .....
				// REC_DEVICE_OFF B3, REC_EM_OFF B1
				// REC_EM_ON B1 (not RPO, record is above)
				case FR2opcode.REC_DEVICE_OFF:
				case FR2opcode.REC_BATTERY_PULLED:
					{
						me = new PowerCycleEvent(evp.EvType);
						// Stamped at once with the adjustment in force, then the adjustment is
						// zeroed so the following events carry no offset until the next use
						// record.
						me.SetEventData(mEpoch, milliseconds + mTimeAdjustment, ev_buffer);
						mTimeAdjustment = 0;
						mEvents.Add(me);
						// Reopening the pending collection makes events after this power-off wait
						// for the next use record's epoch and offset; the power-off event itself
						// is not added.
						if (mTimeAdjustmentPendingEvents == null)
						{
							mTimeAdjustmentPendingEvents = new MonitorEventCollection();
						}
						// SetEventData has already been called, skip to end of factory
						return true;
					}
				// == relationship with FR2StartECGEvent ==
				case FR2opcode.REC_ECG_START:
					{
						me = new FR2StartECGEvent(ev_buffer);
					}
					break;
				// == relationship with FR2StartAudioEvent ==
				case FR2opcode.REC_VOICE_START:
					{
						// these events' logging times are relative to the time of REC_VOCIE_COMMAND INSTANCE
						// it comes BEFORE the Artifact, i.e. the Biphasic Artifact Analysis is the one
						// that stops it -- not REC_STOP_VOICE_COMMAND
						// dont blow away this relationship (by adding events to the epoch
						me = new FR2StartAudioEvent(ev_buffer, mEpoch, mTimeAdjustment);
						mEvents.Add(me); // can't hide these - users can search for

						// these events could be being timed / relocated etc
						if (mTimeAdjustmentPendingEvents != null)
						{
							mTimeAdjustmentPendingEvents.Add(me);
						}
						// Returns early so the generic SetEventData below does not overwrite the
						// time set by the constructor.
						return true;
					}
				// == CCC errors == :
				case FR2opcode.REC_CRITICAL_ERROR:
					{
						// A 4-word record has 4 extra bytes, read as a big-endian uint at offset
						// 4, right after the header.
						if (evp.ExtraBytes >= 4)
						{
							ByteBuffer bb = new BigEndianByteBuffer(ev_buffer);
							uint error_code;
							bb.GetValueAt(4, out error_code);
							me = new ErrorEvent(evp.EvType, error_code);
						}
						else
						{
							me = new ErrorEvent(evp.EvType);
						}
					}
					break;
				case FR2opcode.REC_NON_CRITICAL_ERROR:
					{
						if (evp.ExtraBytes >= 4)
						{
							ByteBuffer bb = new BigEndianByteBuffer(ev_buffer);
							uint error_code;
							bb.GetValueAt(4, out error_code);
							// The dead bit is tested first, so a code with both battery bits set
							// gives batteryCritical.
							if ((error_code & BATTERY_DEAD_ERROR_CODE) != 0)
							{
								me = new BatteryStatusEvent(MonitorEventType.batteryCritical);
							}
							else if ((error_code & BATTERY_LOW_ERROR_CODE) != 0)
							{
								me = new BatteryStatusEvent(MonitorEventType.batteryLow);
							}
							else
							{
								me = new ErrorEvent(evp.EvType, error_code);
							}
						}
						else
						{
							me = new ErrorEvent(evp.EvType);
						}
					}
					break;
				case FR2opcode.REC_NON_CRITICAL_ABORT:
					{
						// A 3-word record has 2 extra bytes, so the code is a big-endian ushort at
						// offset 4.
						if (evp.ExtraBytes >= 2)
						{
							ByteBuffer bb = new BigEndianByteBuffer(ev_buffer);
							ushort error_code;
							bb.GetValueAt(4, out error_code);
							me = new ErrorEvent(evp.EvType, (uint)error_code);
						}
						else
						{
							me = new ErrorEvent(evp.EvType);
						}
					}
					break;
				case FR2opcode.REC_NON_CLEARABLE_ERROR:
					{
						me = new ErrorEvent(evp.EvType);
					}
					break;

				// = Other of no interest/usefulness =
				case FR2opcode.REC_PACER_DETECTED:
				// These records fall through to a plain MonitorEvent carrying the table's event
				// type.
				case FR2opcode.REC_ADVANCED_USE:
				case FR2opcode.REC_MONITORING:
					break;
			}
			if (me == null)
			{
				me = new MonitorEvent(evp.EvType);
			}
			// Event time is epoch plus EDBT ms plus adjustment; an EDBT of 300 with an adjustment
			// of 200 gives 1700 ms.
			me.SetEventData(mEpoch, milliseconds + mTimeAdjustment, ev_buffer);
			mEvents.Add(me);
			if (mTimeAdjustmentPendingEvents != null)
			{
				// Collected only while the collection is open, that is, before the first use
				// record or after a power-off.
				mTimeAdjustmentPendingEvents.Add(me);
			}
			return true;
		} // factory

		private void UpdateEventsWithPendingTimeAdjustment(FR2PowerCycleEvent use_ev)
		{
			// called from powercycle events, using knowledge of the first or continued use epoch
			DateTime epoch = use_ev.Epoch;
			int time_offset_adjust = use_ev.TimeOffsetAdjustment;

			if (mTimeAdjustmentPendingEvents != null)
			{
				foreach (IMonitorEvent_Internal mei in mTimeAdjustmentPendingEvents)
				{
					FR2StartAudioEvent sae = mei as FR2StartAudioEvent;
					if (sae != null)
					{
						sae.AdjustTime(use_ev);
					}
					else
					{
						// Each pending event takes the use record's epoch and has its offset
						// added; 1500 ms with an offset of 2000 becomes 3500 ms.
						mei.SetEventData(epoch, ((IMonitorEvent)mei).Milliseconds + time_offset_adjust);
					}
				}
			}
			// Closing the collection means later events are stamped directly with the epoch now
			// known.
			mTimeAdjustmentPendingEvents = null;
		}

		private static byte[] ReadEventData(Stream s, int n_bytes)
		{
			// A size of zero or less gives null; a short read throws a LanmeBexException.
			if (n_bytes <= 0)
			{
				return null;
			}
			else
			{
				byte[] ret = new byte[n_bytes];
				if (s.Read(ret, 0, ret.Length) != ret.Length)
				{
					Exception e = new LanmeBexException("EOF reading FR2 event data");
					TraceLog.LogException(e);
					throw e;
				}
				return ret;
			}
		}

		private class EvProp
		{
			public readonly FR2opcode OpCode;
			public readonly MonitorEventType EvType;
			/// <summary>
			/// A 12-word new-use record gives 20 extra bytes; a 2-word record gives 0.
			/// </summary>
			public readonly int ExtraBytes;  // not counting rec 1 (& 2) or, dup EDBT

			public EvProp(FR2opcode op_code, MonitorEventType t, int rec_size_in_words)
			{
				OpCode = op_code;
				EvType = t;
				// FR2 record size, in words includes 
				// 1. for the first word containing the opcode
				// 2. for the second word containing the EDBT, the preceeding time tag
				// subtract the opcode and edbt from the number of bytes to read to end of this record
				// adjustment is 4 bytes
				ExtraBytes = 2 * (rec_size_in_words - 2);
			}
		}

		/// <summary>
		/// a simple table mapping opcodes (& relationships for parsing within records)
		/// through to generic EventTypes
		/// </summary>
		private class EvLut
		{
			// The FR2Opcode to EvProp lookup table
			private static readonly EvProp[] EvPropList = { 
				new EvProp(FR2opcode.REC_NEW_USE, MonitorEventType.powerCycleOn, 12),
				new EvProp(FR2opcode.REC_CONTINUED_USE, MonitorEventType.powerCycleRestart, 13),
				new EvProp(FR2opcode.REC_PADS_ON, MonitorEventType.padsOn, 3),
				new EvProp(FR2opcode.REC_PADS_OFF, MonitorEventType.padsOff, 3),
				new EvProp(FR2opcode.REC_PADS_MARGINAL, MonitorEventType.padsMarginal,3),
				new EvProp(FR2opcode.REC_PADS_ERRATIC, MonitorEventType.padsErratic,3),
				new EvProp(FR2opcode.REC_PADS_FAULT, MonitorEventType.padsFault, 3),
				new EvProp(FR2opcode.REC_LEADS_ON, MonitorEventType.leadsOn, 2),
				new EvProp(FR2opcode.REC_LEADS_OFF, MonitorEventType.leadsOff, 2),
				new EvProp(FR2opcode.REC_RT_ARTIFACT_START, MonitorEventType.artifactDetected, 3),
				new EvProp(FR2opcode.REC_BUFFER_FULL, MonitorEventType.bufferFull, 2),
				new EvProp(FR2opcode.REC_SHOCK_DECISION, MonitorEventType.shockDecision, 3),
				new EvProp(FR2opcode.REC_NO_SHOCK_DECISION, MonitorEventType.noShockDecision, 3),
				new EvProp(FR2opcode.REC_SHOCK_ADVISED, MonitorEventType.shockAdvised, 3),
				new EvProp(FR2opcode.REC_NO_SHOCK_ADVISED, MonitorEventType.noShockAdvised, 3),
				new EvProp(FR2opcode.REC_BAD_DATA, MonitorEventType.artifactDetected, 3),
				new EvProp(FR2opcode.REC_START_PRECHARGE, MonitorEventType.startPreCharge, 2),
				new EvProp(FR2opcode.REC_END_PRECHARGE, MonitorEventType.endPreCharge, 2),
				new EvProp(FR2opcode.REC_START_FULL_CHARGE, MonitorEventType.startFullCharge, 2),
				new EvProp(FR2opcode.REC_END_FULL_CHARGE, MonitorEventType.endFullCharge, 2),
				new EvProp(FR2opcode.REC_ARMED, MonitorEventType.armed, 3),
				new EvProp(FR2opcode.REC_DISARMED, MonitorEventType.disarmedInternal, 3),
				new EvProp(FR2opcode.REC_SHOCK_TIMEOUT, MonitorEventType.shockTimeout, 2),
				new EvProp(FR2opcode.REC_SHOCK_INITIATED, MonitorEventType.shockInitiated, 4),
				new EvProp(FR2opcode.REC_MAN_SHOCK_INITIATED, MonitorEventType.manShockInitiated, 4),
				new EvProp(FR2opcode.REC_SHOCK_DELIVERED, MonitorEventType.shockDelivered, 4),
				new EvProp(FR2opcode.REC_MAN_SHOCK_DELIVERED, MonitorEventType.shockDelivered, 4),
				new EvProp(FR2opcode.REC_SHOCK_ABORT_LOW, MonitorEventType.shockAbort, 4),
				new EvProp(FR2opcode.REC_SHOCK_ABORT_HIGH, MonitorEventType.shockAbort, 4),
				new EvProp(FR2opcode.REC_SHOCK_ABORT_BIPHASE, MonitorEventType.shockAbort, 4),
				new EvProp(FR2opcode.REC_SHOCK_ABORT_OVOLTAGE, MonitorEventType.shockAbort, 4),
				new EvProp(FR2opcode.REC_SHOCK_ABORT_Vf_Vi_LOW, MonitorEventType.shockAbort, 4),
				new EvProp(FR2opcode.REC_SHOCK_ABORT_Vf_Vi_HIGH, MonitorEventType.shockAbort, 4),
				new EvProp(FR2opcode.REC_SHOCK_ABORT_PHASE_END, MonitorEventType.shockAbort, 4),
				new EvProp(FR2opcode.REC_PAUSE, MonitorEventType.pause, 2),
				new EvProp(FR2opcode.REC_MONITORING, MonitorEventType.monitoring, 2),
				new EvProp(FR2opcode.REC_RESUME_ANALYZE, MonitorEventType.resumeAnalyze, 2),
				new EvProp(FR2opcode.REC_MANUAL_OVERRIDE, MonitorEventType.manualOverride, 2),
				new EvProp(FR2opcode.REC_MANUAL_CHARGE, MonitorEventType.manualCharge, 2),
				new EvProp(FR2opcode.REC_MANUAL_TIMEOUT, MonitorEventType.manualTimeout, 2),
				new EvProp(FR2opcode.REC_MANUAL_DISARM, MonitorEventType.manualDisarm, 3),
				new EvProp(FR2opcode.REC_DEVICE_OFF, MonitorEventType.powerCycleOff, 2),
				new EvProp(FR2opcode.REC_ECG_START, MonitorEventType.ecgStart, 4),
				new EvProp(FR2opcode.REC_VOICE_START, MonitorEventType.startofAudio, 4),
				new EvProp(FR2opcode.REC_CRITICAL_ERROR, MonitorEventType.criticalError, 4),
				new EvProp(FR2opcode.REC_NON_CRITICAL_ERROR, MonitorEventType.nonCriticalError, 4),
				new EvProp(FR2opcode.REC_NON_CRITICAL_ABORT, MonitorEventType.nonCriticalAbort, 3),
				new EvProp(FR2opcode.REC_NON_CLEARABLE_ERROR, MonitorEventType.error, 2),
				new EvProp(FR2opcode.REC_PACER_DETECTED, MonitorEventType.pacerDetected, 2),
				new EvProp(FR2opcode.REC_ADVANCED_USE, MonitorEventType.advancedUse, 2),
				new EvProp(FR2opcode.REC_MANUAL_ANALYZE, MonitorEventType.manualAnalyze, 2),
				new EvProp(FR2opcode.REC_BATTERY_PULLED, MonitorEventType.batteryPulled, 2),
			};

			/// <summary>
			/// Private so the class is used only through its static lookups.
			/// </summary>
			private EvLut()
			{
			}

			public static EvProp Lookup(FR2opcode op_code)
			{
				// Linear scan returning the first entry with the opcode, or null, which factory
				// turns into an exception.
				foreach (EvProp se in EvPropList)
				{
					if (se.OpCode == op_code)
					{
						return se;
					}
				}
				return null;
			}

			public static EvProp Lookup(MonitorEventType t)
			{
				// The first matching entry wins, so shockDelivered gives the REC_SHOCK_DELIVERED
				// entry and shockAbort gives REC_SHOCK_ABORT_LOW.
				foreach (EvProp se in EvPropList)
				{
					if (se.EvType == t)
					{
						return se;
					}
				}
				return null;
			}
		}
	}
}
