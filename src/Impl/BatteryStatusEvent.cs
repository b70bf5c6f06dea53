using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region DeviceStatus

    #region BatteryStatusEvent
    /// <summary>
    /// BatteryStatusEvent is the class that represents a battery status event.  This class inherits from MonitorEvent and implements IBatteryStatusEvent.
    /// </summary>
    internal class BatteryStatusEvent : MonitorEvent, IBatteryStatusEvent
        {
        /// <summary>
        /// The constructor of BatteryStatusEvent.
        /// </summary>
        /// <param name="t">The parameter to hold the event type.</param>
        public BatteryStatusEvent(MonitorEventType t) : base(t) { }
        }
    #endregion // BatteryStatusEvent

    #endregion // DeviceStatus
    }
