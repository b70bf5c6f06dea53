namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Notch filter taking out 60 Hz mains interference.
    /// </summary>
    internal sealed class LineFilter60Hz : BiquadFilter
    {
        public LineFilter60Hz(int sampling_freq)
            : base(sampling_freq, 60, true)
        {
        }
    }
}
