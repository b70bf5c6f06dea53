using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Wfdb
{
	/// <summary>
	/// Layout segment record, carries some initial values like
	/// first sample of the leads, gain etc
	/// </summary>
	internal class LayoutSegmentRecord : Record
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">record name</param>
		/// <param name="leads">leads, accumulated from the beginning of the collection</param>
		public LayoutSegmentRecord(string name, ECGDataSegmentCollection leads):
		base(name)
		{
			// The first segment supplies the sample rate for the whole record, so an empty
			// collection fails at serialization.
			mLeads = leads;
		}

        protected override void SerializeInner(TextWriter w, IErXmlFileSet fs)
	    {
		    base.SerializeInner(w, fs);
		    w.WriteLine("# layout segment record");
		    w.WriteLine("{0} {1} {2} 0", mName, mLeads.Count, mLeads[0].SampleRate);
		    w.WriteLine("# leads:"); // for debug
		    for(int i = 0; i < mLeads.Count; i++)
		    {
			    IECGDataSegment lead = mLeads[i];
			    string name = ECGLeadLUT.LookupAsciiName(lead.LeadID);
			    decimal gain = 0;
			    // Gain is the reciprocal of the LSB size. Example: an LSBUnit of 0.005 gives a
			    // gain of 200 units per count. A zero LSB writes a gain of 0 instead of dividing
			    // by zero.
			    if(lead.LSBUnit != 0)
				    gain = 1 / lead.LSBUnit;
			    w.WriteLine("~ {0} {1}/{2} {3} {4} {5} {6} {7} {8}",
						    0,
						    gain.ToString(System.Globalization.CultureInfo.InvariantCulture), lead.Unit,
						    0, // first sample }
						    0, // checksum }
						    0, // bsize... default to 0
						    0, // sampling frequency skew }
						    0, // byte offset }
						    name // desc
						    );
            }
        }

		private ECGDataSegmentCollection mLeads;
	}
}
