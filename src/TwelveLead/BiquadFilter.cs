using System;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    /// <summary>
    /// Second-order IIR section (Butterworth low-pass or notch, unity gain at DC) run forward then
    /// backward, so the filtered samples keep their phase; a low-pass halves the amplitude at its
    /// corner. A corner at or above half the sampling rate leaves the samples unchanged.
    /// </summary>
    internal abstract class BiquadFilter : Filter
    {
        private const double NOTCH_Q = 10.0;
        private readonly bool mPassThrough;
        private readonly double mB0, mB1, mB2, mA1, mA2;

        protected BiquadFilter(int sampling_rate, double freq_hz, bool notch)
        {
            mPassThrough = sampling_rate <= 2 * freq_hz;
            if (mPassThrough)
            {
                return;
            }
            double w0 = 2 * Math.PI * freq_hz / sampling_rate;
            double cos_w0 = Math.Cos(w0);
            double alpha = Math.Sin(w0) / (2 * (notch ? NOTCH_Q : Math.Sqrt(0.5)));
            double a0 = 1 + alpha;
            if (notch)
            {
                mB0 = mB2 = 1 / a0;
                mB1 = -2 * cos_w0 / a0;
            }
            else
            {
                mB0 = mB2 = (1 - cos_w0) / 2 / a0;
                mB1 = (1 - cos_w0) / a0;
            }
            mA1 = -2 * cos_w0 / a0;
            mA2 = (1 - alpha) / a0;
        }

        public override void Apply(Int16[] data, int offset, int len)
        {
            if (mPassThrough || len <= 0)
            {
                return;
            }
            double[] x = new double[len];
            for (int i = 0; i < len; i++)
            {
                x[i] = data[offset + i];
            }
            Pass(x, 0, 1);
            Pass(x, len - 1, -1);
            for (int i = 0; i < len; i++)
            {
                data[offset + i] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(x[i])));
            }
        }

        /// <summary>
        /// The state starts as if the first sample had always been there, so a baseline offset
        /// gives no start-up step.
        /// </summary>
        private void Pass(double[] x, int start, int step)
        {
            double x1 = x[start], x2 = x1, y1 = x1, y2 = x1;
            for (int n = 0, i = start; n < x.Length; n++, i += step)
            {
                double x0 = x[i];
                double y0 = mB0 * x0 + mB1 * x1 + mB2 * x2 - mA1 * y1 - mA2 * y2;
                x2 = x1;
                x1 = x0;
                y2 = y1;
                y1 = y0;
                x[i] = y0;
            }
        }
    }
}
