namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
    /// <summary>
    /// How ECG strips are laid out: margins, label areas and spacing in millimetres, the strip
    /// length and whether the segments of a channel are spliced into one run.
    /// </summary>
    public class ECGLayoutMode
    {
        private static readonly ECGLayoutMode sDefaultLayoutMode = new SeparateSegments(0);
        private readonly bool mSplice;
        private readonly int mStripLength;

        /// <summary>
        /// A strip_length below zero gives one strip per segment or time range, zero stretches
        /// strips to the available width, above zero is a fixed length in mm.
        /// </summary>
        protected ECGLayoutMode(bool splice, int strip_length)
        {
            mSplice = splice;
            mStripLength = strip_length < 0 ? -1 : strip_length;
        }

        /// <summary>
        /// Separate segments, strips stretched to the available width.
        /// </summary>
        public static ECGLayoutMode DefaultLayoutMode
        {
            get { return sDefaultLayoutMode; }
        }

        /// <summary>
        /// True when the segments of a channel are laid out as one run from the first start to the last end.
        /// </summary>
        public bool Splice
        {
            get { return mSplice; }
        }

        /// <summary>
        /// Strip length in mm: -1 one strip per segment or time range, 0 stretch to width, else fixed.
        /// </summary>
        public int StripLength
        {
            get { return mStripLength; }
        }

        public float LeftMargin_mm
        {
            get { return 5f; }
        }

        public float RightMargin_mm
        {
            get { return 5f; }
        }

        public float TopMargin_mm
        {
            get { return 5f; }
        }

        public float BottonMargin_mm
        {
            get { return 5f; }
        }

        /// <summary>
        /// Width of the lead label area left of each strip.
        /// </summary>
        public float LeftLabelWidth_mm
        {
            get { return 15f; }
        }

        /// <summary>
        /// Height of the time and event label area under each strip.
        /// </summary>
        public float BottomLabelHeight_mm
        {
            get { return 5f; }
        }

        public float InterStripSpace_mm
        {
            get { return 3f; }
        }

        /// <summary>
        /// Minor grid step in mm; every fifth line is a major one.
        /// </summary>
        public int MinorGridIncrement_X
        {
            get { return 1; }
        }

        public string DefaultFontName
        {
            get { return "Arial"; }
        }

        /// <summary>
        /// Header and footer font size in points.
        /// </summary>
        public float HeaderFooterFontSize
        {
            get { return 10f; }
        }
    }
}
