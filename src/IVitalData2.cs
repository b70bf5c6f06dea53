/*
 * Declares a segment of sampled vital values with its times, sample rate, source lead and unit.
 * The values are read through GetData overloads that return floats paired with a per-sample
 * status.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    /// <summary>
    /// Valid is 0, so it is the default status.
    /// </summary>
    public enum VitalSampleStatus
    {
        Valid,
        Questionable,
        Invalid,
        NotRecorded
    }

    public interface IVitalDataSegment
    {
        int StartTime { get; }
        int EndTime { get; }

        int SampleRate { get; }
        int NSamples { get; }

        int SourceLeadID { get; }
        MeasurementUnit Unit { get; }

        int SegmentID { get; }

        int GetData(int offset, int count, out float[] data, out VitalSampleStatus[] data_status);
        int GetData(int offset, int count, ref float[] data, ref VitalSampleStatus[] data_status, int out_offset);
        int GetData(int offset, ref float[] data, ref VitalSampleStatus[] data_status);
    }
}
