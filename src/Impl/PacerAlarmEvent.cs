using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region Proprietary

    #region PacerAlarmEvent
    /// <summary>
    /// The base class for all pacer alarm events
    /// </summary>
    internal class PacerAlarmEvent : AlarmEvent, IPacerAlarmEvent
        {
        /// <summary>
        /// Constructor for the Pacer Alarm Event
        /// </summary>
        /// <param name="ev_type">enum value placing this in appropriate CategorizationType</param>
        public PacerAlarmEvent(MonitorEventType ev_type) : base(ev_type) { }
        }
    #endregion // PacerAlarmEvent

    #region PacerOutputAlarmEvent
    /// <summary>
    /// The class to represent the Pacer Output Alarm Events
    /// </summary>
    internal class PacerOutputAlarmEvent : PacerAlarmEvent, IPacerOutputAlarmEvent
        {
        private decimal mOutput;
        private decimal mCurrent;
        /// <summary>
        /// Constructor for the Pacer Output Alarm Event
        /// </summary>
        /// <param name="t">enum value placing this in appropriate CategorizationType</param>
        /// <param name="output">pacer output (%)</param>
        /// <param name="current">pacer current (mA)</param>
        public PacerOutputAlarmEvent(MonitorEventType t, decimal output, decimal current)
            : base(t)
            {
            mOutput = output;
            mCurrent = current;
            }

        /// <summary>
        /// pacer output (%)
        /// </summary>
        public decimal Output
            {
            get
                {
                return mOutput;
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
            // Both values are written with the mA unit.
            evt.Add("pacingCurrent", mCurrent, MeasurementUnit.mA);
            evt.Add("pacingOutput", mOutput, MeasurementUnit.mA);
            }
        }
    #endregion // PacerOutputAlarmEvent
    #endregion // Proprietary
    }
