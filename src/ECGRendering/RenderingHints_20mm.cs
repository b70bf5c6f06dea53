/*
 * Supplies fixed strip scaling that ECGStripSegment reads for its grid size, trace position and
 * baseline.
 */
namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
    /// <summary>
    /// Default rendering hints: 20 mm/second, -2 to +2 mV over 40 mm (10 mm/mV).
    /// </summary>
    public class RenderingHints_20mm : IRenderingHints
    {
        public float Xmsec_per_mm
        {
            get { return 50f; }
        }

        public float Ymax
        {
            get { return 2f; }
        }

        public float Ymin
        {
            get { return -2f; }
        }

        /// <summary>
        /// In DrawTrace a 1 mV sample lands 1 / 0.1 = 10 mm above the baseline.
        /// </summary>
        public float Yunit_per_mm
        {
            get { return 0.1f; }
        }

        public int Yheight_mm
        {
            get { return 40; }
        }

        /// <summary>
        /// Baseline sits this far below the grid top; horizontal grid lines are counted from it.
        /// </summary>
        public int Ymax_mm
        {
            get { return 20; }
        }

        public int Ymin_mm
        {
            get { return -20; }
        }

        public string Yunit
        {
            get { return MeasurementUnit.mV.ToString(); }
        }
    }
}
