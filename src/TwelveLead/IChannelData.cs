namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	/// <summary>
	/// ECG waveform datas on a channel
	/// </summary>
	internal interface IChannelData
	{
		/// <summary>
		/// The index of this channel
		/// </summary>
		int ChannelIndex { get; }
		/// <summary>
		/// Number of samples in the channel waveform data
		/// </summary>
		int NSamples { get; }
		/// <summary>
		/// Check if all waveform data is valid
		/// </summary>
		/// <param name="start_sample"></param>
		/// <param name="n_samples"></param>
		/// <returns></returns>
		bool AreDataValid(int start_sample, int n_samples);
		/// <summary>
		/// All sampling data in the channel
		/// </summary>
		short[] Data { get; }

		/// <summary>
		/// Get raw waveform data
		/// </summary>
		/// <param name="start_sample"></param>
		/// <param name="n_samples"></param>
		/// <returns></returns>
		short[] GetData(int start_sample, int n_samples);
		/// <summary>
		/// LSB/uV = Gain/5, Gain is the displaying gain;
		/// </summary>
		float Gain { get; }
		/// <summary>
		/// Eg.  0.500 means a absolute voltage data is in uV of this sample is equal to (0.5 * raw_value).
		/// </summary>
		float LSBuv { get; }
		/// <summary>
		/// Eg.   Absolute voltage value in uV for a sample index at 2 equal to ((float) channel.getData( 2, 1)[0]) * channel.getLSBuV()
		/// </summary>
		/// <param name="start_sample"></param>
		/// <param name="n_samples"></param>
		/// <returns></returns>
		float[] GetScaledData(int start_sample, int n_samples);
	}
}
