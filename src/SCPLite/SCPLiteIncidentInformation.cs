/*
 * Decodes an SCPLite incident-information section from a file or a stream into an incident id, a
 * case date and time, elapsed milliseconds, a character-set code and device info. Decode first
 * skips the section header. It then reads tag-length-value fields until the end tag, the end of
 * the stream or a failed read, and keeps only the tags it needs. Subclasses can change how tags
 * are read, how the software version is formatted and how the model number is handled.
 */
using System;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
	internal class SCPLiteIncidentInformation
	{
		public SCPLiteIncidentInformation ( string file_name )
		{
			using ( FileStream fs = File.OpenRead ( file_name ) )
			{
				Decode ( fs );
			}
		}

		public SCPLiteIncidentInformation ( Stream s )
		{
			Decode ( s );
		}

		void Decode ( Stream s )
		{
			// The result is discarded; the header object is created only for its reading of the
			// stream before the tags.
			new SCPLiteSectionHeader ( s );

			byte [] date_bytes = null;

			byte [] time_bytes = null;

			bool is_end_section = false;

			bool has_err = false;

			do
			{
				try
				{
					ushort len;

					byte [] data;

					byte tag = ReadTagField ( s, out len, out data );

					switch ( tag )
					{
						case ( byte ) SCPLiteSpec.IncidentInfoSection.IncidentDate:
							date_bytes = data;
							break;

						case ( byte ) SCPLiteSpec.IncidentInfoSection.IncidentTime:
							time_bytes = data;
							break;

						case ( byte ) SCPLiteSpec.IncidentInfoSection.IncidentID:
							// Null characters are removed and whitespace is trimmed.
							mIncidentID = AsciiEncoderUtil.GetStringNoNullChar ( data ).Trim ();
							break;

						case ( byte ) SCPLiteSpec.IncidentInfoSection.ElapsedTime:
							// Read as a 32-bit integer in the platform's byte order.
							mIncidentElapsedMilliseconds = BitConverter.ToInt32 ( data, 0 );
							break;

						case ( byte ) SCPLiteSpec.IncidentInfoSection.DeviceID:
							ProcessDeviceIdTag ( data );
							break;

						case ( byte ) SCPLiteSpec.IncidentInfoSection.SectionEnd:
							is_end_section = true;
							break;

						#region unused tags
						case ( byte ) SCPLiteSpec.IncidentInfoSection.CaseID:
						case ( byte ) SCPLiteSpec.IncidentInfoSection.EventCode:
						case ( byte ) SCPLiteSpec.IncidentInfoSection.EngineerID:
						case ( byte ) SCPLiteSpec.IncidentInfoSection.SWVersion:
						case ( byte ) SCPLiteSpec.IncidentInfoSection.HWVersion:
						case ( byte ) SCPLiteSpec.IncidentInfoSection.CharSet:
						case ( byte ) SCPLiteSpec.IncidentInfoSection.Language:
						case ( byte ) SCPLiteSpec.IncidentInfoSection.ReleaseLevel:
						case ( byte ) SCPLiteSpec.IncidentInfoSection.ModelNumber:
						#endregion unused tags
							break;
					}
				}
				catch ( EndOfStreamException )
				{
					// Running out of data is treated like the end tag; tags read so far are kept.
					is_end_section = true;
				}
				catch ( Exception )
				{
					// Any other failure, such as a short DeviceID payload, stops the loop; the
					// required-tag check below still runs.
					has_err = true;
				}
			}
			while ( !is_end_section && !has_err );

			// Date, time and incident id are required, and the message lists the numbers of the
			// missing tags.
			if ( date_bytes == null || time_bytes == null || mIncidentID == null )
			{
				string tag_error = ( date_bytes == null ? "25 " : "" )
					+ ( time_bytes == null ? "26 " : "" )
					+ ( mIncidentID == null ? "200 " : "" );

				LanmeBexException ex = new LanmeBexException ( "Incomplete Incident Information, missing tag(s): {0}", tag_error );
				TraceLog.LogException ( ex );

				throw ex;
			}

			// The year is the first date byte plus the second times 256, followed by month and
			// day; the time bytes are hour, minute and second. Invalid values throw here, outside
			// the loop's handlers.
			mCaseTime = new DateTime ( date_bytes [ 0 ] + date_bytes [ 1 ] * 256, date_bytes [ 2 ], date_bytes [ 3 ],
				time_bytes [ 0 ], time_bytes [ 1 ], time_bytes [ 2 ] );
		}

		/// <summary>
		/// Reads a tag byte and a two-byte length of which only one byte is used: the first if it
		/// is nonzero, otherwise the second. So 00 0A and 0A 00 both mean 10, and a length never
		/// exceeds 255. At the end of the stream the tag becomes 255 and the length read throws
		/// EndOfStreamException.
		/// </summary>
		protected virtual byte ReadTagField ( Stream s, out ushort len, out byte [] data )
		{
			byte tag = ( byte ) s.ReadByte ();

			byte [] len_field = new byte [ 2 ];
			if ( s.Read ( len_field, 0, 2 ) != 2 )
			{
				throw new System.IO.EndOfStreamException ( string.Format ( "while reading len field of tag '{0}'", tag ) );
			}
			len = len_field [ 0 ] == 0 ? ( ushort ) len_field [ 1 ] : ( ushort ) len_field [ 0 ];
			data = new byte [ len ];
			if ( len != 0 && s.Read ( data, 0, len ) != len )
			{
				throw new System.IO.EndOfStreamException ( string.Format ( "while reading {0} bytes of data field of tag '{1}'", len, tag ) );
			}

			return tag;
		}

		/// <summary>
		/// Formats three bytes as dotted decimals, so 1, 2, 3 gives "1.2.3".
		/// </summary>
		protected virtual string ProcessSwVersion ( byte [] data )
		{
			return string.Format ( "{0}.{1}.{2}", data [ 0 ], data [ 1 ], data [ 2 ] );
		}

		protected virtual string ProcessModelNumber ( string raw_model_number )
		{
			return raw_model_number;
		}

		/// <summary>
		/// Layout: bytes 0–2 hold the software version, 3–4 the hardware version and 5–6 the
		/// character-set code. From byte 15 comes a serial number ending at the first zero byte,
		/// and the model number follows that zero byte to the end.
		/// </summary>
		void ProcessDeviceIdTag ( byte [] data )
		{
			string sw_ver = ProcessSwVersion ( data );

			mDeviceInfo.SetSwVerison ( sw_ver );

			mDeviceInfo.SetHwVersion ( BitConverter.ToUInt16 ( data, 3 ) );
			mCharSetCode = BitConverter.ToUInt16 ( data, 5 );

			mDeviceInfo.SetLanguage ( mCharSetCode );

			int null_ind = 15;
			for ( ; null_ind < data.Length && data [ null_ind ] != 0; null_ind++ ) { };

			mDeviceInfo.SetSerialNumber ( AsciiEncoderUtil.GetStringNoNullCharTrimmed ( data, 15, null_ind - 15 ) );

			string model_number = AsciiEncoderUtil.GetStringNoNullCharTrimmed ( data, null_ind + 1, data.Length - null_ind - 1 );
			model_number = ProcessModelNumber ( model_number );
			mDeviceInfo.SetModelNumber ( model_number );
		}

		public string IncidentID
		{
			get
			{
				// Joins the serial number and the incident id with a hyphen, so serial S and id 7
				// give "S-7"; FR2CaseCandidate uses this as its case id.
				return string.Format ( "{0}-{1}", mDeviceInfo.SerialNumber, mIncidentID );
			}
		}

		public DateTime IncidentTimestamp 
		{
			get
			{
				return mCaseTime;
			}
		}

		public IDeviceInfo DeviceInfo
		{
			get
			{
				return mDeviceInfo;
			}
		}

		public int IncidentElapsedMilliseconds 
		{
			get
			{
				return mIncidentElapsedMilliseconds;
			}
		}

		public ushort CharSetCode 
		{
			get
			{
				return mCharSetCode;
			}
		}


		string mIncidentID;

		DateTime mCaseTime;

		int mIncidentElapsedMilliseconds;

		ushort mCharSetCode;

		protected SCPLiteDeviceInfo mDeviceInfo = new SCPLiteDeviceInfo ();

		/// <summary>
		/// Matches the ".s01" entry in FR2CaseCandidate's extension list.
		/// </summary>
		public const string FileExtension = ".s01";
	}
}
