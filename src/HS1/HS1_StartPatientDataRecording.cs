using System;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	using Impl;
	using Common;
	/// <summary>
	/// This class is to decode "START_PATIENT_DATA_RECORDING".
	/// </summary>
	internal class HS1_StartPatientDataRecording : HS1_BaseStruct
	{
		/// <summary>
		/// Constructs and decodes an instance of StartPatientDataRecording
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		public HS1_StartPatientDataRecording(byte[] ev_data)
			: this(ev_data, 0)
		{
		}

		/// <summary>
		/// Constructs and decodes an instance of HS1_StartPatientDataRecording
		/// </summary>
		/// <param name="ev_data">The buffer contains event data to decode</param>
		/// <param name="offset">The initial position of event in the buffer to decode</param>

		public HS1_StartPatientDataRecording(byte[] ev_data, int offset)
		{
			if (ev_data == null)
			{
				throw new ArgumentNullException("ev_data");
			}

			// An offset equal to Length is allowed through here, so the 12-byte check below is
			// what rejects it.
			if (offset < 0 || offset > ev_data.Length)
			{
				throw new ArgumentOutOfRangeException(
					string.Format("offset = {0}", offset));
			}

			// Three 4-byte fields, Count, Milliseconds and UseCount, need 12 bytes from the
			// offset.
			if (ev_data.Length < offset + 12)
			{
				throw new ArgumentOutOfRangeException(
					string.Format("offset(={0}) +12 > ev_data.Length({1})"
						, offset
						, ev_data.Length));
			}

			Count = BigEndian.ToUInt32(ev_data, ref offset);
			Milliseconds = BigEndian.ToInt32(ev_data, ref offset);
			UseCount = BigEndian.ToUInt32(ev_data, ref offset);
		}

		/// <summary>
		/// Locates first occurrence of EVENT_START_PATIENT_DATA_RECORDING
		/// in buffer within the specified range.
		/// </summary>
		/// <param name="buf">The byte buffer</param>
		/// <param name="offset">
		/// The initial position of the buffer to search for
		/// </param>
		/// <param name="len">
		/// The length of range in the buffer to search in
		/// </param>
		/// <returns>
		/// Returns an  HS1_StartPatientDataRecording if the event is found,
		/// null otherwise
		/// </returns>
		public static HS1_StartPatientDataRecording FindEvent(byte[] buf, int offset, int len)
		{
			if (buf == null)
			{
				throw new ArgumentNullException("buf");
			}

			// Unlike the constructor, this rejects offset == buf.Length, so an empty search range
			// must still start inside the buffer.
			if (!(offset >= 0 && offset < buf.Length)) 
			{
				throw new ArgumentOutOfRangeException(
					string.Format("offset = {0}, buffer length = {1}",
						offset, 
						buf.Length));
			}

			if (!(len >= 0 && offset + len <= buf.Length))
			{
				throw new ArgumentOutOfRangeException(
					string.Format("len - {0}, offset = {1}, buffer length = {2}",
						len, 
						offset, 
						buf.Length));
			}

			int end = offset + len;
			while(offset < end)
			{
				// RecordHeader advances offset past the header, so offset now points at the
				// record's data.
				RecordHeader header = new RecordHeader(buf, ref offset);
				if (header.OpCode == CdrSystemEventType.CDR_EVENT_START_PATIENT_DATA_RECORDING)
				{
					// The data immediately follows the matched header, so it is decoded in place
					// at the current offset.
					HS1_StartPatientDataRecording start_patient_data_rec
						= new HS1_StartPatientDataRecording(buf, offset);
					return start_patient_data_rec;
				}

				// Skip this record's data to reach the next header. A DataSize that runs past end
				// stops the loop, but a zero size on a header-only record still makes progress.
				offset += header.DataSize;
			} // while

			// not found
			return null;
		} // end FindEvent(byte[], int, int)

		/// <summary>
		/// Number of records after this record in the fram memory.
		/// </summary>
		public readonly uint Count;

		/// <summary>
		/// The milliseconds of the event
		/// </summary>
		public readonly int Milliseconds;	

		/// <summary>
		/// The number of patient data recordings segment.
		/// </summary>
		public readonly uint UseCount;
	}
}
