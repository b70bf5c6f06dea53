namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region Proprietary

    #region ProprietaryDefibEvent
    /// <summary>
    /// ProprietaryDefibEvent is the class that represents a proprietary event.  This class inherits from DefibEvent and IProprietaryEvent.
    /// </summary>
    internal class ProprietaryDefibEvent : DefibEvent, IProprietaryEvent
        {
        /// <summary>
        /// The default constructor of ProprietaryDefibEvent.
        /// </summary>
        public ProprietaryDefibEvent()
            {
            }

        /// <summary>
        /// The constructor of ProprietaryDefibEvent.
        /// </summary>
        /// <param name="t">The event type</param>
        public ProprietaryDefibEvent(MonitorEventType t) : base(t) { }
        }
    #endregion // ProprietaryDefibEvent

    #endregion // Proprietary
    }
