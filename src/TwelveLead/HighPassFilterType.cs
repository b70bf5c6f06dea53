/*
 * High-pass filter settings as ints: HP_None 0, then HP005 1, HP015 2, HP050 3.
 */
namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	internal enum HighPassFilterType : int
	{
		HP_None=0,
		HP005,
		HP015,
		HP050,
	}
}
