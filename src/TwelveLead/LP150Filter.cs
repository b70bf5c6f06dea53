namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Low-pass filter, 150 Hz corner.
    /// </summary>
    internal sealed class LP150Filter : BiquadFilter
    {
        public LP150Filter(int sampling_freq)
            : base(sampling_freq, 150, false)
        {
        }
    }
}
