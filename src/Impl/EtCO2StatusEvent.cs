using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region DeviceStatus

    #region EtCO2StatusEvent
    /// <summary>
    /// EtCO2StatusEvent is the class that represents an etCO2 status event.  This class inherits from MonitorEvent and implements IEtCO2StatusEvent.
    /// </summary>
    internal class EtCO2StatusEvent : MonitorEvent, IEtCO2StatusEvent
        {
        /// <summary>
        /// The constructor of EtCO2StatusEvent.
        /// </summary>
        /// <param name="ev_type">The parameter to hold the event type.</param>
        public EtCO2StatusEvent(MonitorEventType ev_type) : base(ev_type) { }
        }
    #endregion // EtCO2StatusEvent

    #endregion // DeviceStatus
    }
