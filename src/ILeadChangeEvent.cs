namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The displayed ECG lead was changed.
	/// </summary>
	public interface ILeadChangeEvent : IECGStatusEvent
	{
		int LeadID { get; }
	}
}
