namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// HS1 event types cast to MonitorEventType: the same code where MonitorEventType has the same
	/// event, otherwise a code from 1000 on that no MonitorEventType uses.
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
		analyzedByAllDataBuffers = 1000,
		dataBufferAvailable = 1001,
		electrodesLeadsInstalled = 1002,
		electrodesLeadsRemoved = 1003,
		shockButton_NotPressed = 1004
	}
}
