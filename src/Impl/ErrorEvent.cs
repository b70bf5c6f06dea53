using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region DeviceStatus

    #region ErrorEvent
    /// <summary>
    /// ErrorEvent is the class that represents an error event.  This class inherits from MonitorEvent and implements IErrorEvent.
    /// </summary>
    internal class ErrorEvent : MonitorEvent, IErrorEvent
        {
        #region Fields
        private uint mErrorCode;
        private string mErrorText;
        #endregion // Fields

        #region Constructors

        /// <summary>
        /// The constructor of ErrorEvent.
        /// </summary>
        /// <param name="t">The event type.</param>
        /// <param name="code">The error code</param>
        /// <param name="text">The error text</param>
        public ErrorEvent(MonitorEventType t, uint code, string text) : base(t)
            {
            // A code of 0 is treated as "no code", both here and in FormatCaption.
            mErrorCode = code;
            mErrorText = text;
            }

        /// <summary>
        /// The constructor of ErrorEvent.
        /// </summary>
        /// <param name="t">The event type.</param>
        /// <param name="code">The error code</param>
        public ErrorEvent(MonitorEventType t, uint code) : this(t, code, null)
            {
            }

        /// <summary>
        /// The constructor of ErrorEvent.
        /// </summary>
        /// <param name="t">The event type.</param>
        /// <param name="text">The error text</param>
        public ErrorEvent(MonitorEventType t, string text) : this(t, 0, text) { }

        /// <summary>
        /// The constructor of ErrorEvent.
        /// </summary>
        /// <param name="t">The event type.</param>
        public ErrorEvent(MonitorEventType t) : this(t, 0, null) { }

        #endregion // Constructors

        #region Methods

        /// <summary>
        /// A readable property indicating the error code
        /// </summary>
        public uint ErrorCode
            {
            get
                {
                return mErrorCode;
                }
            }

        /// <summary>
        /// A readable property indicating the error text
        /// </summary>
        public string ErrorText
            {
            get
                {
                return mErrorText;
                }
            }

        /// <summary>
        /// A method to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The parameter to hold the event</param>
        public override void Serialize(IEvt evt)
            {
            base.Serialize(evt);
            // The text, when there is one, follows the code.
            evt.Add("error", mErrorCode);
            if (mErrorText != null) evt.Add("errorInfo", mErrorText);
            }

        /// <summary>
        /// A method to format event caption
        /// </summary>
        /// <returns>The string of formated caption.</returns>
        public override string FormatCaption()
            {
            // The format is expected to take the code as {0} and the text as {1}. A missing part
            // is passed as an empty string instead of "0" or null.
            string res = CaptionFormatString;
            // Example: code 5 with no text formats as (5, ""); code 0 with text "x" formats as
            // ("", "x").
            if ((mErrorCode != 0) && (mErrorText != null))
                {
                return string.Format(res, mErrorCode, mErrorText);
                }
            else if ((mErrorCode != 0) && (mErrorText == null))
                {
                return string.Format(res, mErrorCode, "");
                }
            else if ((mErrorCode == 0) && (mErrorText != null))
                {
                return string.Format(res, "", mErrorText);
                }
            else
                {
                return string.Format(res, "", "");
                }
            }
        #endregion // Methods
        }
    #endregion // ErrorEvent

    #endregion // DeviceStatus
    }
