using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region HeartRateEvent
    /// <summary>
    /// HeartRateEvent is the class that represents an event with HeartRate value.  This class inherits from VitalEvent and implements IHeartRateEvent.
    /// </summary>
    internal class HeartRateEvent : VitalEvent, IHeartRateEvent
        {
        /// <summary>
        /// The constructor of HeartRateEvent with integer and unit.
        /// </summary>
        /// <param name="v">The integer value of HeartRate measurement.</param>
        /// <param name="u">The unit of HeartRate measurement.</param>
        public HeartRateEvent(int v, MeasurementUnit u) : base(new HeartRate((decimal) v, u))
            {
            }

        /// <summary>
        /// The constructor of HeartRateEvent.
        /// </summary>
        /// <param name="m">The HeartRateMeasurement data.</param>
        internal HeartRateEvent(HeartRateMeasurement m) : base(new HeartRate(m))
            {
            }

        /// <summary>
        /// The int overload casts to decimal, so factory(72, u) and factory(72m, u) produce equal
        /// events.
        /// </summary>
        internal static IMonitorEvent factory(int v, MeasurementUnit u)
            {
            return new HeartRateEvent(new HeartRateMeasurement((decimal) v, u));
            }

        internal static IMonitorEvent factory(decimal v, MeasurementUnit u)
            {
            return new HeartRateEvent(new HeartRateMeasurement(v, u));
            }
        }
    #endregion // HeartRateEvent
    }
