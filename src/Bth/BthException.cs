using System;

namespace Zentevik.LanmeBex.DataSDK.Bth
{
    /// <summary>
    /// Bluetooth communication failure, carrying the error code the caller reports.
    /// </summary>
    internal class BthException : LanmeBexException
    {
        public BthException(string fmt, params object[] args)
            : base(fmt, args)
        {
        }

        public BthException(Exception inner, string fmt, params object[] args)
            : base(inner, fmt, args)
        {
        }

        /// <summary>
        /// The communication error this failure maps to; Unexpected unless set.
        /// </summary>
        public CommErrorCode ErrorCode
        {
            get { return mErrorCode; }
            set { mErrorCode = value; }
        }

        private CommErrorCode mErrorCode = CommErrorCode.Unexpected;
    }
}
