namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A CPR compression.
	/// </summary>
	public interface ICprCompressionEvent : ICprEvent
	{
		bool Leaning { get; }
		IMeasurement Depth { get; }
	}
}
