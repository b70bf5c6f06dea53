using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region BPSetLimitsEvent

    /// <summary>
    /// BPSetLimitsEvent is the class representing a Blood Pressure set limits event.  This class inherits from SetVitalLimitsEvent.
    /// </summary>
    internal class BPSetLimitsEvent : SetVitalLimitsEvent, IBPSetLimitsEvent
        {
        #region Fields
        /// <summary>
        /// Holds the BP reading type; both the Source and BPReadingType properties return this
        /// field.
        /// </summary>
        private BPType mType;
        private BPSource mSource;
        #endregion

        #region Constructors

        /// <summary>
        /// The constructor of BPSetLimitsEvent.
        /// </summary>
        /// <param name="ev_type">The event type of the BP event</param>
        /// <param name="src">The source of the BP event</param>
        /// <param name="type">The BP type of the BP event</param>
        /// <param name="hi_limit">The high limit of the BP event</param>
        /// <param name="low_limit">The low limit of the BP event</param>
        public BPSetLimitsEvent(MonitorEventType ev_type, BPSource src, BPType type, Measurement hi_limit, Measurement low_limit) : base(ev_type ,  hi_limit , low_limit)
            {
            mType = type;
            mSource = src;
            }

        #endregion // Constructors

        #region Methods

        /// <summary>
        /// A readable function indicating the type of the BP event
        /// </summary>
        public BPType Source
            {
            get
                {
                return mType;
                }
            }

        /// <summary>
        /// A readable function indicating the type of the BP event
        /// </summary>
        public BPType BPReadingType
            {
            get
                {
                return mType;
                }
            }

        /// <summary>
        /// A readable function indicating the source of the BP event
        /// </summary>
        public BPSource SourceOfBP
            {
            get
                {
                return mSource;
                }
            }

        /// <summary>
        /// A method to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The parameter to hold the event</param>
        public override void Serialize(IEvt evt)
            {
            base.Serialize(evt);
            // The BP type goes under "alarmSource" and the BP source under "measLabel"; consumers
            // read these keys as written here.
            evt.Add("alarmSource", BPUtility.ToString(mType));
            evt.Add("measLabel", BPUtility.ToString(mSource));
            }

        /// <summary>
        /// A method to format event caption
        /// </summary>
        /// <returns>The string of formated caption.</returns>
        public override string FormatCaption()
            {
            // Placeholder order: {0} is the low limit, {1} the high limit, {2} the source and {3}
            // the type. The low limit comes first.
            return string.Format(CaptionFormatString, LowLimit.ToShortString(), HighLimit.ToShortString(), mSource, mType);
            }

        #endregion // Methods
        }
    #endregion // BPSetLimitsEvent
    }
