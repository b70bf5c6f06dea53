using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region DeviceStatus

    #region DataCardEvent
    /// <summary>
    /// DataCardEvent is the class that represents a data card event.  This class inherits from MonitorEvent and implements IDataCardEvent.
    /// </summary>
    internal class DataCardEvent : MonitorEvent, IDataCardEvent
        {
        /// <summary>
        /// The constructor of DataCardEvent.
        /// </summary>
        /// <param name="t">The parameter to hold the event type.</param>
        public DataCardEvent(MonitorEventType t) : base(t) { }
        }
    #endregion // DataCardEvent

    #endregion // DeviceStatus
    }
