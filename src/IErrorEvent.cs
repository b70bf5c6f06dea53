namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A device error.
	/// </summary>
	public interface IErrorEvent : IMonitorEvent
	{
		uint ErrorCode { get; }
		string ErrorText { get; }
	}
}
