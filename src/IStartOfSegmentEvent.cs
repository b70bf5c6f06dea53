namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A data segment starts.
	/// </summary>
	public interface IStartOfSegmentEvent : IMonitorEvent
	{
		SegmentDataType DataType { get; }
		int LeadID { get; }
		int SampleIndex { get; }
	}
}
