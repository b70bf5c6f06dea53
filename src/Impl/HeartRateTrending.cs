using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region HeartRateTrending
    /// <summary>
    /// HeartRateTrending is the class that represents a trending event with HeartRate value.  This class inherits from VitalTrending and implements <see cref="IHeartRateTrending"/>.
    /// </summary>
    internal class HeartRateTrending : VitalTrending, IHeartRateTrending
        {
        /// <summary>
        /// The constructor of HeartRate trending
        /// </summary>
        /// <param name="msec">The duration of the trending.</param>
        /// <param name="v">The HeartRate measurement parameter.</param>
        public HeartRateTrending(int msec, HeartRateMeasurement v) : base(msec, v)
            {
            }
        
        /// <summary>
        /// The constructor of HeartRate trending with a sample count
        /// </summary>
        /// <param name="msec">The duration of the trending.</param>
        /// <param name="v">The HeartRate measurement parameter.</param>
        /// <param name="n_samples">The number of samples</param>
        public HeartRateTrending(int msec, HeartRateMeasurement v, int n_samples)
            : base(msec, v, n_samples)
            {
            }

        /// <summary>
        /// The factory of HeartRate trending
        /// </summary>
        /// <param name="msec">The duration of the trending.</param>
        /// <param name="v">The value of the trending.</param>
        /// <param name="u">The unit of the trending.</param>
        /// <returns>A new instance of HeartRateTrending</returns>
        public static HeartRateTrending factory(int msec, decimal v, MeasurementUnit u)
            {
            // The sample count is left to the base class default in this overload.
            return new HeartRateTrending(msec, new HeartRateMeasurement(v, u));
            }

        /// <summary>
        /// The factory of HeartRate trending
        /// </summary>
        /// <param name="msec">The duration of the trending.</param>
        /// <param name="v">The value of the trending.</param>
        /// <param name="u">The unit of the trending.</param>
        /// <param name="n_samples">The number of samples</param>
        /// <returns>A new instance of HeartRateTrending</returns>
        public static HeartRateTrending factory(int msec, decimal v, MeasurementUnit u, int n_samples)
            {
            // Passes n_samples through unchanged; no range check is made here.
            return new HeartRateTrending(msec, new HeartRateMeasurement(v, u), n_samples);
            }
        }
    #endregion // HeartRateTrending
    }
