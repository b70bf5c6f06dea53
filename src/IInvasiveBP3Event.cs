namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// An invasive blood pressure reading recorded as an event.
	/// </summary>
	public interface IInvasiveBP3Event : IBP3Event
	{
	}
}
