/*
 * ECG-start segment event with a fixed sampling frequency of 128; it keeps the sector count and
 * use count, cast from uint to int, in its own fields.
 */
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class HS1StartRecordingEvent : StartOfSegmentEvent
	{
		int mUseCount = -1;
		int mCount = -1;

		public HS1StartRecordingEvent(uint count, uint use_count)
			: base(MonitorEventType.ecgStart, SegmentDataType.ECGData, 128/*sampling_frequency*/, 0)
		{
			mUseCount = (int)use_count;
			mCount = (int)count;
		}
	}
}
