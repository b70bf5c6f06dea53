using System;
using System.Net;
using System.Net.Sockets;

namespace Zentevik.LanmeBex.DataSDK.Net
{
    /// <summary>
    /// async listener base on Listener, extending it with event handling
    /// </summary>
    internal class AsyncListener : Listener
    {
        /// <summary>
        /// delegate for async connect event handling
        /// </summary>
        /// <param name="listener">open listener object</param>
        /// <param name="socket">accepted socket</param>
        public delegate void ConnectHandler(AsyncListener listener, System.Net.Sockets.Socket socket);

        /// <summary>
        /// connect handler, to be supplied by caller
        /// </summary>
        private event ConnectHandler mConnectHandler;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="ep">local end point to listen</param>
        public AsyncListener(System.Net.EndPoint ep)
            : base(ep)
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="socket">wrapped socket, must be listening(server capability) and bound</param>
        public AsyncListener(System.Net.Sockets.Socket socket)
            : base(socket)
        {
        }

        /// <summary>
        /// start async accept handling
        /// </summary>
        /// <param name="connect_handler">connect handler</param>
        public void Start(ConnectHandler connect_handler)
        {
            // Starts listening with the largest backlog, then posts the first asynchronous accept.
            Start(int.MaxValue);
            mSocket.BeginAccept(new System.AsyncCallback(OnConnectRequest), mSocket);

            // The handler is added after the accept is posted, so a very early connection may
            // arrive with no handler attached.
            this.mConnectHandler += connect_handler;
        }

        /// <summary>
        /// async end handling for accept
        /// </summary>
        /// <param name="ir">async result, state being the listenning socket</param>
        protected virtual void OnConnectRequest(IAsyncResult ir)
        {
            // Each accepted socket goes either to the handler or is closed, so a connection is not
            // left open by this method.
            System.Net.Sockets.Socket connected = null;
            try
            {
                System.Net.Sockets.Socket inner_socket = (System.Net.Sockets.Socket)ir.AsyncState;
                connected = inner_socket.EndAccept(ir);
                // When no handler was ever added the event field is null, this call throws, and
                // the catch below closes the socket.
                if (mConnectHandler.GetInvocationList().Length > 0)
                {
                    mConnectHandler(this, connected);
                }
                else
                {
                    connected.Close();
                }
            }
            catch (System.Exception)
            {
                // A failure in EndAccept or in the handler closes the accepted socket. Errors from
                // that close are ignored so that accepting can go on.
                if (connected != null)
                {
                    try
                    {
                        connected.Close();
                    }
                    catch (System.Exception)
                    {}
                }
            }
            finally
            {
                connected = null;
            }

            //restart listening
            if (this.Active)
            {
                try
                {
                    // Posts the next accept only while the listener is active. If that fails, the
                    // error is logged and the listener is closed.
                    mSocket.BeginAccept(new System.AsyncCallback(OnConnectRequest), mSocket);
                }
                catch (System.Exception e)
                {
                    TraceLog.LogError("AsyncListener.OnConnectRequest, error in attempt to restart asynch listening {0}",e);
                    Close();
                }
            }
        }
    }
}
