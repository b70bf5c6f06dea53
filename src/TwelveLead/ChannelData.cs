/*
 * Holds one channel's samples together with its sampling rate, LSB size, gain and a list of time
 * ranges marked as inoperative. Both constructors clone the sample array, so the stored samples
 * are separate from the caller's array and from the source channel. ApplyFilters passes that
 * stored array to each filter in the order given. Data returns the stored array itself, while
 * GetData and GetScaledData return new arrays for a clamped window.
 */
using System;
using Zentevik.LanmeBex.DataSDK.Xml;



namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    internal class ChannelData : IChannelData
    {
        private int mChannelIndex;
        private short[] mData;
        private int mSamplingRate;
        private float mGain = 1.0f;
        private float mLSBuv = 1.0f;

        /// <summary>
        /// Ranges here are compared against sample windows converted to milliseconds in
        /// AreDataValid.
        /// </summary>
        private TimeRangeCollection mInops = new TimeRangeCollection();

        public ChannelData(int chn, short[] data, int sampling_rate, float lsb)
        {
            mChannelIndex = chn;
            mData = (short[])data.Clone();
            mSamplingRate = sampling_rate;
            mLSBuv = lsb;
        }
        public ChannelData(ChannelData another)
        {
            mChannelIndex = another.mChannelIndex;
            mGain = another.mGain;
            mLSBuv = another.mLSBuv;
            mSamplingRate = another.mSamplingRate;
            mInops = new TimeRangeCollection(another.mInops);
            mData = (short[])another.mData.Clone();
        }

        internal void Add(TimeRange r)
        {
            mInops.Add(r);
        }

        internal void ApplyFilters(params IFilter[] filters)
        {
            for (int i = 0; i < filters.Length; i++)
            {
                filters[i].Apply(mData);
            }
        }


        #region IChannelData Members

        public int ChannelIndex
        {
            get { return mChannelIndex; }
        }

        /// <summary>
        /// With no inop ranges this returns true at once. Otherwise the window counts as invalid if
        /// it overlaps any recorded range.
        /// </summary>
        public bool AreDataValid(int start_sample, int n_samples)
        {
            if (mInops.Count > 0)
            {
                // Sample indices become milliseconds with integer division. At 500 Hz, start 250
                // and 500 samples give the range 500 to 1500.
                int tfrom = 1000 * start_sample / mSamplingRate;
                int tto = 1000 * (start_sample + n_samples) / mSamplingRate;
                TimeRange tin = new TimeRange(tfrom, tto);
                for (int i = 0; i < mInops.Count; i++)
                {
                    if (TimeRange.AreOverlap(tin, mInops[i]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public short[] Data
        {
            get { return mData; }
        }

        public int NSamples
        {
            get { return mData.Length; }
        }

        /// <summary>
        /// A negative start or count throws, and a start at or past the end returns an empty array.
        /// The count is clamped to the samples left, so with 1000 samples, start 900 and count 500
        /// return 100 values.
        /// </summary>
        public short[] GetData(int start_sample, int n_samples)
        {
            if (start_sample < 0)
            {
                throw new IndexOutOfRangeException("start_sample");
            }

            if (n_samples < 0)
            {
                throw new ArgumentOutOfRangeException("n_samples");
            }

            if (start_sample >= mData.Length)
            {
                return new short[0];
            }

            n_samples = Math.Min(n_samples, mData.Length - start_sample);
            short[] s = new short[n_samples];
            if (n_samples > 0)
            {
                Array.Copy(mData, start_sample, s, 0, n_samples);
            }
            return s;
        }

        public float Gain
        {
            get
            {
                return mGain;
            }
            // Changing the gain affects only GetScaledData; the raw samples are not altered.
            internal set
            {
                mGain = value;
            }
        }

        public float[] GetScaledData(int start_sample, int n_samples)
        {
            // Each count is multiplied by LSBuv/1000 times gain. With LSBuv 5 and gain 1, a raw
            // value of 200 becomes 1.0.
            float scale = (mLSBuv / 1000f) * mGain;

            short[] raw_data = GetData(start_sample, n_samples);
            float[] scaled_data = new float[raw_data.Length];
            for(int i = 0; i < raw_data.Length; i++)
            {
                scaled_data[i] = scale * raw_data[i];
            }
            return scaled_data;
        }

        public float LSBuv
        {
            get { return mLSBuv; }
        }

        #endregion
    }
}
