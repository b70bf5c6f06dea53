namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region HeartRateMeasurement
    /// <summary>
    /// The class for HeartRate measurement type.
    /// </summary>
    internal class HeartRateMeasurement : Measurement
        {
       /// <summary>
        /// The constructor of HeartRateMeasurement.
        /// </summary>
        /// <param name="v">The decimal value of the measurement</param>
        /// <param name="u">The MeasurementUnit of the measurement</param>
        public HeartRateMeasurement(decimal v, MeasurementUnit u)
            : base(v, u, MeasurementType.hr)
            {
            }
        }
    #endregion // HeartRateMeasurement
    }
