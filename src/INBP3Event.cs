namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A non-invasive blood pressure reading recorded as an event.
	/// </summary>
	public interface INBP3Event : IBP3Event, INBP3
	{
	}
}
