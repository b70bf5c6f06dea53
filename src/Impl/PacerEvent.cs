using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region Proprietary

    #region PacerEvent
    /// <summary>
    /// The base class for all pacer events
    /// </summary>
    internal class PacerEvent : MonitorEvent, IPacerEvent
        {
        /// <summary>
        /// Constructor for the Pacer Event
        /// </summary>
        /// <param name="t">enum value placing this in appropriate CategorizationType</param>
        public PacerEvent(MonitorEventType t)
            : base(t)
            {
            }
        }
    #endregion // PacerEvent

    #region PacerActiveEvent
    /// <summary>
    /// The class to represent the Pacer Active Events
    /// </summary>
    internal class PacerActiveEvent : PacerEvent, IPacerActiveEvent
        {
        private bool mDemandMode;
        private int mRate;
        private decimal mCurrent;
        /// <summary>
        /// Constructor for the Pacer Active Event
        /// </summary>
        /// <param name="t">enum value placing this in appropriate CategorizationType</param>
        /// <param name="demand_mode">true if in demand mode</param>
        /// <param name="rate">pacer rate (pulses per minute)</param>
        /// <param name="current">pacer current (mA)</param>
        public PacerActiveEvent(MonitorEventType t, bool demand_mode, int rate, decimal current)
            : base(t)
            {
            mDemandMode = demand_mode;
            mRate = rate;
            mCurrent = current;
            }

        /// <summary>
        /// true if in demand mode
        /// </summary>
        public bool DemandMode
            {
            get
                {
                return mDemandMode;
                }
            }

        /// <summary>
        /// pacer rate (pulses per minute)
        /// </summary>
        public int Rate
            {
            get
                {
                return mRate;
                }
            }

        /// <summary>
        /// pacer current (mA)
        /// </summary>
        public decimal Current
            {
            get
                {
                return mCurrent;
                }
            }

        /// <summary>
        /// a method to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The parameter to hold the event</param>
        public override void Serialize(IEvt evt)
            {
            base.Serialize(evt);
            // Demand mode is exported as "Demand", otherwise as "Fixed".
            evt.Add("pacingMode", mDemandMode ? "Demand" : "Fixed");
            // The rate goes out in pacesMin and the current in mA, as given. No conversion is
            // made.
            evt.Add("pacingRate", mRate, MeasurementUnit.pacesMin);
            evt.Add("pacingOutput", mCurrent, MeasurementUnit.mA);
            }
        }
    #endregion // PacerActiveEvent
    #endregion // Proprietary
    }
