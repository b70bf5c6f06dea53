namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A 12-lead ECG was deleted.
	/// </summary>
	public interface ITwelveLeadDataDeletedEvent : IMonitorEvent
	{
		/// <summary>
		/// The file of the deleted 12-lead data.
		/// </summary>
		string Filename { get; }
	}
}
