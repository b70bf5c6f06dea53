using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region EtCO2Event
    /// <summary>
    /// EtCO2Event is the class that represents an event with EtCO2 value.  This class inherits from VitalEvent and implements IEtCO2Event.
    /// </summary>
    internal class EtCO2Event : VitalEvent, IEtCO2Event
        {
        /// <summary>
        /// The constructor of EtCO2Event with integer and unit.
        /// </summary>
        /// <param name="v">The integer value of EtCO2 measurement.</param>
        /// <param name="u">The unit of EtCO2 measurement.</param>
        internal EtCO2Event(int v, MeasurementUnit u) : base(new EtCO2((decimal) v, u))
            {
            }

        /// <summary>
        /// The constructor of EtCO2Event.
        /// </summary>
        /// <param name="m">The EtCO2Measurement data.</param>
        internal EtCO2Event(EtCO2Measurement m) : base(new EtCO2(m))
            {
            }

        /// <summary>
        /// Both overloads build the measurement first. The int overload widens the value to
        /// decimal, so 72 becomes 72m with no rounding.
        /// </summary>
        internal static IMonitorEvent factory(int v, MeasurementUnit u)
            {
            return new EtCO2Event(new EtCO2Measurement((decimal) v, u));
            }

        internal static IMonitorEvent factory(decimal v, MeasurementUnit u)
            {
            return new EtCO2Event(new EtCO2Measurement(v, u));
            }
        }
    #endregion // EtCO2Event
    }
