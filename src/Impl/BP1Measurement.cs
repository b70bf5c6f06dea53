using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region BP1Measurement
        /// <summary>
    /// The class for BP1 measurement type.
    /// </summary>
    internal class BP1Measurement : Vital
        {
        /// <summary>
        /// The constructor for BP1Measurement according to integer value and measurementunit.
        /// </summary>
        /// <param name="v">The value of BP1Measurement</param>
        /// <param name="u">The unit of BP1Measurement</param>
        internal BP1Measurement(int v, MeasurementUnit u)
            : base(v, u, MeasurementType.bp)
            {
            }

        /// <summary>
        /// The constructor for BP1Measurement according to decimal value and measurementunit.
        /// </summary>
        /// <param name="v">The value of BP1Measurement</param>
        /// <param name="u">The unit of BP1Measurement</param>
        internal BP1Measurement(decimal v, MeasurementUnit u)
            : base(v, u, MeasurementType.bp)
            {
            }

        /// <summary>
        /// The constructor for BP1Measurement according to measure
        /// </summary>
        /// <param name="m">The parameter of BP1Measurement</param>
        internal BP1Measurement(IMeasurement m)
            : this(m.DecimalValue, m.Unit)
            {
            }
        }
    #endregion // BP1Measurement
    }
