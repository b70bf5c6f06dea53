/*
 * Limits-changed event for cpp. It always uses the cppAlarmSet event type and passes both limits
 * to the base.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class CppSetLimitsEvent : SetVitalLimitsEvent, ICppSetLimitsEvent
    {
        public CppSetLimitsEvent(Measurement hi_limit, Measurement low_limit) : base(MonitorEventType.cppAlarmSet, hi_limit, low_limit) { }

        #region ICppSetLimitsEvent Members

        internal static SetVitalLimitsEvent factory(Measurement hi, Measurement low)
        {
            // The argument order is high limit then low limit.
            return new CppSetLimitsEvent(hi, low);
        }

        #endregion
    }
}
