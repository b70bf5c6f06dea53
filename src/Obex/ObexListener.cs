using System;
using System.Net;
using System.Net.Sockets;
using Zentevik.LanmeBex.DataSDK.Net;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// A Obex listener waits for incomming connections from Obex clients
	/// </summary>
	internal class ObexListener : Listener
	{
		/// <summary>
		/// Constructor of ObexListener (Server) with the specified EndPoint
		/// </summary>
		/// <param name="ep"></param>
		public ObexListener(EndPoint ep)
			:
			base(ep)
		{
		}

		/// <summary>
		/// Constructor of ObexListener (Server) with an already opened Socket
		/// </summary>
		/// <param name="sock"></param>
		public ObexListener(Socket sock)
			:
			base(sock)
		{
		}

		/// <summary>
		/// Accepts a new Obex connection by listenning on the Listener socket
		/// </summary>
		/// <returns>A new Obex ServerSideConnection object</returns>
		public ServerSideConnection AcceptConnection()
		{
			// Blocks until a client connects; a null socket yields a null connection.
			Socket sock = Accept();
			if (sock == null)
				return null;

			return new ServerSideConnection(sock);
		}
	};

	/// <summary>
	/// Listener that accepts connections asynchronously and hands each one to registered handlers.
	/// </summary>
	internal class ObexAsyncListener : ObexListener
	{

		public delegate void ConnectHandler(ObexAsyncListener listener, ServerSideConnection obex_server);

		public ObexAsyncListener(EndPoint ep)
			:
			base(ep)
		{
		}

		/// <summary>
		/// Constructor of ObexAsyncListener (Server) with a specified Handler.  
		/// If Socket is bound then begin accepting connections.  
		/// </summary>
		/// <param name="sock"></param>
		public ObexAsyncListener(Socket sock)
			:
			base(sock)
		{
		}

		/// <summary>
		/// The backlog is set to int.MaxValue so pending clients are not refused.
		/// </summary>
		public void Start(ConnectHandler connect_handler)
		{
			/*leave the listner on forever ... */
			Start(int.MaxValue);

			mSocket.BeginAccept(new AsyncCallback(OnConnectRequest), mSocket);

			// The handler is added after BeginAccept, so a connection arriving in between may find
			// no handler and be refused.
			mConnectHandler += connect_handler;
		}

		/// <summary>
		/// Runs on a thread-pool thread for each accepted socket, then re-arms the accept while the
		/// listener is active.
		/// </summary>
		protected void OnConnectRequest(IAsyncResult ir)
		{
			Socket sock = null;
			try
			{
				Socket s = (Socket)ir.AsyncState;
				if (s != null)
					sock = s.EndAccept(ir);
			}
			catch (Exception ex)
			{
				TraceLog.LogError("Exception on Async socket accept {0}", ex);
				sock = null;
			}//can be obsure (object disosed, etc)

			if (sock != null)
			{

				try
				{
					// With no handler the socket is closed at once, so the client sees the
					// connection refused.
					if (mConnectHandler.GetInvocationList().Length > 0)
					{

						ServerSideConnection svr = new ServerSideConnection(sock);
						mConnectHandler(this, svr);
					}
					else
					{
						// Setting the local to null only drops the reference; the handler that
						// received a connection owns its socket.
						sock.Close();
						sock = null;
						TraceLog.LogInfo("Obex connection request, no handler, refused connection");

					}
				}
				catch (Exception e)
				{
					TraceLog.LogError("Exception while trying to hand off connection {0}", e);
					if (sock != null)
					{
						try
						{
							sock.Close();
							sock = null;
						}
						catch (Exception)
						{
						}
					}
				}
			}
			sock = null;

			// Re-arms the accept only while active; if that fails the listener is closed instead
			// of retrying.
			if (Active)
			{
				try
				{
					mSocket.BeginAccept(new AsyncCallback(OnConnectRequest), mSocket);
				}
				catch (Exception e)
				{
					TraceLog.LogError("ObexAsyncListener.OnConnectRequest, error in attempt to restart asynch listening {0}", e);
					Close();
				}
			}
		}

		private ConnectHandler mConnectHandler;
	}
}
