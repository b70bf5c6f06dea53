using System;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    /// <summary>
    /// This class is the exception class for use with inside the SDK.
    /// </summary>
    internal class InternalException : LanmeBexException
        {
        /// <summary>
        /// Constructs the exception.
        /// </summary>
        /// <param name="msg_fmt">The text meassge.</param>
        /// <param name="parameters">The parameters for the message identity.</param>
        internal InternalException(string msg_fmt, params object[] parameters)
            : base(msg_fmt, parameters)
            {
            }
        /// <summary>
        /// Constructs the exception.
        /// </summary>
        /// <param name="inner_ex">The inner exception.</param>
        /// <param name="msg_fmt">The text meassge.</param>
        /// <param name="parameters">The parameters for the message identity.</param>
        internal InternalException(Exception inner_ex,
            string msg_fmt, params object[] parameters)
            : base(inner_ex, msg_fmt, parameters)
            {
            }
        }
    }
