using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region EtCO2
    /// <summary>
    /// The class for EtCO2 measurement value.  
    /// </summary>
    internal class EtCO2 : Vital, IEtCO2
        {
        #region Constructors
        /// <summary>
        /// The constructor of EtCO2
        /// </summary>
        /// <param name="v">decimal value of the measurement data</param>
        /// <param name="u">unit of the measurement data</param>
        internal EtCO2(decimal v, MeasurementUnit u) : this(new EtCO2Measurement(v, u))
            {
            }

        /// <summary>
        /// The constructor of EtCO2
        /// </summary>
        /// <param name="m">The measurement data.</param>
        internal EtCO2(EtCO2Measurement m) : base(m)
            {
            }
        #endregion // Constructors
        }
    #endregion // EtCO2
    }
