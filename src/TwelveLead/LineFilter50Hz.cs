namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Notch filter taking out 50 Hz mains interference.
    /// </summary>
    internal sealed class LineFilter50Hz : BiquadFilter
    {
        public LineFilter50Hz(int sampling_freq)
            : base(sampling_freq, 50, true)
        {
        }
    }
}
