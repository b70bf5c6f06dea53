namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region HeartRateSetLimitsEvent
    /// <summary>
    /// The class indicates HeartRate set limits event.  This class inherits from SetVitalLimitsEvent and implements IHeartRateSetLimitsEvent
    /// </summary>
    internal class HeartRateSetLimitsEvent : SetVitalLimitsEvent, IHeartRateSetLimitsEvent
        {
        /// <summary>
        /// The constructor of HeartRateSetLimitsEvent
        /// </summary>
        /// <param name="hi_limit">The high limit of HeartRate measurement</param>
        /// <param name="low_limit">The low limit of HeartRate measurement</param>
        public HeartRateSetLimitsEvent(Measurement hi_limit, Measurement low_limit) : base(MonitorEventType.hrAlarmSet, hi_limit, low_limit) { }

        /// <summary>
        /// The factory method of the class.
        /// </summary>
        /// <param name="hi">The high limit of HeartRate measurement</param>
        /// <param name="low">The low limit of HeartRate measurement</param>
        /// <returns>A new instance of HeartRateSetLimitsEvent</returns>
        internal static SetVitalLimitsEvent factory(
            Measurement hi,
            Measurement low)
            {
            // The event type is fixed to hrAlarmSet by the constructor.
            return new HeartRateSetLimitsEvent(hi, low);
            }
        }
    #endregion // HeartRateSetLimitsEvent
    }
