/*
 * Decodes incident information through the SCPLite reader, changing only how the software version
 * is formatted.
 */
using System.IO;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.SCPLite;

namespace Zentevik.LanmeBex.DataSDK.FR2
{
	internal class FR2IncidentInformation : SCPLiteIncidentInformation
	{
		public FR2IncidentInformation ( string file_name ) : base ( file_name ) { }

		public FR2IncidentInformation ( Stream s ) : base ( s ) { }

		/// <summary>
		/// Reads up to three bytes as text and inserts a dot before the last character, so "123"
		/// becomes "12.3"; a single character is returned unchanged.
		/// </summary>
		protected override string ProcessSwVersion ( byte [] data )
		{
			string sv = AsciiEncoderUtil.GetStringNoNullCharTrimmed ( data, 0, 3 );

			if ( sv.Length > 1 )
			{
				sv = sv.Insert ( sv.Length - 1, "." );
			}

			return sv;
		}
	}
}
