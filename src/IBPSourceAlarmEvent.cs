namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// An alarm about a blood pressure source.
	/// </summary>
	public interface IBPSourceAlarmEvent : IAlarmEvent
	{
		BPSource Source { get; }
	}
}
