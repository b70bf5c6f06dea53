
/*
 * Defines a monitor event that carries only a complaint text. Each constructor stores the text and
 * logs it as a warning right away, while the settable Complain property can later replace the text
 * without logging again.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region Physiological

    #region NotWellFormedEvent
    /// <summary>
    /// NotWellFormedEvent is the class representing a NotWellFormedEvent event.  This class inherits from MonitorEvent.
    /// </summary>
    internal class NotWellFormedEvent : MonitorEvent
        {
        private string mComplain;

        /// <summary>
        /// Without an event type, the base parameterless constructor runs.
        /// </summary>
        public NotWellFormedEvent(string complain)
            {
            mComplain = complain;
            TraceLog.LogWarning(complain);
            }

        public NotWellFormedEvent(MonitorEventType t, string complain)
            : base(t)
            {
            mComplain = complain;
            TraceLog.LogWarning(complain);
            }

        public string Complain
            {
            get
                {
                return mComplain;
                }
            set
                {
                mComplain = value;
                }
            }
        }
    #endregion // NotWellFormedEvent

    #endregion // Physiological
    }
