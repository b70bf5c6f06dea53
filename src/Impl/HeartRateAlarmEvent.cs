using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region HeartRateAlarmEvent
    /// <summary>
    /// HeartRateAlarmEvent is the class that represents a HighLimitAlarm/LowLimitAlarm event with HeartRate value. 
    ///   This class inherits from VitalAlarmEvent.
    /// </summary>
    internal class HeartRateAlarmEvent : VitalAlarmEvent, IHeartRateAlarmEvent
        {
        /// <summary>
        /// The constructor of HeartRateAlarmEvent.
        /// </summary>
        /// <param name="val">The HeartRate measurement value</param>
        /// <param name="limit">The limit value</param>
        /// <param name="exceeded_above">True if the value is above limit, false if the value is below the limit.</param>
        public HeartRateAlarmEvent(HeartRate val, IMeasurement limit, bool exceeded_above)
            : base(val, limit, exceeded_above)
            { }

        /// <summary>
        /// The factory method of the class
        /// </summary>
        /// <param name="val">The HeartRate measurement value</param>
        /// <param name="limit">The limit value</param>
        /// <param name="exceeded_above">True if the value is above limit, false if the value is below the limit.</param>
        /// <param name="vs">a collection of measurement values</param>
        /// <param name="bp3s">a collection of BP3 values</param>
        /// <returns>A new instance of HeartRateAlarmEvent</returns>
        public static IMonitorEvent factory(
            IMeasurement val, 
            IMeasurement limit, 
            bool exceeded_above, 
            MeasurementCollection vs,
            BP3Collection bp3s)
            {
            // Only the value and unit are copied, so any incoming measurement is re-typed as hr.
            HeartRate v = new HeartRate(val.DecimalValue, val.Unit);
            HeartRateAlarmEvent ae = new HeartRateAlarmEvent(v, limit, exceeded_above);
            // Extra readings are attached after construction. Null collections are expected to be
            // ignored.
            ae.Add(vs);
            ae.Add(bp3s);
            return ae;
            }
        }
    #endregion // HeartRateAlarmEvent
    }
