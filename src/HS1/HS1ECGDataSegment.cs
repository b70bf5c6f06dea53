/*
 * Serves ECG samples from the case's "d06" file in filtered form: GetData widens the requested
 * range to the raw samples the filter needs, reads them through the unfiltered base class, then
 * filters them into the caller's buffer.
 */
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    /// <summary>
    /// Class ECGDataSegment.
    /// </summary>
    internal class HS1ECGDataSegment : HS1UnfilteredECGDataSegment 
	{
		public HS1ECGDataSegment(HS1IncidentCase incident_case, int seg_id) : this(incident_case, seg_id, incident_case.GetDataFilename("d06"))
		{
		}
		
		protected HS1ECGDataSegment(IncidentCase incident_case, int seg_id, string data_file_name) : base(incident_case, seg_id, data_file_name)
		{
			mChannelID	= 0;
			mLeadID		= 128;
		}

		protected HS1ECGDataSegment(HS1ECGDataSegment another) : base(another)
		{
		}

		public override bool IsProprietary
		{
			get { return false; }
		}

		public override int GetData(int offset, int count, ref int[] data, int out_offset)
		{
			CheckGetDataArguments(offset, ref count, data, out_offset);
			int before_start, need_count, filter_offset, filter_count;
			// Gives the raw range to read (before_start, need_count) and where the requested
			// output lies inside it (filter_offset, filter_count).
			ECG200Filter.GetDataBracket(mNSamples, offset, count, out before_start, out need_count, out filter_offset, out filter_count);
			if (filter_count > 0)
			{
				int[] need_data = new int[need_count];
				int have_count = base.GetData(before_start, need_count, ref need_data, 0);
				// The count returned comes from the filter, so a short raw read can yield fewer
				// samples than requested.
				have_count = ECG200Filter.Apply(need_data, have_count, filter_offset, filter_count, data, out_offset);
				return have_count;
			}
			// Nothing is written when the bracket leaves no samples to filter.
			return 0;
		}
		
		public override IECGDataSegment_Internal IntelligentClone()
		{
			return new HS1ECGDataSegment(this);
		}

		public override long SerializeECGData(IErXmlFileSet fileset, out string file_name)
		{
			// Saves the data under the "padsFiltered" name.
			return SerializeECGData(fileset, "padsFiltered", out file_name);
		}
    }
}
