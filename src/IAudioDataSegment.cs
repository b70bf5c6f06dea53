using System.IO;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A recorded stretch of audio from StartTime to EndTime.
	/// </summary>
	public interface IAudioDataSegment
	{
		int StartTime { get; }
		int EndTime { get; }
		int SegmentID { get; }
		int SampleRate { get; }
		int BitsPerSample { get; }
		AudioFormat EncodingFormat { get; }
		Stream DataStream { get; }
	}
}
