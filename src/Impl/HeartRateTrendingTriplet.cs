using System.Xml.Serialization;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region HeartRateTrendingTriplet
    /// <summary>
    /// HeartRateTrendingTriplet is the class that represents a triplet trending event with HeartRate value.  This class inherits from VitalTrendingTriplet and implements <see cref="IHeartRateTrendingTriplet"/>.
    /// </summary>
    internal class HeartRateTrendingTriplet : VitalTrendingTriplet, IHeartRateTrendingTriplet
        {
        #region Constructors

        /// <summary>
        /// The constructor of HeartRateTrentdingTriplet
        /// </summary>
        /// <param name="msec">The duration of the trending event.</param>
        /// <param name="mean">The mean value of the trending event.</param>
        /// <param name="min">The minimum value of the trending event.</param>
        /// <param name="max">The maximum value of the trending event.</param>
        public HeartRateTrendingTriplet(int msec, HeartRateMeasurement mean, HeartRateMeasurement min, HeartRateMeasurement max) : base(msec, mean, min, max)
            {
            }

        /// <summary>
        /// The constructor of HeartRateTrentdingTriplet
        /// </summary>
        /// <param name="msec">The duration of the trending event.</param>
        /// <param name="mean">The mean value of the trending event.</param>
        /// <param name="min">The minimum value of the trending event.</param>
        /// <param name="max">The maximum value of the trending event.</param>
        /// <param name="n_samples">The number of samples</param>
        public HeartRateTrendingTriplet(int msec, HeartRateMeasurement mean, HeartRateMeasurement min, HeartRateMeasurement max, int n_samples)
            : base(msec, mean, min, max, n_samples)
            {
            }

        /// <summary>
        /// The factory method of HeartRateTrendingTriplet.
        /// </summary>
        /// <param name="msec">The duration of the trending event.</param>
        /// <param name="mean">The mean value of the trending event.</param>
        /// <param name="min">The minimum value of the trending event.</param>
        /// <param name="max">The maximum value of the trending event.</param>
        /// <param name="u">The unit of the trending event.</param>
        /// <returns>A new instance of HeartRateTrendingTriplet</returns>
        public static HeartRateTrendingTriplet factory(int msec, decimal mean, decimal min, decimal max, MeasurementUnit u)
            {
            // All three values share one unit, so a triplet can never mix units. There is no check
            // here that min <= mean <= max.
            return new HeartRateTrendingTriplet(msec, new HeartRateMeasurement( mean , u), new HeartRateMeasurement( min, u), new HeartRateMeasurement( max, u));
            }

        /// <summary>
        /// The factory method of HeartRateTrendingTriplet.
        /// </summary>
        /// <param name="msec">The duration of the trending event.</param>
        /// <param name="mean">The mean value of the trending event.</param>
        /// <param name="min">The minimum value of the trending event.</param>
        /// <param name="max">The maximum value of the trending event.</param>
        /// <param name="u">The unit of the trending event.</param>
        /// <param name="n_samples">The number of samples</param>
        /// <returns>A new instance of HeartRateTrendingTriplet</returns>
        public static HeartRateTrendingTriplet factory(int msec, decimal mean, decimal min, decimal max, MeasurementUnit u, int n_samples)
            {
            // Same as the overload above, plus a sample count handed to the base unchanged.
            return new HeartRateTrendingTriplet(msec, new HeartRateMeasurement(mean, u), new HeartRateMeasurement(min, u), new HeartRateMeasurement(max, u), n_samples);
            }
        #endregion // Constructors
        }
    #endregion // HeartRateTrendingTriplet
    }
