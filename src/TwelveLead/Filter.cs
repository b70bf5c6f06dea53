/*
 * Provides the filter base class and an integer-only, first-order high-pass filter with three
 * preset corners. Every Apply overload ends in the abstract Apply(data, offset, len). The
 * high-pass filter implements it by filtering the span in place forwards and then backwards, so
 * the combined result has no phase delay.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    internal abstract class Filter : IFilter
    {
        #region IFilter

        public abstract void Apply(Int16[] data, int offset, int len);
        /// <summary>
        /// A null array is ignored here; the (data, len) overload passes it on unchanged.
        /// </summary>
        public virtual void Apply(Int16[] data)
        {
            if (data != null)
            {
                Apply(data, 0, data.Length);
            }
        }

        public virtual void Apply(Int16[] data, int len)
        {
            Apply(data, 0, len);
        }
        #endregion
    }

    internal abstract class HighPassIIRFilter : Filter
    {
        #region HighPassIIRFilter
        /// <summary>
        /// Samples are scaled by 16 inside the filter so the integer state keeps four fractional
        /// bits; outputs are rounded back down.
        /// </summary>
        private const int PRE_MULT = 16;
        private readonly int mK;
        private int mYn_1;
        private int mZn_1;

        protected HighPassIIRFilter(int sampling_freq, double corner_freq)
        {
            // mK is the time constant in samples, fs / (6.28 fc) rounded: the HP050 corner at 250
            // Hz gives 250 / 2.0209 = 123.7, so 124.
            mK = (int)(((double)sampling_freq / (6.28 * corner_freq)) + 0.5);
        }

        #endregion

        #region IFilter
        public override void Apply(Int16[] data, int offset, int len)
        {
            // The forward pass seeds the baseline with the first sample, so the first output is 0
            // rather than a jump. The backward pass then starts from a baseline of 0 on the
            // already filtered data, and each call reseeds both.
            Initialize(data[offset]);
            FilterForward(data, offset, len);

            Initialize(0);
            FilterBackward(data, offset, len);
        }
        #endregion

        private void FilterBackward(Int16[] data, int offset, int len)
        {
            int yn_1 = mYn_1;
            int zn_1 = mZn_1;

            offset += len - 1;
            while (len-- > 0)
            {
                int xn = PRE_MULT * data[offset];
                if (yn_1 > 0)
                {
                    yn_1 += mK / 2;
                }
                else
                {
                    yn_1 -= mK / 2;
                }

                // z accumulates y / K as a running baseline and y = x - z is the high-passed
                // value; adding plus or minus K/2 to y before dividing rounds the step to nearest.
                zn_1 += yn_1 / mK;
                yn_1 = xn - zn_1;
                if (yn_1 > 0)
                {
                    // Adding plus or minus 8 before dividing by 16 rounds the scaled result to the
                    // nearest integer.
                    data[offset] = (short)((yn_1 + (PRE_MULT / 2)) / PRE_MULT);
                }
                else
                {
                    data[offset] = (short)((yn_1 - (PRE_MULT / 2)) / PRE_MULT);
                }
                offset--;
            }
            mYn_1 = yn_1;
            mZn_1 = zn_1;
        }

        private void FilterForward(Int16[] data, int offset, int len)
        {
            int yn_1 = mYn_1;
            int zn_1 = mZn_1;

            while (len-- > 0)
            {
                int xn = PRE_MULT * data[offset];
                if (yn_1 > 0)
                {
                    yn_1 += mK / 2;
                }
                else
                {
                    yn_1 -= mK / 2;
                }

                zn_1 += yn_1 / mK;
                yn_1 = xn - zn_1;
                if (yn_1 > 0)
                {
                    data[offset] = (short)((yn_1 + (PRE_MULT / 2)) / PRE_MULT);
                }
                else
                {
                    data[offset] = (short)((yn_1 - (PRE_MULT / 2)) / PRE_MULT);
                }
                offset++;
            }
            mYn_1 = yn_1;
            mZn_1 = zn_1;
        }



        private void Initialize(Int16 x0)
        {
            mYn_1 = 0;
            mZn_1 = x0 * PRE_MULT;
        }
    }

    /// <summary>
    /// IIR High Pass Filter, 0.05 Hz@250Hz
    /// </summary>
    internal sealed class HP005Filter : HighPassIIRFilter
    {
        public HP005Filter(int sampling_freq)
            : base(sampling_freq, 0.03218)
        {
        }
    }

    /// <summary>
    /// IIR High Pass Filter, 0.15 Hz@250Hz
    /// </summary>
    internal sealed class HP015Filter : HighPassIIRFilter
    {
        public HP015Filter(int sampling_freq)
            : base(sampling_freq, 0.09654)
        {
        }
    }

    /// <summary>
    /// IIR High Pass Filter, 0.50 Hz@250Hz
    /// </summary>
    internal sealed class HP050Filter : HighPassIIRFilter
    {
        public HP050Filter(int sampling_freq)
            : base(sampling_freq, 0.3218)
        {
        }
    }
}
