namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region Patient

    #region PatientBoolInfoEvent
    /// <summary>
    /// The class represents a PatientBoolInfo event.  This class inherits from MonitorEvent.
    /// </summary>
    internal class PatientBoolInfoEvent : MonitorEvent
        {
        /// <summary>
        /// PatientBoolInfoEvent flag.
        /// </summary>
        protected bool mFlag;

        /// <summary>
        /// Constructor used for serialization of events
        /// </summary>
        /// <param name="t">The event type.</param>
        /// <param name="v">The flag value.</param>
        protected PatientBoolInfoEvent(MonitorEventType t, bool v)
            : base(t)
            {
            mFlag = v;
            }

        /// <summary>
        /// Uses the base default constructor, so no event type is passed.
        /// </summary>
        protected PatientBoolInfoEvent(bool v)
            {
            mFlag = v;
            }

        /// <summary>
        /// Gets a value indicating whether this instance is true.
        /// </summary>
        /// <value><c>true</c> if this instance is true; otherwise, <c>false</c>.</value>
        protected bool IsTrue
            {
            get
                {
                return mFlag;
                }
            }
        }
    #endregion // PatientBoolInfoEvent

    #endregion // Patient
    }
