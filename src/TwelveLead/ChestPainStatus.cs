/*
 * Chest pain status codes, numbered implicitly: unknown 0, none 1, primary 2, secondary 3.
 */
namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	internal enum ChestPainStatus : int
	{
		//Symptom Constants
		unknown,
		none,
		primary,
		secondary
	}
}
