
namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region EtCO2AlarmEvent
    /// <summary>
    /// EtCO2AlarmEvent is the class that represents a HighLimitAlarm/LowLimitAlarm event with EtCO2 value. 
    ///   This class inherits from VitalAlarmEvent.
    /// </summary>
    internal class EtCO2AlarmEvent : VitalAlarmEvent, IEtCO2AlarmEvent
        {
        /// <summary>
        /// The constructor of EtCO2AlarmEvent.
        /// </summary>
        /// <param name="val">The EtCO2 measurement value</param>
        /// <param name="limit">The limit value</param>
        /// <param name="exceeded_above">True if the value is above limit, false if the value is below the limit.</param>
        internal EtCO2AlarmEvent(EtCO2 val, IMeasurement limit, bool exceeded_above)
            : base(val, limit, exceeded_above)
            { }

        /// <summary>
        /// The factory method of the class
        /// </summary>
        /// <param name="val">The EtCO2 measurement value</param>
        /// <param name="limit">The limit value</param>
        /// <param name="above_limit">True if the value is above limit, false if the value is below the limit.</param>
        /// <param name="vs">a collection of measurement values</param>
        /// <param name="bp3s">a collection of BP3 values</param>
        /// <returns>A new instance of EtCO2AlarmEvent</returns>
        public static IMonitorEvent factory(
            IMeasurement val, 
            IMeasurement limit, 
            bool above_limit, 
            MeasurementCollection vs,
            BP3Collection bp3s)
            {
            // Only the value and unit of the incoming measurement are kept, so its measurement
            // type is replaced with etco2.
            EtCO2 v = new EtCO2(val.DecimalValue, val.Unit);
            EtCO2AlarmEvent ae = new EtCO2AlarmEvent(v, limit, above_limit);
            // Null collections are expected to be skipped by Add, so an alarm with no extra
            // readings is still valid.
            ae.Add(vs);
            ae.Add(bp3s);
            return ae;
            }
        }
    #endregion // EtCO2AlarmEvent
    }
