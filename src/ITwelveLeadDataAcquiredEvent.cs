namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A 12-lead ECG was acquired.
	/// </summary>
	public interface ITwelveLeadDataAcquiredEvent : IMonitorEvent
	{
		/// <summary>
		/// The file that holds the 12-lead data.
		/// </summary>
		string Filename { get; }
	}
}
