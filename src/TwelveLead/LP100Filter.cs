namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Low-pass filter, 100 Hz corner.
    /// </summary>
    internal sealed class LP100Filter : BiquadFilter
    {
        public LP100Filter(int sampling_freq)
            : base(sampling_freq, 100, false)
        {
        }
    }
}
