/*
 * One timestamped trend sample of a three-value blood-pressure reading. It is stored as a
 * millisecond offset plus an epoch that is assigned later through ITrending_Internal. Until that
 * epoch is set, Timestamp is null. Afterwards Timestamp is the epoch shifted by the offset.
 * TrendingSource is a free label stored as given.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class BP3Trending : BP3, IBP3Trending, ITrending_Internal
    {
        int     mMilliseconds;
        string  mSource;
        DateTime? mEpoch = null;
        int? mNSamples = null;
        /// <summary>
        /// Copies the reading from an existing BP3 through the base constructor and adds only the
        /// offset.
        /// </summary>
        public BP3Trending(int msec, BP3 bp3) : base(bp3) { mMilliseconds = msec; }
        public BP3Trending(int msec, BPSource src, IMeasurement systolic, IMeasurement diastolic, IMeasurement mean)
            : base(src, systolic, diastolic, mean) { mMilliseconds = msec; }
        #region ITrending Members

        public int Milliseconds
        {
            get { return mMilliseconds; }
        }

        public DateTime? Timestamp
        {
            get
            {
                // For example, an epoch of 10:00:00 with mMilliseconds 1500 gives 10:00:01.5.
                if (mEpoch.HasValue) return mEpoch.Value.AddMilliseconds(mMilliseconds);
                else return null;
            }
        }

        public int? NSamples
        {
            get { return mNSamples; }
        }

        #endregion

        #region ITrending_Internal Members

        public DateTime Epoch
        {
            set { mEpoch = value; }
        }

        #endregion

        #region IEventSource Members

        public string TrendingSource
        {
            get
            {
                return mSource;
            }
            set
            {
                mSource = value;
            }
        }

        #endregion
    }
}
