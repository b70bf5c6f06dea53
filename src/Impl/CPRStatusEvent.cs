using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region DeviceStatus

    #region CprStatusEvent
    /// <summary>
    /// CprStatusEvent is the class that represents a CPR status event.  This class inherits from MonitorEvent and implements ICPRStatusEvent.
    /// </summary>
    internal class CprStatusEvent : MonitorEvent, ICprStatusEvent
        {
        /// <summary>
        /// The constructor of CprStatusEvent.
        /// </summary>
        /// <param name="t">The event type.</param>
        public CprStatusEvent(MonitorEventType t) : base(t) { }
        }
    #endregion // CprStatusEvent

    #endregion // DeviceStatus
    }
