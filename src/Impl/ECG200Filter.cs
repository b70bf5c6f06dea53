/*
 * FIR filter over integer ECG samples. Each output sample is the weighted sum of 217 input samples
 * centred on the same index, 108 on each side, with any index outside the supplied data range
 * counted as zero. The sum is divided by 32768 and truncated to an int. GetDataBracket tells a
 * caller which slice of a longer stream to load so those neighbours are present around the wanted
 * span. The static Apply filters a span of such a slice. The instance Apply keeps the buffer and
 * its bounds in fields only while it runs, so one instance must not serve two calls at once.
 */
#region Using Directives
using System;
#endregion

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    /// <summary>
    /// Implementation of a digital filter to convert 250Hz ECG data to 200Hz
    /// </summary>
    internal class ECG200Filter
    {
        /// <summary>
        /// DotProduct indexes filter with every value from 0 up to N_FLTR-1, so this count must not
        /// exceed the table length. N_HLF_FLTR is (217-1)/2, the reach of the window on each side
        /// of its centre.
        /// </summary>
        const int N_FLTR = 217;
        public const int N_HLF_FLTR = 108;

        // Filter appears to have symetric coefficients - out_coeff = in_coeff_n-1
        static readonly double[] filter = {
                 1.0000,
                2.0000,
                5.0000,
                7.0000,
                4.0000,
              -10.0000,
              -35.0000,
              -69.0000,
             -103.0000,
             -129.0000,
             -143.0000,
             -147.0000,
             -146.0000,
             -144.0000,
             -143.0000,
             -143.0000,
             -144.0000,
             -144.0000,
             -145.0000,
             -146.0000,
             -146.0000,
             -147.0000,
             -147.0000,
             -148.0000,
             -149.0000,
             -149.0000,
             -150.0000,
             -150.0000,
             -151.0000,
             -152.0000,
             -152.0000,
             -153.0000,
             -153.0000,
             -154.0000,
             -154.0000,
             -155.0000,
             -155.0000,
             -156.0000,
             -156.0000,
             -157.0000,
             -157.0000,
             -158.0000,
             -158.0000,
             -159.0000,
             -159.0000,
             -160.0000,
             -160.0000,
             -161.0000,
             -161.0000,
             -162.0000,
             -162.0000,
             -163.0000,
             -163.0000,
             -163.0000,
             -164.0000,
             -164.0000,
             -165.0000,
             -165.0000,
             -165.0000,
             -166.0000,
             -166.0000,
             -167.0000,
             -167.0000,
             -167.0000,
             -168.0000,
             -168.0000,
             -168.0000,
             -169.0000,
             -169.0000,
             -169.0000,
             -169.0000,
             -170.0000,
             -170.0000,
             -170.0000,
             -171.0000,
             -171.0000,
             -171.0000,
             -171.0000,
             -172.0000,
             -172.0000,
             -172.0000,
             -172.0000,
             -172.0000,
             -173.0000,
             -173.0000,
             -173.0000,
             -173.0000,
             -173.0000,
             -173.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -175.0000,
             -175.0000,
             -175.0000,
             -235.0000,
             -425.0000,
             -692.0000,
             -733.0000,
              -17.0000,
             1812.0000,
             4438.0000,
             6838.0000,
             7822.0000, //max
             6838.0000,
             4438.0000,
             1812.0000,
              -17.0000,
             -733.0000,
             -692.0000,
             -425.0000,
             -235.0000,
             -175.0000,
             -175.0000,
             -175.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -174.0000,
             -173.0000,
             -173.0000,
             -173.0000,
             -173.0000,
             -173.0000,
             -173.0000,
             -172.0000,
             -172.0000,
             -172.0000,
             -172.0000,
             -172.0000,
             -171.0000,
             -171.0000,
             -171.0000,
             -171.0000,
             -170.0000,
             -170.0000,
             -170.0000,
             -169.0000,
             -169.0000,
             -169.0000,
             -169.0000,
             -168.0000,
             -168.0000,
             -168.0000,
             -167.0000,
             -167.0000,
             -167.0000,
             -166.0000,
             -166.0000,
             -165.0000,
             -165.0000,
             -165.0000,
             -164.0000,
             -164.0000,
             -163.0000,
             -163.0000,
             -163.0000,
             -162.0000,
             -162.0000,
             -161.0000,
             -161.0000,
             -160.0000,
             -160.0000,
             -159.0000,
             -159.0000,
             -158.0000,
             -158.0000,
             -157.0000,
             -157.0000,
             -156.0000,
             -156.0000,
             -155.0000,
             -155.0000,
             -154.0000,
             -154.0000,
             -153.0000,
             -153.0000,
             -152.0000,
             -152.0000,
             -151.0000,
             -150.0000,
             -150.0000,
             -149.0000,
             -149.0000,
             -148.0000,
             -147.0000,
             -147.0000,
             -146.0000,
             -146.0000,
             -145.0000,
             -144.0000,
             -144.0000,
             -143.0000,
             -143.0000,
             -144.0000,
             -146.0000,
             -147.0000,
             -143.0000,
             -129.0000,
             -103.0000,
              -69.0000,
              -35.0000,
              -10.0000,
                4.0000,
                7.0000,
                5.0000,
                2.0000,
                1.0000,
      };

        /// <summary>
        /// Set at the start of instance Apply and read by getInData during the same call. The
        /// buffer reference is cleared when the call ends.
        /// </summary>
        int[] mIn_buf;
        int mFirstDataIdx;
        int mLastDataIdx;


        /// <summary>Number of samples at the tail end of the data buffer you should not process because
        /// in/out filter mapping doesn't work correctly (idx out of range) </summary>
        public static int EndZoneLength { get { return N_HLF_FLTR; } }

        /// <summary>
        /// Given a list of data, return the [start, len) bracket of the data that you need for
        /// computing result for values in the range [offset, offset + count), 
        /// Note that most likely, the result is 
        ///     bracket_start = offset - N_HLF_FLTR 
        ///     bracket_len = offset + count - bracket_start + N_HLF_FLTR
        /// unless bracket_start or bracket_end are out of range
        /// </summary>
        public static void GetDataBracket(int n_samples_in_data, int offset, int count,
            out int bracket_start, out int bracket_len, out int data_offset, out int data_len)
        {

            // Example with 1000 samples, offset 500 and count 100: bracket_start 392, data_offset
            // 108, data_len 100, bracket_end min(708, 1000) = 708, bracket_len 316. With offset 50
            // instead, bracket_start clamps to 0, data_offset is 50, and bracket_len is 258.
            bracket_start = offset - N_HLF_FLTR;
            if (bracket_start < 0) bracket_start = 0;

            int end = Math.Min(offset + count, n_samples_in_data);
            // Clamped so an offset at or past the end gives an empty span rather than a negative
            // length.
            data_len = Math.Max(end - offset, 0);
            // This is where the wanted span begins inside the loaded bracket. It is the offset to
            // hand to Apply after loading.
            data_offset = offset - bracket_start;

            // Trailing context is cut at the end of the data. The last up to 108 wanted samples
            // then see zeros on their right, which is what EndZoneLength counts.
            int bracket_end = Math.Min(offset + data_len + N_HLF_FLTR, n_samples_in_data);
            bracket_len = bracket_end - bracket_start;
        }

        public static int Apply(int[] raw_data, int raw_len, int offset, int count, int[] out_data, int out_offset)
        {
            // Example: raw_len 300, offset 250 and count 100 filter 50 samples. An offset beyond
            // raw_len gives a negative value, which is clamped to 0 so nothing is written.
            int available = raw_len - offset;
            int samples_to_filter = Math.Min(available, count);
            if (samples_to_filter < 0) samples_to_filter = 0;

            if (samples_to_filter > 0)
            {
                // A fresh instance per call keeps the field state of concurrent static calls
                // apart.
                ECG200Filter f = new ECG200Filter();
                // The whole raw buffer, index 0 through raw_len-1 inclusive, is the valid range.
                // Neighbours outside it read as zero. out_data must have room for out_offset plus
                // the returned count.
                f.Apply(raw_data, 0, raw_len-1, offset, samples_to_filter, out_data, out_offset);
            }

            // The return value is the number of samples actually written, which can be less than
            // count.
            return samples_to_filter;
        }


        public ECG200Filter() { }
        /// <summary>
        /// Both bounds are inclusive, so an index equal to mLastDataIdx is still read from the
        /// buffer.
        /// </summary>
        int getInData(int idx)
        {
            //out of range is equivalent with 0 for this algorithm
            if (idx < mFirstDataIdx || idx > mLastDataIdx) return 0;
            return mIn_buf[idx];
        }

        public void Apply(int[] in_buf, int first_data_idx, int last_data_idx, int target_idx,
            int target_len, int[] out_buf, int out_idx)
        {
            // The finally drops the buffer reference even if writing to out_buf throws, for
            // example when it is too short.
            try
            {
                mIn_buf = in_buf;
                mFirstDataIdx = first_data_idx;
                mLastDataIdx = last_data_idx;
                // The post-decrement runs the body exactly target_len times, and a zero or
                // negative length writes nothing. Output index i corresponds to input index
                // target_idx plus i, so there is one output per input with no change of sample
                // spacing.
                while (target_len-- > 0)
                {
                    out_buf[out_idx++] = this.DotProduct(target_idx++);
                }
            }
            finally { mIn_buf = null; }
        }

        private int DotProduct(int idx)
        {
            // The index is moved to the window start. For idx 200 the loop reads inputs 92 through
            // 308 and weights input 92+i with coefficient i.
            idx -= N_HLF_FLTR;

            double sum = 0.0;
            for (int i = 0; i < N_FLTR; i++)
            {
                sum += filter[i] * getInData(idx);
                idx++;
            }
            // The int cast truncates toward zero. A sum of -40000 gives -1.22, and the cast turns
            // that into -1.
            return (int)(sum / 32768.0);
        }
    }
}
