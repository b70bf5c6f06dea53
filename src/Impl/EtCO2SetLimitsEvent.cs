namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region EtCO2SetLimitsEvent
    /// <summary>
    /// The class indicates etCO2 set limits event.  This class inherits from SetVitalLimitsEvent and implements IEtCO2SetLimitsEvent
    /// </summary>
    internal class EtCO2SetLimitsEvent : SetVitalLimitsEvent, IEtCO2SetLimitsEvent
        {
        /// <summary>
        /// The constructor of EtCO2SetLimitsEvent
        /// </summary>
        /// <param name="hi_limit">The high limit of etCO2 measurement</param>
        /// <param name="low_limit">The low limit of etCO2 measurement</param>
        public EtCO2SetLimitsEvent(Measurement hi_limit, Measurement low_limit)
            : base(MonitorEventType.etCO2AlarmSet, hi_limit, low_limit)
            {

            }

        /// <summary>
        /// The factory method of the class.
        /// </summary>
        /// <param name="hi">The high limit of etCO2 measurement</param>
        /// <param name="low">The low limit of etCO2 measurement</param>
        /// <returns>A new instance of EtCO2SetLimitsEvent</returns>
        internal static SetVitalLimitsEvent factory(
            Measurement hi,
            Measurement low)
            {
            // The event type is fixed to etCO2AlarmSet by the constructor. Callers supply only the
            // two limits.
            return new EtCO2SetLimitsEvent(hi, low);
            }
        }
    #endregion // EtCO2SetLimitsEvent
    }
