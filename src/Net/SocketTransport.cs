using System;
using System.Net;
using System.Net.Sockets;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Net
{
    /// <summary>
    /// Transport based on System.Net.Socket. Supports whatever Sockets supports - AF_INET, AF_BTH
    /// or any other address family implemented for .Net
    /// </summary>
    class SocketTransport : ITransport
    {
        public SocketTransport(Socket sock)
        {
            mSocket = sock;
        }

        #region ITransport Members

        // remote peer
        public EndPoint Peer
        {
            // Returns null once closed because mSocket is nulled by Close.
            get { return IsOpen ? mSocket.RemoteEndPoint : null; }
        }

        // transport is open or not
        public bool IsOpen
        {
            get { return mSocket != null && mSocket.Connected; }
        }

        // close open transport
        public void Close()
        {
            if (mSocket != null)
            {
                try
                {
                    // Shutdown can throw if the peer has already gone; Close and the null
                    // assignment still run in finally.
                    mSocket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                    // ignore exceptions, could be turned off already
                }
                finally
                {
                    mSocket.Close();
                    mSocket = null;
                }
            }
        }

        // synchronous send method
        public virtual void Send(byte[] buf, int offset, int len)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("not connected");
            }

            if (buf == null)
            {
                throw new ArgumentNullException("buf");
            }

            // Example: buf length 10, offset 8, len 3 gives 11 > 10 and is rejected.
            if ((offset < 0) || (len < 0) || (offset + len > buf.Length))
            {
                throw new ArgumentOutOfRangeException("offset, len");
            }

            mSocket.Send(buf, offset, len, SocketFlags.None);
        }


        // synchronous send method
        // sends all data available in stream
        public void Send(Stream data)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("not connected");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // conviniently, we can get the contents of MemoryStream without extra copying
            MemoryStream ms = data as MemoryStream;
            // A MemoryStream writes its whole buffer straight into a NetworkStream with no block
            // copy.
            if (ms != null)
            {
                NetworkStream stream = null;
                try
                {
                    // NetworkStream here does not own the socket, so closing it leaves mSocket
                    // open.
                    stream = new NetworkStream(mSocket);
                    ms.WriteTo(stream);
                }
                finally
                {
                    // If NetworkStream construction throws, stream is still null and this line
                    // throws NullReferenceException in its place.
                    stream.Close();
                }
            }
            else
            {
                // stream is too slow. Copy data to transport's buffer in blocks and send from there.
                byte[] temp_buf = new byte[4000];

                int bytes_read;
                // Goes through the virtual Send, so a subclass's exact-length send handles each
                // 4000-byte block.
                while ((bytes_read = data.Read(temp_buf, 0, temp_buf.Length)) != 0)
                {
                    this.Send(temp_buf, 0, bytes_read);
                }
            }
        }


        // synchronous read method
        // data read is put into the buffer given.
        // as much as possible, but at least one byte is read, and
        // no more than len. return how much was actually read
        public virtual int Receive(byte[] buf, int offset, int len)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("not connected");
            }

            if (buf == null)
            {
                throw new ArgumentNullException("buf");
            }

            if ((offset < 0) || (len < 0) || (offset + len > buf.Length))
            {
                throw new ArgumentOutOfRangeException("offset, len");
            }

            // May return fewer than len bytes; zero means the peer closed.
            return mSocket.Receive(buf, offset, len, SocketFlags.None);
        }


        // synchronous read method
        // use the capacity and length of the given stream
        // read all available data and append to the stream
        // return how much was actually read
        public virtual int Receive(Stream data)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("not connected");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            int result = 0;

            byte[] buf = new byte[4000];
            int bytes_received;
            // Waits for the first data, then reads only what is already available, stopping
            // early if the peer closes the connection.
            while ((bytes_received = mSocket.Receive(buf)) != 0)
            {
                data.Write(buf, 0, bytes_received);
                result += bytes_received;
                if (mSocket.Available == 0)
                {
                    break;
                }
            }

            return result;
        }


        public override string ToString()
        {
            if (mSocket != null)
            {
                if (mSocket.Connected)
                {
                    return string.Format("local end point {0}, remote end point {1}", mSocket.LocalEndPoint, mSocket.RemoteEndPoint);
                }

                return string.Format("local end point {0}, not connected", mSocket.LocalEndPoint);
            }

            return "no socket";
        }

        #endregion

        //
        // protected and private stuff follows
        //
        protected Socket mSocket;
    }
}
