using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region EtCO2Trending
    /// <summary>
    /// EtCO2Trending is the class that represents a trending event with etCO2 value.  This class inherits from VitalTrending and implements <see cref="IEtCO2Trending"/>.
    /// </summary>
    internal class EtCO2Trending : VitalTrending, IEtCO2Trending
        {
        /// <summary>
        /// The constructor of EtCO2 trending
        /// </summary>
        /// <param name="msec">The duration of the trending.</param>
        /// <param name="v">The EtCO2 measurement parameter.</param>
        public EtCO2Trending(int msec, EtCO2Measurement v) : base(msec, v)
            {
            }

        /// <summary>
        /// The factory of EtCO2 trending
        /// </summary>
        /// <param name="msec">The duration of the trending.</param>
        /// <param name="v">The value of the trending.</param>
        /// <param name="u">The unit of the trending.</param>
        /// <returns>A new instance of EtCO2Trending</returns>
        public static EtCO2Trending factory(int msec, decimal v, MeasurementUnit u)
            {
            // Always wraps the value as an EtCO2Measurement, so the trend is typed etco2 whatever
            // unit is passed.
            return new EtCO2Trending(msec, new EtCO2Measurement(v, u));
            }
        }
    #endregion // EtCO2Trending
    }
