namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The alarm limits of a blood pressure were set.
	/// </summary>
	public interface IBPSetLimitsEvent : ISetVitalLimitsEvent
	{
		BPType BPReadingType { get; }
		BPSource SourceOfBP { get; }
	}
}
