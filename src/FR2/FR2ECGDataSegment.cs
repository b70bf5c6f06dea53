using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;


namespace Zentevik.LanmeBex.DataSDK.FR2
{
	/// <summary>
	/// Filtered ECG made from the same .d06 samples by running them through ECG200Filter when read.
	/// </summary>
	internal class FR2ECGDataSegment : FR2UnfilteredECGDataSegment
    {
		public FR2ECGDataSegment(FR2IncidentCase incident_case, int segment_id, int start_msec, 
                                            int n_samples, int file_offset) : base( incident_case, segment_id, start_msec, n_samples, file_offset )
		{
			mLeadID = 128; // not actual Lead I, but the filtered ecg waveform used by FR2 inspector
            mChannelID = 0; // hack, 2nd priority filtered ecg waveform
        }

        /// <summary>
        /// Creates a new instance of FR2ECGDataSegment which is a copy of the instance passed as argument.
        /// Needed during cloning. 
        /// </summary>
        /// <param name="another">The instance to copy.</param>
        protected FR2ECGDataSegment(FR2ECGDataSegment another)
            : base((FR2UnfilteredECGDataSegment)another)
        {
        }
		public override bool IsProprietary
		{
			get { return false; }
		}

        public override int GetData( int offset, int count, ref int[] data, int out_offset )
        {
            CheckGetDataArguments(offset, ref count, data, out_offset);
            int def_offset, fetch_count, def_count, decimation;
            // Works out which raw samples to read and the decimation to use; zero decimation means
            // the request cannot be met and nothing is returned.
            ECG200Filter.GetDataBracket( mNSamples, offset, count, out def_offset, out fetch_count, out def_count, out decimation );
            if( decimation > 0 )
            {
                int[] raw_data = new int[fetch_count];
                // More raw samples than requested may be read so the filter has input on both
                // sides of the range.
                int raw_read = base.GetData( def_offset, fetch_count, ref raw_data, 0 );
                raw_read = ECG200Filter.Apply( raw_data, raw_read, def_count, decimation, data, out_offset );
                return raw_read;
            }
            else
                return 0;
        }

        public override IECGDataSegment_Internal IntelligentClone()
        {
            return new FR2ECGDataSegment(this);
        }

        /// <summary>
        /// Stored with the "padsFiltered" extension so it is kept apart from the unfiltered "pads"
        /// file of the same samples.
        /// </summary>
        public override long SerializeECGData(IErXmlFileSet fileset, out string file_name)
        {
            return SerializeECGData(fileset, "padsFiltered", out file_name);
        }
	}
}
