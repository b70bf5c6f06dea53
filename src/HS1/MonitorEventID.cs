namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// HS1 monitor event ids; each is the code of the same event in MonitorEventType.
	/// </summary>
	internal enum MonitorEventID : short
	{
		MON_HS1_ANALYSIS_BUFFER = (short)MonitorEventType.analysisBuffer,
		MON_HS1_CARTRIDGE_INSTALLED = (short)MonitorEventType.cartridgeInstalled
	}
}
