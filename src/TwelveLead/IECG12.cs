namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	/// <summary>
	/// Contains all parts of the 12-Lead ECG xml document.
	/// </summary>
	internal interface IECG12
	{
		/// <summary>
		/// Number of channels, including 12-Lead, Rhythm and non-diagnostic channels
		/// </summary>
		int NChannels { get; }
		/// <summary>
		/// Number of Rhythm channels
		/// </summary>
		int NRhythmChannels { get; }
		/// <summary>
		/// Retrieve Rhythm channel, Value = -1 means the channel is not available
		/// </summary>
		/// <param name="rhythm_index"></param>
		/// <returns></returns>
		int RhythmChannel(int rhythm_index);
		/// <summary>
		/// Retrieve 12-Lead channel, Value = -1 means the channel is not available
		/// </summary>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		int TwelveLeadChannel(int row, int column);
		/// <summary>
		/// Retrieve sample data for a channel
		/// </summary>
		/// <param name="channel_index"></param>
		/// <returns></returns>
		IChannelData ChannelData(int channel_index);
		/// <summary>
		/// Retrieve lead name from the channel index
		/// </summary>
		/// <param name="channel_index"></param>
		/// <returns></returns>
		string LeadName(int channel_index);
		/// <summary>
		/// Filter settings
		/// </summary>
		string Filters { get; }

		/// <summary>
		/// Sample rate.  Eg.  500 mean 500 Hz rate
		/// </summary>
		int SamplingRate { get; }
		/// <summary>
		/// How many rows used in 12-Lead display
		/// </summary>
		int NRows { get; }
		/// <summary>
		/// How many columns used in 12-Lead display
		/// </summary>
		int NColumns { get; }

		/// <summary>
		/// Gain in per-lead mode;  Eg. 10 means 10 mm/mV gain setting is used.
		/// </summary>
		float LeadGain { get; }
		/// <summary>
		/// Gain in group mode;  Eg. 5 means 5 mm/mV gain setting is used.
		/// </summary>
		float GroupGain { get; }
	}
}
