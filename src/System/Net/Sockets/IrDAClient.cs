using System;
using System.IO;
using System.Net.Sockets;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.IrDA;

namespace System.Net.Sockets
{
	/// <summary>
	/// Stream client over an IrDA socket; holds at most one socket at a time.
	/// </summary>
	public class IrDAClient
	{
		// IrLMP socket option level
		private const SocketOptionLevel SOL_IRLMP = (SocketOptionLevel)255;
		// size of one device info record in the enumeration buffer
		private const int DeviceInfoSize = 29;

		public IrDAClient() {}
		
		/// <summary>
		/// Constructor with an irda endpoint
		/// </summary>
		/// <param name="remoteEP"></param>
		public IrDAClient(IrDAEndPoint remoteEP) { Connect(remoteEP); }
		
		/// <summary>
		/// Constructor connects remote IrDA device which has requested service name 
		/// </summary>
		/// <param name="service">The service name</param>
		public IrDAClient(string service) { Connect(service); }
		
		private Socket mSocket;
		
		internal IrDAClient(Socket sock) { mSocket = sock; }
		
		public string RemoteMachineName
		{
			get {
				if (mSocket != null)
				{
					return GetRemoteMachineName(mSocket);
				}
				throw new InvalidOperationException("Not connected");
			}
		}


		public void Close()
		{
			if (mSocket != null) mSocket.Close();
			mSocket = null;
		}
		
		/// <summary>
		/// Connects to the remote endpoint
		/// </summary>
		/// <param name="remoteEP">The remote endpoint</param>
		public void Connect(IrDAEndPoint remoteEP)
		{
			if (remoteEP == null) throw new ArgumentNullException("remoteEP");
			// A second connect on an open client throws instead of replacing the socket.
			if (mSocket != null) throw new InvalidOperationException("Already connected");
			
			try {
				mSocket = new Socket(AddressFamily.Irda, SocketType.Stream, ProtocolType.IP);
		   		// Linger of one second lets pending data be sent when the socket closes.
		   		mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 1));
			} catch (SocketException exc) {
        			System.Diagnostics.Trace.WriteLine("Create local socket failed, exception: " + exc.ToString());
        			System.Diagnostics.Trace.WriteLine("Socket exception error code=" + exc.ErrorCode);
				// Clearing the field lets the client try to connect again after a failure.
				mSocket = null;
				throw;
			} catch (Exception e) {
        			System.Diagnostics.Trace.WriteLine("CCreate local socket failed, exception: " + e.ToString());
				mSocket = null;
				throw;
			}

			try {
				mSocket.Connect(remoteEP);
			} catch (SocketException exc) {
        			System.Diagnostics.Trace.WriteLine("Connect to remote endpoint " + remoteEP + " failed, exception: " + exc.ToString());
        			System.Diagnostics.Trace.WriteLine("Socket exception error code=" + exc.ErrorCode);
				// The socket is closed before clearing, so a failed connect leaves nothing open.
				mSocket.Close();
				mSocket = null;
				throw;
			} catch (Exception e) {
        			System.Diagnostics.Trace.WriteLine("Connect to remote endpoint " + remoteEP + " failed, exception: " + e.ToString());
				mSocket.Close();
				mSocket = null;
				throw;
			}
		}

		/// <summary>
		/// Connects to the discovered a remote device that implements the given service
		/// </summary>
		/// <param name="service">The service name</param>
		public void Connect(string service)
		{
			if (service == null) throw new ArgumentNullException("remoteEP");
			if (mSocket != null) throw new InvalidOperationException("Already connected");
			
			// Tries up to 128 devices in order; the first one that accepts the service wins.
			foreach (IrDADeviceInfo device in DiscoverDevices(128))
			{
				IrDAEndPoint ep = new IrDAEndPoint(device.DeviceID, service);
				try
				{
					this.Connect(ep);
				}
				catch (Exception)
				{
					// A device without the service is skipped; the field was cleared, so the next
					// attempt is allowed.
					continue;
				}
				
				return;
			}
			
			// Also reached when no device is in range.
			throw new InvalidOperationException("Service not found");
		}
		
		/// <summary>
		/// Enumerates IrDA devices within range of the current IrDA client/server
		/// </summary>
		/// <param name="maxDevices">Maximum devices to return</param>
		/// <returns>An array of IrDA devices within range</returns>
		public IrDADeviceInfo[] DiscoverDevices(int maxDevices)
		{
			// Uses the open socket when connected; otherwise a temporary one that is disposed
			// afterwards.
			if (mSocket != null) return DiscoverDevices(maxDevices, mSocket);
			try
			{
				using (Socket s = new Socket(AddressFamily.Irda, SocketType.Stream, ProtocolType.IP))
				{
					return DiscoverDevices(maxDevices, s);
				}
			}
			catch (SocketException ex)
			{
				System.Diagnostics.Trace.WriteLine("IrDAClient.DisoverDevices() socket error=" + ex.ErrorCode + ", exception " + ex);
				throw;
			}
			catch (Exception ex)
			{
				// Errors other than socket errors are logged and yield an empty list.
				System.Diagnostics.Trace.WriteLine("IrDAClient.DisoverDevices()  exception " + ex);
			}
			
			return new IrDADeviceInfo[0];
		}
		
		
		/// <summary>
		/// Enumerates IrDA devices within range of the current IrDA client/server using specified socket.
		/// </summary>
		/// <param name="maxDevices">Maximum devices to return</param>
		/// <param name="irdaSocket">The socket to use for querying</param>
		/// <returns>An array of IrDA devices within range</returns>
		public static IrDADeviceInfo[] DiscoverDevices(int maxDevices, Socket irdaSocket)
		{
			if (irdaSocket == null) throw new ArgumentNullException("irdaSocket");
			if (maxDevices <= 0) throw new ArgumentOutOfRangeException("maxDevices", maxDevices, "maxDevices must be positive");
			// Room for a 4-byte count plus 29 bytes per device, e.g. 16 devices need 468 bytes.
			int sizeBuf = (DeviceInfoSize * maxDevices) + 4; // 4 is ENUMDEVICE_RESULT.nDevices	
			
			byte[] buf = null;
			try
			{
				// At the IrLMP level this option id asks for the device enumeration; a failure
				// gives null and an empty result.
				buf = (byte[])irdaSocket.GetSocketOption(SOL_IRLMP, SocketOptionName.DontRoute, sizeBuf);
			}
			catch (SocketException ex)
			{
				buf = null;
		    		System.Diagnostics.Trace.WriteLine("IRLMP_ENUMDEVICES failed, socket error " + ex.ErrorCode);
			}
			catch (Exception ex)
			{
				buf = null;
		    		System.Diagnostics.Trace.WriteLine("IRLMP_ENUMDEVICE failed, exception: " + ex);
			}

			if (buf != null && buf.Length >= 4)
			{
				// The count at the start of the buffer decides how many 29-byte records are read
				// after it.
				int n = BitConverter.ToInt32(buf, 0);
				IrDADeviceInfo[] devices = new IrDADeviceInfo[n];
				for (int i = 0, offset = 4; i < n; ++i, offset += DeviceInfoSize)
				{
					devices[i] = new IrDADeviceInfo(buf, offset);
				}
				return devices;
			}
			
			return new IrDADeviceInfo[0];
			    
		}
		
		public static string GetRemoteMachineName(Socket sock)
		{
			if (sock == null) throw new ArgumentNullException("socket");
			
			try
			{
				EndPoint e = sock.RemoteEndPoint;
				SocketAddress addr = e.Serialize();
		        	SocketAddressIrDA irda = new SocketAddressIrDA(addr);

				IrDADeviceID device_id = irda.DeviceID;

				// Matches the peer address against at most 16 devices in range; no match returns
				// null.
				IrDADeviceInfo[] devices = DiscoverDevices(16, sock);
				for (int i = 0; i < devices.Length; ++i)
				{
					if (device_id.Equals(devices[i].DeviceID))
						return devices[i].DeviceName;
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogException(ex);
				throw;
			}
			
		    return null;
		}
		
		/// <summary>
		/// Each call makes a new stream over the same socket; null when not connected.
		/// </summary>
		public Stream GetStream() { return (mSocket != null) ? new NetworkStream(mSocket) : null; }
	}
}
