using System;
using System.Net;
using System.Net.Sockets;

namespace System.Net.Sockets
{
    /// <summary>
    /// reusable IrDA Listener class for providing IrDA server functionality
    /// </summary>
    public class IrDAListener : Zentevik.LanmeBex.DataSDK.Net.Listener
    {
        /// <summary>
        /// initialize with an IrDA EndPoint (device id and service name)
        /// </summary>
        /// <param name="ep">the IrDA Endpoint</param>
        /// <exception cref="NullReferenceException">if ep is null</exception>
        /// <exception cref="SocketWrapperException">if the underlying socket could not be created</exception>
        public IrDAListener(IrDAEndPoint ep)
            : base(ep)
        {
        }

        /// <summary>
        /// initialize with a service name
        /// </summary>
        /// <param name="service">service name to listen on</param>
        /// <exception cref="ArgumentNullException">if device id is of wrong length, service is null</exception>
        /// <exception cref="SocketWrapperException">if the underlying socket could not be created</exception>
        public IrDAListener(string service)
            : base(new IrDAEndPoint(new byte[4], service))
        {
            // This check runs after the base constructor, where a null service name has already
            // thrown in the IrDAEndPoint setter.
            if (service == null) { throw new ArgumentNullException("service"); }
        }

        /// <summary>
        /// gets the IrDAEndPoint currently acting as a server
        /// </summary>
        /// <returns>the endpoint the server is on, null if base.EndPoint is not of type IrDAEndPoint</returns>
        /// <exception cref="SocketWrapperException">if the underlying socket could not be created</exception>
        public IrDAEndPoint LocalEndPoint
        {
            get
            {
                EndPoint ep = base.LocalEndPoint;
                if (ep != null) 
                { 
                    // Rebuilt from the serialized address so the result is always an IrDAEndPoint;
                    // a different address family throws ArgumentException.
                    return new IrDAEndPoint(ep.Serialize()); 
                }
                return null;
            }
        }

        /// <summary>
        /// accepts a pending connection from client
        /// </summary>
        /// <returns>an IrDAClient connection</returns>
        /// /// <exception cref="SocketWrapperException">if the underlying socket could not be created</exception>
        public IrDAClient AcceptIrDAClient()
        {
            Socket sock = Accept();
            return new IrDAClient(sock);
        }

        /// <summary>
        /// accepts a pending connection from client
        /// </summary>
        /// <returns>an raw socket</returns>
        /// /// <exception cref="SocketWrapperException">if the underlying socket could not be created</exception>
        public Socket AcceptSocket()
        {
            return Accept();
        }

        /// <summary>
        /// a convenient version of the Server.Start(int maxBacklog)
        /// </summary>
        public void Start()
        {
            // Int32.MaxValue asks for the largest backlog; the socket layer may limit it to its
            // own maximum.
            Start(Int32.MaxValue);
        }
    }
}
