namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A non-invasive blood pressure alarm.
	/// </summary>
	public interface INBP3AlarmEvent : IBP3AlarmEvent
	{
	}
}
