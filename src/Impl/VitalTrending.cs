/*
 * Base for one vital trend sample, stored as a millisecond offset plus an epoch assigned later
 * through ITrending_Internal. Timestamp stays null until that epoch is set, then equals the epoch
 * shifted by the offset. NSamples is set only by the three-argument constructor and is null
 * otherwise. TrendingSource is a free label stored as given.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    abstract class VitalTrending : Vital, IVitalTrending, ITrending_Internal
    {
        int     mMilliseconds;
        string  mSource;
        DateTime? mEpoch = null;
        int? mNSamples = null;

        protected VitalTrending(int msec, Measurement v): base(v) { mMilliseconds = msec; }
        /// <summary>
        /// This is the only place NSamples receives a value.
        /// </summary>
        protected VitalTrending(int msec, Measurement v, int n_samples) : base(v) {  mMilliseconds = msec; mNSamples = n_samples; }
    
        #region IVitalTrending Members

        public int Milliseconds
        {
            get { return mMilliseconds; }
        }

        public DateTime? Timestamp
        {
            get 
            {
                // For example, an epoch of 08:30:00 with mMilliseconds 250 gives 08:30:00.250.
                if (mEpoch.HasValue) return mEpoch.Value.AddMilliseconds(this.mMilliseconds);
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
