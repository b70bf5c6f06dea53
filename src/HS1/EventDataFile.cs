/*
 * Holds event data files. Each one has a file header, a device info record, and then a run of
 * event records, each made of an 8-byte RecordHeader (opcode, elapsed seconds, data size) followed
 * by that many data bytes. EventDataFile reads and writes this layout. PatientEventsFile ("d23")
 * holds one patient use and may have extra events appended. DeviceEventHistoryFile ("d20") scans
 * its records for power on, start recording, power off and retrieve events to cut the buffer into
 * patient uses, and keeps only those uses that the ECZ data file has data for.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    internal class EventDataFile : FileHeader
    {
        internal const int DATA_OFFSET = 214;		// Beginning of event data after header

        /// <summary>
        /// Written right after the base header and before the event records.
        /// </summary>
        private DeviceInfoRecord mDeviceInfoRecord;
        /// <summary>
        /// Raw bytes of every event record that follows the device info record. It stays null when
        /// the file is built only from an id.
        /// </summary>
        protected byte[] mEventDataBuffer;

        protected EventDataFile(string file_id) : base(file_id)
        {
            mDeviceInfoRecord = new DeviceInfoRecord();
            mEventDataBuffer = null;
        }

        protected EventDataFile(string file_id, DeviceInfoRecord dev_info_rec)
            : base(file_id)
        {
            mDeviceInfoRecord = dev_info_rec;
            // The header takes its serial number from the device record through
            // SerialNum_override.
            SerialNum_override = dev_info_rec.SerialNum;
            mEventDataBuffer = null;
        }

        /// <summary>
        /// Everything left in the buffer after the device info record becomes event data. offset is
        /// not advanced past the copied bytes, so it still points at the first event record.
        /// </summary>
        protected EventDataFile(byte[] buf, ref int offset): base(buf, ref offset)
        {
            mDeviceInfoRecord = new DeviceInfoRecord(buf, ref offset);
            int bytes_to_copy = buf.Length - offset;
            mEventDataBuffer = new byte[bytes_to_copy];
            Array.Copy(buf, offset, mEventDataBuffer, 0, bytes_to_copy);
        }

        internal protected EventDataFile(Stream s): base(s)
        {
            mDeviceInfoRecord = new DeviceInfoRecord(s);
            using (MemoryStream ms = new MemoryStream())
            {
                IoUtil.Copy(s, ms);
                // GetBuffer returns the stream's whole internal array, which can be longer than
                // the data. Trimming Capacity to Length first makes the returned array exactly the
                // copied bytes.
                ms.Capacity = (int)ms.Length;
                mEventDataBuffer = ms.GetBuffer();
            }
        }

        public virtual byte[] EventDataBuffer
        {
            get { return mEventDataBuffer; }
        }

        public override void Serialize(Stream s)
        {
            base.Serialize(s);
            mDeviceInfoRecord.Serialize(s);
            // A null or empty event buffer writes nothing after the device record.
            if (mEventDataBuffer != null && mEventDataBuffer.Length > 0)
                s.Write(mEventDataBuffer, 0, mEventDataBuffer.Length);
        }

        /// <summary>
        /// Device Information Record including device-id, model #, serial #, etc.
        /// </summary>
        internal DeviceInfoRecord DeviceInfoRec { get { return mDeviceInfoRecord; } }

        /// <summary>
        /// Walks the event buffer record by record. Each RecordHeader advances offset by 8, and the
        /// data is then skipped by DataSize. A header with an unknown opcode, or one cut short,
        /// makes RecordHeader throw, and the exception propagates from ToString.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("File Header:").AppendLine(base.ToString());
            sb.AppendLine("Device Information Record:").AppendLine(mDeviceInfoRecord.ToString());
            int offset = 0;
            while (mEventDataBuffer != null && offset < mEventDataBuffer.Length)
            {
                RecordHeader rec = new RecordHeader(mEventDataBuffer, ref offset);
                byte[] data = new byte[rec.DataSize];
                Array.Copy(mEventDataBuffer, offset, data, 0, rec.DataSize);
                Append(sb, rec, data);
                offset += rec.DataSize;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes each data byte as lowercase hex, right-aligned in two columns and separated by
        /// commas, so 5 prints as " 5" and 171 as "ab".
        /// </summary>
        private static StringBuilder Append(StringBuilder sb, RecordHeader rec, byte[] data)
        {
            sb.Append(rec.ToString()).Append(": ");
            for (int i = 0; i < data.Length; ++i)
            {
                if (i != 0)
                    sb.Append(", ");
                sb.AppendFormat("{0,2:x}", data[i]);
            }
            sb.AppendLine();
            return sb;
        }
    }

    internal class PatientEventsFile : EventDataFile
    {
        internal const string FileID = "d23";
        /// <summary>
        /// Cached use sequence count, where 0 means not yet found.
        /// </summary>
        private uint mUseSeq;
        /// <summary>
        /// Extra event bytes set by AddExtraEvents. They are kept apart from mEventDataBuffer and
        /// appended on read and on write.
        /// </summary>
        private byte[] mExtraData;

        internal PatientEventsFile(uint use_id)
            : base(FileID)
        {
            UseRecordId = use_id;
        }

        /// <summary>
        /// Copies bytes [offset, offset+length) of the history buffer, so this file owns its own
        /// copy of the slice.
        /// </summary>
        internal PatientEventsFile(uint use_id, DeviceInfoRecord dev_info_rec, byte[] buf, int offset, int length)
            : base(FileID, dev_info_rec)
        {
            UseRecordId = use_id;
            mEventDataBuffer = new byte[length];
            Array.Copy(buf, offset, mEventDataBuffer, 0, length);
        }

        internal PatientEventsFile(byte[] buf, ref int offset): base(buf, ref offset)
        {
        }

        internal PatientEventsFile(Stream s)
            : base(s)
        {
        }

        /// <summary>
        /// When both buffers exist, builds a new array on every call, events first and then the
        /// extra data. For example, 40 event bytes and 16 extra bytes give a 56-byte array.
        /// </summary>
        public override byte[] EventDataBuffer
        {
            get
            {
                if (mExtraData != null)
                {
                    if (mEventDataBuffer != null)
                    {
                        byte[] buf = new byte[mEventDataBuffer.Length + mExtraData.Length];
                        Array.Copy(mEventDataBuffer, buf, mEventDataBuffer.Length);
                        Array.Copy(mExtraData, 0, buf, mEventDataBuffer.Length, mExtraData.Length);
                        return buf;
                    }
                    else
                        return mExtraData;
                }
                else
                    return mEventDataBuffer;
            }
        }

        /// <summary>
        /// The extra data is written after the base output, so the serialized order matches what
        /// EventDataBuffer returns.
        /// </summary>
        public override void Serialize(Stream s)
        {
            base.Serialize(s);
            if (mExtraData != null)
                s.Write(mExtraData, 0, mExtraData.Length);
        }

        /// <summary>
        /// Replaces any extra data set earlier rather than adding to it.
        /// </summary>
        internal void AddExtraEvents(byte[] extra_events_buf)
        {
            mExtraData = extra_events_buf;
        }

        internal uint PatientUseSequenceCount
        {
            get
            {
                // Looks up the start-patient-data-recording event only while the cache is still 0.
                // If it cannot be found, the exception is logged and 0 is returned, and the lookup
                // is tried again on the next call.
                if (mUseSeq == 0)
                {
                    byte[] buf = EventDataBuffer;
                    if (buf != null) 
                    {
                        try
                        {
                            HS1_StartPatientDataRecording evt = HS1_StartPatientDataRecording.FindEvent(buf, 0, buf.Length);
                            mUseSeq = evt.Count;
                        }
                        catch (Exception ex)
                        {
                            TraceLog.LogError("Unexpected error finding StartPatientDataRecording event: {0}", ex);
                        }
                    }
                }
                return mUseSeq;
            }
        }
    }

    internal class DeviceEventHistoryFile : EventDataFile
    {
        internal const string FileID = "d20";
        /// <summary>
        /// Result of DivideUsage, computed on the first call and reused after that.
        /// </summary>
        private CaseCandidateCollection mPatientUses;
        
        internal DeviceEventHistoryFile() : base (FileID)
        {            
        }

        internal DeviceEventHistoryFile(byte[] buf, ref int offset): base(buf, ref offset)
        {
        }

        internal DeviceEventHistoryFile(Stream s)
            : base(s)
        {
        }

        public override void Serialize(Stream s)
        {
            base.Serialize(s);
        }

        /// <summary>
        /// Divides d20 device event history file into use case candidates.
        /// </summary>
        /// <param name="ecz">ECZ data file that contain multiple use case segment bundles</param>
        /// <returns>Collection of patient use case candidates</returns>
        internal CaseCandidateCollection DivideUsage(ECZDataFile ecz)
        {
            // Only the first call scans the buffer and uses its ecz argument. Later calls return
            // the cached uses and ignore any different ecz.
            if (mPatientUses == null)
            {
                mPatientUses = new CaseCandidateCollection();
                byte[] buf = mEventDataBuffer;
                int offset = 0;
                int current_usage_start_offset = -1;    // usage takes the next POWER_ON/POWER_OFF range
                // Becomes true only after a start-patient-data-recording event. A segment that
                // closes while this is still false is dropped.
                bool current_usage_valid = false;
                int prev_elapsed_seconds = 0;
                uint use_id = 0;
                // Uses created since the last retrieve or time reset, which wait for a retrieve
                // record to be attached to them.
                List<PatientUse> current_usage_extra_data = new List<PatientUse>();
                byte[] retrieve_buf = null;

                // The loop runs only while a full 8-byte header still fits. With a 20-byte buffer,
                // it stops once offset reaches 13.
                while (offset <= buf.Length - RecordHeader.HeaderSize)
                {
                    // This is where the current record's header starts. Segments that end before
                    // this record, or start with it, use this value.
                    int end_of_prev_evt = offset;
                    RecordHeader event_hdr = new RecordHeader(buf, ref offset);
                    // Elapsed seconds going backwards, for example from 3600 to 5, is treated as a
                    // new timeline. Any open valid segment is closed before this record, the last
                    // retrieve record is attached to the uses still pending, and all state is
                    // reset.
                    if (event_hdr.ElapsedSeconds < prev_elapsed_seconds)
                    {
                        if (current_usage_start_offset != -1 && current_usage_valid)
                        {
                            PatientUse newusage = AddUsage(ecz, use_id, current_usage_start_offset, end_of_prev_evt);
                            if (newusage != null)
                                current_usage_extra_data.Add(newusage);
                        }
                        current_usage_start_offset = -1;
                        current_usage_valid = false;
                        if (retrieve_buf != null)
                        {
                            foreach (PatientUse pu in current_usage_extra_data)
                                pu.AddExtraEventData(retrieve_buf);
                        }
                        current_usage_extra_data.Clear();
                        retrieve_buf = null;
                    }

                    switch (event_hdr.OpCode)
                    {
                        // A power-on with a valid segment still open first closes that segment
                        // just before the power-on, then opens a new one starting at this record.
                        case CdrSystemEventType.CDR_EVENT_POWER_ON:
                            if (current_usage_start_offset != -1 && current_usage_valid)
                            { // previous usage segment ended without POWER_OFF, add it before starting a new one
                                PatientUse newusage = AddUsage(ecz, use_id, current_usage_start_offset, end_of_prev_evt);
                                if (newusage != null)
                                    current_usage_extra_data.Add(newusage);
                            }
                            current_usage_start_offset = end_of_prev_evt;
                            current_usage_valid = false;
                            break;
                        // Only the first start-recording event in a segment sets use_id. It is
                        // parsed from the data that follows the header, which is why offset is
                        // passed here and not end_of_prev_evt.
                        case CdrSystemEventType.CDR_EVENT_START_PATIENT_DATA_RECORDING:
                            if (current_usage_start_offset == -1)
                                current_usage_start_offset = end_of_prev_evt;
                            if (current_usage_valid == false)
                            {
                                HS1_StartPatientDataRecording spd = new HS1_StartPatientDataRecording(buf, offset);
                                use_id = spd.UseCount;
                                current_usage_valid = true;
                            }
                            break;
                        case CdrSystemEventType.CDR_EVENT_POWER_OFF:
                            if (current_usage_start_offset != -1 && current_usage_valid)
                            {
                                // Unlike the other closing cases, the segment includes the
                                // power-off record itself, ending after its data.
                                PatientUse newusage = AddUsage(ecz, use_id, current_usage_start_offset, offset + event_hdr.DataSize);
                                if (newusage != null)
                                    current_usage_extra_data.Add(newusage);
                            }
                            current_usage_start_offset = -1;
                            current_usage_valid = false;
                            break;
                        // A retrieve closes the open segment just before itself. If the retrieve
                        // carries a time, its whole record (header plus data) is copied and
                        // attached once to each pending use. The copy is also kept, so uses closed
                        // later and before the next time reset get it as well.
                        case CdrSystemEventType.CDR_EVENT_RETRIEVE:
                            if (current_usage_start_offset != -1 && current_usage_valid)
                            {
                                PatientUse newusage = AddUsage(ecz, use_id, current_usage_start_offset, end_of_prev_evt);
                                if (newusage != null)
                                    current_usage_extra_data.Add(newusage);
                            }
                            current_usage_start_offset = -1;
                            current_usage_valid = false;
                            // check if this IS a retrieve-only event by checking the Retrieve time flag
                            byte[] retrieve_data = new byte[event_hdr.DataSize];
                            Array.Copy(buf, offset, retrieve_data, 0, event_hdr.DataSize);
                            HS1_Retrieve retrieve = new HS1_Retrieve(retrieve_data);
                            if (retrieve.TimeOfRetrieve != null)
                            {
                                retrieve_buf = new byte[RecordHeader.HeaderSize + event_hdr.DataSize];
                                Array.Copy(buf, end_of_prev_evt, retrieve_buf, 0, retrieve_buf.Length);
                                foreach (PatientUse pu in current_usage_extra_data)
                                    pu.AddExtraEventData(retrieve_buf);
                                current_usage_extra_data.Clear();
                            }
                            break;
                        case CdrSystemEventType.CDR_EVENT_TRAINING:
                        case CdrSystemEventType.CDR_EVENT_MODE_DECISION:
                        default:
                            break;
                    }
                    prev_elapsed_seconds = event_hdr.ElapsedSeconds;
                    // Skips this record's data so the next pass reads the following header.
                    offset += event_hdr.DataSize;
                }
                // A segment still open at the end of the buffer is closed there. Math.Min clamps
                // the end when the last DataSize runs past the buffer, so an offset of 120 with a
                // 112-byte buffer gives 112.
                if (current_usage_start_offset != -1 && current_usage_valid)
                    AddUsage(ecz, use_id, current_usage_start_offset, Math.Min(offset, buf.Length));
                // Every PatientUse gets a reference to this history file and to the ECZ file.
                for (int i = 0; i < mPatientUses.Count; ++i)
                {
                    PatientUse pu = mPatientUses[i] as PatientUse;
                    if (pu != null)
                        pu.SetDeviceFiles(this, ecz);
                }
            }
            return new CaseCandidateCollection(mPatientUses);
        }

        /// <summary>
        /// Builds a PatientEventsFile from the byte range and keeps it only if ecz can supply data
        /// for use_id. If it cannot, null is returned. An existing use with the same id is
        /// replaced, so the use closed last in buffer order wins.
        /// </summary>
        private PatientUse AddUsage(ECZDataFile ecz, uint use_id, int begin_offset, int end_offset)
        {
            PatientEventsFile pef = new PatientEventsFile(use_id, DeviceInfoRec, mEventDataBuffer, begin_offset, end_offset - begin_offset);
            ECGDataFile ecg;
            CMCDataFile cmc;
            ZDataFile z;
            if (ecz.ExtractUseData(use_id, out ecg, out cmc, out z))
            {
                PatientUse candidate = new PatientUse(pef, ecg, cmc, z);
                PatientUse old = PatientUse.FindByUseId(mPatientUses, use_id);
                if (old != null)
                {
                    mPatientUses.Remove(old);
                    TraceLog.LogVerbose("replaced with more recent use {0} for use id {1}, discard use seq {2}", candidate.UseSequence, use_id, old.UseSequence);
                }
                mPatientUses.Add(candidate);
                return candidate;
            }
            return null;
        }
    }

    /// <summary>
    /// Holds the 8-byte big-endian event header: a 2-byte opcode, 4-byte signed elapsed seconds and
    /// a 2-byte data size.
    /// </summary>
    internal class RecordHeader
    {
        internal const int HeaderSize = 8;
        private CdrSystemEventType mOpCode;
        private int mSeconds;
        private ushort mDataSz;
        /// <summary>
        /// Optional millisecond value. When it is unset, Milliseconds is derived from the seconds.
        /// </summary>
        private int? mMsecs = null;

		/// <summary>
		/// Built this way, the header has elapsed seconds of 0.
		/// </summary>
		internal RecordHeader(CdrSystemEventType op_code, ushort data_size)
		{
		    mOpCode = op_code;
		    mDataSz = data_size;
		}

        /// <summary>
        /// Checks that all 8 bytes lie inside the buffer before reading anything. An opcode that
        /// the enum does not define is logged and thrown. On success offset moves forward by
        /// exactly 8.
        /// </summary>
        internal RecordHeader(byte[] buf, ref int offset)
        {
            if (buf == null)
                throw new ArgumentNullException("buf");
            if (offset < 0 || offset + HeaderSize > buf.Length)
                throw new DeserializationException("some data falls outside of buffer", buf, offset);
            ushort op = BigEndian.ToUInt16(buf, ref offset);
            if (Enum.IsDefined(typeof(CdrSystemEventType), op))
            {
                mOpCode = (CdrSystemEventType)op;
            }
            else
            {
                LanmeBexException hse = new LanmeBexException("Invalid CrdSystemEventType op_code {0} in RecordHeader ", op);
                TraceLog.LogException(hse);
                throw hse;
            }
            mSeconds = BigEndian.ToInt32(buf, ref offset);
            mDataSz = BigEndian.ToUInt16(buf, ref offset);
        }

        internal virtual void Serialize(Stream s)
        {
            s.Write(BigEndian.GetBytes((ushort)mOpCode), 0, 2);
            s.Write(BigEndian.GetBytes(mSeconds), 0, 4);
            s.Write(BigEndian.GetBytes(mDataSz), 0, 2);
        }

        internal CdrSystemEventType OpCode
        {
            get { return mOpCode; }
        }

        internal int ElapsedSeconds
        {
            get { return mSeconds; }
        }

        internal ushort DataSize
        {
            get { return mDataSz; }
        }

        /// <summary>
        /// Unless SetMsecs was called, 12 elapsed seconds give 12000.
        /// </summary>
        internal int Milliseconds
        {
            get { return mMsecs ?? (1000 * ElapsedSeconds); }
        }

        internal void SetMsecs(int msecs)
        {
            mMsecs = msecs;
        }

        /// <summary>
        /// Rebases the time so it counts from reference_time. For example, 500 with a reference of
        /// 480 gives 20, and an earlier event can become negative.
        /// </summary>
        internal void AdjustElapsedSecondsToNewReferenceTime(int reference_time)
        {
            mSeconds -= reference_time;
        }

        public override string ToString()
        {
            // Shows the seconds padded to six columns, the opcode as a number and as a name, and
            // the data size.
            return string.Format("{0,6:d}: {1}={2}, sz={3}", mSeconds, (ushort)mOpCode, mOpCode, mDataSz);
        }
    }
}
