using System;

using Zentevik.LanmeBex.DataSDK;

namespace Zentevik.LanmeBex.DataSDK {
    /// <summary>
    /// Use when attempting to add hic member to a hic with the same name as an existing member.
    /// </summary>
    public class AlreadyExistException: LanmeBexException {
        public AlreadyExistException(string fmt, string item, string container): base(fmt, item, container) { }
        public AlreadyExistException(Exception ex, string fmt, string item, string container): base(ex, fmt, item, container) { }
        /// <summary>
        /// Item is the first format parameter and Container the second. Each is null if absent or
        /// not a string.
        /// </summary>
        public string Item { 
            get {
                string result = null;
                if( mParameters != null && mParameters.Length > 0) {
                    result = mParameters[0] as string;
                }
                return result;
            }
        }
        public string Container { 
            get {
                string result = null;
                if( mParameters != null && mParameters.Length > 1) {
                    result = mParameters[1] as string;
                }
                return result;
            }
        }
    }

    /// <summary>
    /// Include when an operation requires a non-empty item, i.e. a hic or a hic member
    /// </summary>
    public class EmptyException: LanmeBexException {
        public EmptyException(string fmt, string container): base(fmt, container) { }
        public EmptyException(Exception ex, string fmt, string container): base(ex, fmt, container) { }
        /// <summary>
        /// Container is the first format parameter, or null if absent or not a string.
        /// </summary>
        public string Container { 
            get {
                string result = null;
                if( mParameters != null && mParameters.Length > 0) {
                    result = mParameters[0] as string;
                }
                return result;
            }
        }
    }
}
