namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// HS1 event types cast to MonitorEventType: the same code as the MonitorEventType of the same event.
	/// </summary>
	internal enum DTMonitorProEventType : short
	{
		analysisTimeOut = (short)MonitorEventType.analysisTimeout,
		analyzingStopped = (short)MonitorEventType.analysisStopped,
		chargerDisarmed = (short)MonitorEventType.disarmed,
		escapePet = (short)MonitorEventType.modeSwitchAED,
		pet = (short)MonitorEventType.modeSwitchTraining,
		shockAdvised = (short)MonitorEventType.shockAdvised,
		shockInitiatedPressed = (short)MonitorEventType.shockInitiated,
		analyzedByAllDataBuffers = (short)MonitorEventType.shockDecision,
		dataBufferAvailable = (short)MonitorEventType.analysisBuffer,
		electrodesLeadsInstalled = (short)MonitorEventType.padsConnected,
		electrodesLeadsRemoved = (short)MonitorEventType.padsDisconnected,
		shockButton_NotPressed = (short)MonitorEventType.shockButtonNotPressed
	}
}
