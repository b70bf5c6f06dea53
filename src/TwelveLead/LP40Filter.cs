namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Low-pass filter, 40 Hz corner.
    /// </summary>
    internal sealed class LP40Filter : BiquadFilter
    {
        public LP40Filter(int sampling_freq)
            : base(sampling_freq, 40, false)
        {
        }
    }
}
