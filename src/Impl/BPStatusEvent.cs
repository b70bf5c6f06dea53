namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region BPStatusEvent
    /// <summary>
    /// BPStatusEvent is the class that represents a BP status event.  This class inherits from MonitorEvent and implements IBPStatusEvent.
    /// </summary>
    internal class BPStatusEvent : MonitorEvent, IBPStatusEvent
        {
        /// <summary>
        /// The constructor of BPStatusEvent.
        /// </summary>
        /// <param name="ev_type">The parameter to hold the event type.</param>
        public BPStatusEvent(MonitorEventType ev_type) : base(ev_type) { }
        }
    #endregion // BPStatusEvent
    }
