namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// ECG channel ids; Case is the channel of the unfiltered pads ECG (4, as for FR2).
	/// </summary>
	internal enum ECGChannels
	{
		Case = 4
	}
}
