namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region EtCO2Measurement
    /// <summary>
    /// The class for EtCO2 measurement type.  
    /// </summary>
    internal class EtCO2Measurement : Measurement
        {
        /// <summary>
        /// The constructor of EtCO2Measurement.
        /// </summary>
        /// <param name="v">The decimal value of the measurement</param>
        /// <param name="u">The MeasurementUnit of the measurement</param>
        public EtCO2Measurement(decimal v, MeasurementUnit u)
            : base(v, u, MeasurementType.etco2)
            {
            }
        }
    #endregion // EtCO2Measurement
    }
