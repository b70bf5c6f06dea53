using System;

using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// 	The HS1_Retrieve client data retreive stuct  decodes the dta 
	/// that gets extracted out from air while configurations.
    /// The decode is done exactly as described in the send_retrieve_info api 
	/// section 2.5.2 in CDR API document.
	/// The receiving end is the File Access Service- FAS
	/// </summary>
	internal class HS1_Retrieve : HS1_BaseStruct
	{
		private const int DATE_LENGTH = 7;
        private const int TIME_LENGTH = 7;		
		private const int EXT_LENGTH = 4;
		/// <summary>
		/// 2 + 7 + 7 + 4 = 20 bytes: a two-byte prefix, then the ASCII date, the ASCII time and a
		/// 4-byte extension that is never read.
		/// </summary>
		private const int DataLength = 2 + DATE_LENGTH + TIME_LENGTH + EXT_LENGTH; 

		/// <summary>
		/// Constructs and decodes an instance of HS1_Retrieve
		/// </summary>
		/// <param name="ev_data">The retrieval event data to decode</param>
		public HS1_Retrieve(byte[] ev_data)
		{
			// Only this constructor checks the length. The serialization overload trusts that the
			// buffer holds the record at the given offset.
			CheckDataLength(DataLength, ev_data);
            TimeOfRetrieve = Decode(ev_data, 0);
		}

		#region For Serialization
		/// <summary>
		/// Constructs and decodes an instance of HS1_Retrieve
		/// </summary>
		/// <param name="buf">The buffer containing retrieval event</param>
		/// <param name="offset">The initial position of event in the buffer to decode</param>
		public HS1_Retrieve(byte[] buf, int offset)
		{
			// No length check is made here, so a short buffer fails inside the string reader
			// rather than in CheckDataLength.
			TimeOfRetrieve = Decode(buf, offset);
		}

		private DateTime? Decode(byte[] ev_data, int offset)
		{
			// Skip the two-byte prefix so the date starts at offset + 2 and the time at offset +
			// 9.
			offset += 2;
			string d = SerializationUtil.DeserializeAsciiString(ev_data, ref offset, DATE_LENGTH);
			string t = SerializationUtil.DeserializeAsciiString(ev_data, ref offset, TIME_LENGTH);	
			// The result is null when the strings cannot be turned into a time, so TimeOfRetrieve
			// must be tested for a value before use.
			return DataRequestFile.DecodeRetrievalDateTime(d, t);
		}
		#endregion

		/// <summary>
		/// Date and Time of Retrieval  in UTC(Coordinated Universal Time).
		/// Please check that the nullable DateTime object too TOR has non null value before accessing it.
		/// </summary>
		public readonly DateTime? TimeOfRetrieve;
	}
}
