using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region HeartRate
    /// <summary>
    /// The class for HeartRate measurement value.
    /// </summary>
    internal class HeartRate : Vital, IHeartRate
        {
        #region Constructors
        /// <summary>
        /// The initialize function for HeartRate
        /// </summary>
        /// <param name="v">The decimal value of the digital vital data</param>
        /// <param name="u">The unit of the digital vital data</param>
        internal HeartRate(decimal v, MeasurementUnit u) : this(new HeartRateMeasurement(v, u))
            {
            }

        /// <summary>
        /// The constructor of HeartRate from a measurement
        /// </summary>
        /// <param name="m">The measurement value</param>
        internal HeartRate(HeartRateMeasurement m) : base(m)
            {
            }
        #endregion // Constructors
        }
    #endregion // HeartRate
    }
