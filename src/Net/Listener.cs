using System;
using System.Net;
using System.Net.Sockets;

namespace Zentevik.LanmeBex.DataSDK.Net
{
    /// <summary>
    /// a moderate implementation described in generic terms, but closely resembles the TcpListener class
    /// For DataSDK internal use only
    /// </summary>
    public class Listener
    {
        /// <summary>
        /// initialize with an endpoint to listen on, could be null to be bind later
        /// </summary>
        /// <param name="ep">the endpoint to listen on</param>
        public Listener(EndPoint ep)
        {
            // The socket is not created here; Start builds it later from the endpoint's address
            // family.
            if (ep == null) { throw new ArgumentNullException("ep", "Cannot listen on null EndPoint"); }
            mLocalEp = ep;
            // can not create socket until we know what the underlying sock address type is. MF framework's network API is not friendly
        }

        /// <summary>
        /// initialize with a classic socket API that is ready to listen at incoming connection
        /// </summary>
        /// <param name="socket">a ready/wait socket</param>
        public Listener(Socket socket)
        {
            if (socket == null) { throw new ArgumentNullException("socket", "cannot listen on null socket"); }
            mSocket = socket;
        }

        /// <summary>
        /// get the endpoint that this listener is on
        /// </summary>
        public EndPoint LocalEndPoint
        {
            get
            {
                if (mSocket != null) 
                {
                    try
                    {
                        // If reading the local endpoint fails, the socket is closed and the stored
                        // endpoint is returned instead; Close also clears that endpoint, so the
                        // result can be null.
                        return mSocket.LocalEndPoint;
                    }
                    catch (Exception e)
                    {
                        // 2010-0622: The SocketException thrown in SP1 exceeds ExceptionHandler(TE) 
                        // correct handling of this exception, clean up the socket, it is a transient socket
                        // in most cases, the very next endpoint conversion very easily raise an exception
                        // bail out and leave no trace

                        TraceLog.LogError("Listener.LocalEndPoint: Exception getting local EP from socket, closing socket. {0}", e);
                        Close();
                    }
                }

                return mLocalEp; 
            }
        }

        /// <summary>
        /// check if this is listening state
        /// </summary>
        public bool Active { get { return mListening; } }

        /// <summary>
        /// check if there is any pending connections to be accepted
        /// </summary>
        /// <returns>whether there is pending connections</returns>
        public bool Pending()
        {
            if (mListening && mSocket != null)
            {
                try
                {
                    // A zero timeout makes this poll non-blocking; a readable listening socket
                    // means a connection is waiting to be accepted.
                    return mSocket.Poll(0, SelectMode.SelectRead);
                }
                catch (Exception e)
                {
                    // 2010-0625: ExceptionHandler.ApplicationExecutionException is possibly thrown for stale Socket
                    // close the socket upon this exception.

                    System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString() + "  Listener.Pending() exception: " + e.ToString());
                    TraceLog.LogError("Listener.LocalEndPoint: Exception on polling socket for pending connection, closing socket. {0}", e);
                    // After an exception the listener is closed, so Active becomes false and later
                    // calls to Pending return false.
                    Close();
                }
            }
            
            return false;
        }

        /// <summary>
        /// starting listening for connections
        /// </summary>
        /// <param name="back_log">the maximum length of the pending connections queue</param>
        /// <exception cref="InvalidOperationException">if start is called while it is still listening, is called after stopped, 
        /// or there is no underlying socket</exception>
        public void Start(int back_log)
        {
            // A second Start while listening throws. Once closed, the socket and endpoint are both
            // null, so Start does nothing and Active stays false.
            if (mListening) { throw new InvalidOperationException("Already listening"); }
            if (mSocket == null && mLocalEp != null)
            {
                // the following settings are copied from TcpListener of .NET CF SP1

                // reason to specify the actual socket type and protocol is that
                // neither the framework nor the NetIrDA driver has autodetect/discovery built in
                mSocket = new Socket(mLocalEp.AddressFamily, SocketType.Stream, ProtocolType.IP);

                // Linger is on with a zero timeout, so closing the listening socket drops it at
                // once instead of waiting.
                mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 0));

                mSocket.Bind(mLocalEp);
            }

            // Only a socket that exists is switched to listening; with no socket, mListening stays
            // false.
            if (mSocket != null)
            {
                mSocket.Listen(back_log);
                mListening = true;
            }
        }

        /// <summary>
        /// stop the listening and close underlying socket
        /// </summary>
        public void Stop()
        {
            // The flag is cleared before the null check, so even when this throws, the listener is
            // no longer reported as active.
            mListening = false;
            if (mSocket != null)
            {
                Close();
            }
            else
            {
                throw new InvalidOperationException("No socket");
            }
        }

        /// <summary>
        /// accept a connection
        /// </summary>
        /// <returns>a newly accepted socket</returns>
        /// <exception cref="InvalidOperationException">if it is not listening</exception>
        public Socket Accept()
        {
            if (!mListening) { throw new System.InvalidOperationException("Not listening"); }

            // has to do the copy because a child socket does not inherit socket options from parents
            Socket dup = mSocket.Accept();
            // The accepted socket does not inherit the listener's options, so linger is set again,
            // here with a one-second timeout.
            dup.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 1));
            return dup;
        }

        /// <summary>
        /// stop listening, close underlying resources and abort any remaining connections in progress
        /// </summary>
        public void Close()
        {
            mListening = false;
            if (mSocket != null)
            {
                try
                {
                    mSocket.Close();
                    // If Close throws, the reference is kept, but the flag and endpoint are still
                    // cleared.
                    mSocket = null;
                }
                catch (Exception e)
                {
                    TraceLog.LogWarning("Listener, socket exception during shutdown, ignore. {0}", e);
                }
            }
            // Clearing the endpoint means a closed listener cannot be restarted.
            mLocalEp = null;
        }

        /// <summary>
        /// local address to listen on
        /// </summary>
        private EndPoint mLocalEp;

        /// <summary>
        /// flag to indicate if this is active
        /// </summary>
        private bool mListening;

        /// <summary>
        /// backing store of a listener socket
        /// </summary>
        protected Socket mSocket;
    }
}
