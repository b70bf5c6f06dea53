namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A pacer output alarm.
	/// </summary>
	public interface IPacerOutputAlarmEvent : IPacerAlarmEvent
	{
		decimal Output { get; }
		decimal Current { get; }
	}
}
