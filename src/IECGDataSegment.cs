namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A run of samples of one ECG lead; NSamples at SampleRate span from StartTime to EndTime.
	/// </summary>
	public interface IECGDataSegment
	{
		int StartTime { get; }
		int EndTime { get; }
		int SampleRate { get; }
		int NSamples { get; }
		int LeadID { get; }
		int ChannelID { get; }
		int SegmentID { get; }
		int BitsPerSample { get; }
		MeasurementUnit Unit { get; }

		/// <summary>
		/// The value of one count in Unit.
		/// </summary>
		decimal LSBUnit { get; }

		decimal ScaleMax { get; }
		decimal ScaleMin { get; }

		/// <summary>
		/// The out form hands back a new array; the ref forms fill the caller's, from out_offset on.
		/// </summary>
		int GetData(int offset, int count, out int[] data);

		int GetData(int offset, int count, ref int[] data, int out_offset);
		int GetData(int offset, ref int[] data);
	}
}
