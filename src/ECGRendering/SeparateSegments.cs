namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
    /// <summary>
    /// Layout mode that gives every data segment its own strips, without splicing.
    /// </summary>
    public class SeparateSegments : ECGLayoutMode
    {
        /// <summary>
        /// See ECGLayoutMode.StripLength for the meaning of strip_length.
        /// </summary>
        public SeparateSegments(int strip_length) : base(false, strip_length)
        {
        }
    }
}
