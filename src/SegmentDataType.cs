/*
 * Segment data kinds. ECGData, at ordinal 0, is the default value.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    public enum SegmentDataType
    {
        ECGData,
        PCIData,
        AudioData
    }
}
