namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// An apnea alarm.
	/// </summary>
	public interface IApneaAlarmEvent : IAlarmEvent
	{
		IMeasurement ApneaLimit { get; }
		IRespiratoryRate RespRate { get; }
	}
}
