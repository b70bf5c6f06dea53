using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    using Net;
    using Obex;
    using Common;
    using IrDA;

    /// <summary>
    /// Represents the object to listen HS1 OBEX connections.
    /// </summary>
    internal class HS1Listener : Disposable
    {                 
        /// <summary>
        /// One ObexAsyncListener is shared by every HS1Listener. Connections are sent to a waiter
        /// by the device id of the peer.
        /// </summary>
        private static ArrayList sListeners = new ArrayList();
        private static ObexAsyncListener sSingletonListener = null;
        private static readonly int DefaultTimeOut = 60000; // 1 minute
        private static readonly string sHS1_service = "HS_OBEX";
        /// <summary>
        /// Both endpoints use the same service name, so the local server and the remote device are
        /// addressed by one name.
        /// </summary>
        private static readonly string sCR_service = "HS_OBEX";

        private EndPoint mRemoteEndPoint;
        private object mTimer;
        private object mConnection;

        /// <summary>
        /// Initialize an instance of HS1Listener with the specified remote endpoint.
        /// The remote endpoint indicates the endpoint of the hs1 device listened for
        /// the wait operation.
        /// </summary>
        /// <param name="remote_ep"></param>
        public HS1Listener(EndPoint remote_ep)
        {
            if (remote_ep == null)
            {
                throw new ArgumentNullException("temote_ep");
            }
            this.mRemoteEndPoint = remote_ep;

			// A new waiter for the same device takes the old one out of the list and wakes it, so
			// only the newest wait can receive the connection.
			HS1Listener last_listener = GetListenerOutFromList(remote_ep);
			if (last_listener != null)
			{
				lock(last_listener)
				{
					// mWaitEvent is set when the field is initialized, so this check only guards
					// against a null that the shown code never creates.
					if (last_listener.mWaitEvent != null)
					{
						last_listener.mWaitEvent.Set();
					}
				} // lock(last_listener)
			}

            Add(this);
        }

        /// <summary>
        /// Gets the remote endpoint that represents the for which object is listens.
        /// </summary>
        public static IrDAEndPoint RemoteObexServerEndPoint 
        {
            get 
            {
                return new IrDAEndPoint(new IrDADeviceID().ID, sHS1_service);
            }
        }
        public static IrDAEndPoint LocalObexServerEndPoint
        {
            get 
            {
                return new IrDAEndPoint(new IrDADeviceID().ID, sCR_service);
            }
        }

        /// <summary>
        /// Adds the specified listener into the list.
        /// </summary>
        /// <param name="listener"></param>
        private static void Add(HS1Listener listener)
        {
            lock (sListeners)
            {
                // The shared OBEX listener is started lazily when the first waiter is added, and
                // this code never stops it.
                if (sSingletonListener == null)
                {
                    sSingletonListener = new ObexAsyncListener(HS1TcpLink.ListenerEndPoint ?? LocalObexServerEndPoint);
                    sSingletonListener.Start(new ObexAsyncListener.ConnectHandler(OnConnect));                    
                }
                sListeners.Add(listener);
            }
        }

        /// <summary>
        /// This is called when a OBEX connection from HS1 device.
        /// It fetch the corresponding HS1Listener from the list.
        /// </summary>
        /// <param name="obex_listener"></param>
        /// <param name="conn"></param>
        private static void OnConnect(ObexAsyncListener obex_listener, ServerSideConnection conn)
        {
            SocketTransport stream = conn.Transport as SocketTransport;
            if (stream != null)
            {
				EndPoint remote_ep = stream.Peer;
				// The lookup removes the listener from the list, so each waiter gets at most one
				// connection.
				HS1Listener listener = GetListenerOutFromList(remote_ep);
                if (listener == null)
                {
                    TraceLog.LogWarning("Listener not found for connection from {0}, closing connection", remote_ep);
                    // A connection from a device that nobody is waiting for is closed at once.
                    conn.Close();
                }
                else
                {                    
                    listener.OnConnected(conn);
                }
            }
            else
            {
                TraceLog.LogError("listener transport is not socket based, ignore");
            }
            CheckListener();
        }
               
        /// <summary>
        /// Ensures resources are released
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {                
                lock (sListeners)
                {        
                    sListeners.Remove(this);
                }

                // Interlocked.Exchange lets Dispose and Wait race for the timer without disposing
                // it twice.
                Timer timer = (Timer)Interlocked.Exchange(ref mTimer, null);
                if (timer != null)
                {
                    timer.Dispose();
                }

                this.mWaitEvent.Close();
                CheckListener();
            }
        }

        /// <summary>
        /// waits inbound connection with the default time out.
        /// </summary>
        /// <returns>null if timeout or aborted; otherwise the server side connection object.</returns>
        public ServerSideConnection Wait()
        {
            return Wait(DefaultTimeOut);
        }

        /// <summary>
        /// Wait inbound connection with specified time out.
        /// </summary>
        /// <param name="time_out_ms">The time out in milliseconds.</param>
        /// <returns>the server side connection; or null if aborted.</returns>
        public ServerSideConnection Wait(int time_out_ms)
        {            
            // This is a one-shot timer with no period. When it fires, OnTimeout wakes the waiter
            // with no connection.
            Timer timer = new Timer(new TimerCallback(OnTimeout), this, time_out_ms, Timeout.Infinite);

            // A second Wait replaces the earlier timer and disposes it, so only the latest timeout
            // applies.
            Timer old_timer = (Timer)Interlocked.Exchange(ref mTimer, timer);
            if (old_timer != null)
            {
                old_timer.Dispose();
            }

            mWaitEvent.WaitOne();
            // The connection is taken and the field cleared in one step. The result is null when
            // woken by a timeout or Abort.
            ServerSideConnection result = (ServerSideConnection)Interlocked.Exchange(ref mConnection, null);
            return result;
        }

        /// <summary>
        /// Abort the waiting.
        /// </summary>
        public void Abort()
        {
            // Abort and OnTimeout only wake the waiter if it is still in the list. If a connection
            // already claimed it, Set is skipped.
            if (TakeOutFromList())
            {
                mWaitEvent.Set();
                CheckListener();
            }
        }

		private ManualResetEvent mWaitEvent = new ManualResetEvent(false);
        /// <summary>
        /// Fetches the HS1Listener object from the list, specified with
        /// the remote endpoint.
        /// </summary>
        /// <param name="ep">the remote endpoint.</param>
        /// <returns></returns>
        private static HS1Listener GetListenerOutFromList(EndPoint ep)
        {
            if (ep == null)
            {
                return null;
            }
            lock (sListeners)
            {
                foreach (HS1Listener listener in sListeners)
                {                   
                    if (EndPointUtil.SameDevice(ep, listener.mRemoteEndPoint))
                    {
                        // Removing the item while still inside the foreach is only allowed because
                        // the method returns straight away.
                        sListeners.Remove(listener);
                        return listener;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Invoked when a server-side OBEX connection is connected.
        /// </summary>
        /// <param name="conn"></param>
        private void OnConnected(ServerSideConnection conn)
        {
            // The connection is stored before Set so that Wait sees it once the event is
            // signalled.
            Interlocked.Exchange(ref mConnection, conn);
            mWaitEvent.Set();
			CheckListener();
        }

        /// <summary>
        /// Invoked upon wait timeout.
        /// </summary>
        /// <param name="target"></param>
        private void OnTimeout(object target)
        {
            if (TakeOutFromList())
            {
                mWaitEvent.Set();
                CheckListener();
            }
        }

        private bool TakeOutFromList()
        {
            lock (sListeners)
            {
                if (sListeners.Contains(this))
                {
                    sListeners.Remove(this);
                    return true;
                }
            }
            return false;
        }

        private static void CheckListener()
        {
            lock (sListeners)
            {
                int count = sListeners.Count;
            }
        }
    }
}
