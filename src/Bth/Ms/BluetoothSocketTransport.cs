/*
 * Carries OBEX bytes over a connected Bluetooth socket with stricter sends and receives than the
 * base socket transport. Send must put out every byte in one call. Receive(byte[]...) loops until
 * exactly len bytes arrive, polling up to RecieveTimeout before each read. Receive(Stream) gathers
 * whatever arrives, in 4000-byte reads. Socket failures become BthException, with the socket error
 * code offset by 100000 into the CommErrorCode value.
 */
using System;
using System.IO;
using System.Net.Sockets;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Net;

namespace Zentevik.LanmeBex.DataSDK.Bth.Ms
{
    class BluetoothSocketTransport : SocketTransport
    {
        public BluetoothSocketTransport(Socket sock)
            : base(sock)
        {
        }

        /// <summary>
        /// Passed straight to Socket.Poll, which takes microseconds, so 10 * 1000000 is 10 seconds;
        /// the wait restarts before every single read rather than bounding a whole call.
        /// </summary>
        int mReceiveTimeout = 10 * 1000000;

        // Receive Timeout in microseconds. Defaults to 10 seconds
        public int RecieveTimeout
        {
            get { return mReceiveTimeout; }
            set { mReceiveTimeout = value; }
        }

        /// <summary>
        /// Sends exact amount of data to peer. Overrides the base implementation because
        /// Bluetooth stack seems to break big blocks of data into pieces. Blocks smaller than ~4000 bytes are
        /// returned intact.
        /// (max obex packet size is around 10,000 for CS21d)
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="offset"></param>
        /// <param name="len"></param>
        public override void Send(byte[] buf, int offset, int len)
        {
            // The base Send(Stream) writes a MemoryStream through a NetworkStream and never
            // reaches this override; only its 4000-byte block path for other streams calls it, as
            // does any direct caller.
            if (!IsOpen)
            {
                throw new BthException("not connected")
                {
                    ErrorCode = CommErrorCode.NotConnected
                };
            }

            if (mSocket != null)
            {
                try
                {
                    SocketError se;

                    // This overload reports socket errors through se rather than throwing, so both
                    // se and the sent count are checked.
                    int bytes_sent = mSocket.Send(buf, offset, len, SocketFlags.None, out se);

                    if (se != SocketError.Success)
                    {
                        BthException bthe = new BthException("BluetoothScoketTransport data send error {0}", se);
                        // Example: a SocketError of 10060 becomes CommErrorCode 110060; the same
                        // offset is applied to SocketException.ErrorCode below.
                        bthe.ErrorCode = (CommErrorCode)(100000 + (int)se);
                        throw bthe;
                    }

                    // we must send all requested bytes
                    if (bytes_sent != len)
                    {
                        BthException bthe = new BthException("Tried to send {0} bytes, but only {1} bytes got out", len, bytes_sent);
                        bthe.ErrorCode = CommErrorCode.Unexpected;
                        throw bthe;
                    }
                }
                catch (BthException)
                {
                    // Rethrown unchanged so the errors raised above keep their ErrorCode instead
                    // of being wrapped by the general catch.
                    throw;
                }
                catch (SocketException se)
                {
                    BthException bthe = new BthException(se, "BluetoothScoketTransport, send socket exception, error code {0}", se.ErrorCode);
                    bthe.ErrorCode = (CommErrorCode)(100000 + se.ErrorCode);
                    throw bthe;
                }
                catch (Exception e)
                {
                    throw new BthException(e, "BluetoothScoketTransport send data exception");
                }
            }
        }

        /// <summary>
        /// Receive exact amount. Blocks until len bytes is read.
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="offset"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public override int Receive(byte[] buf, int offset, int len)
        {
            // Connection.Receive treats a short count as a lost link. This override never returns
            // short; it throws instead, and Connection.Receive catches that, logs it, closes the
            // connection and returns null.
            if (!IsOpen)
            {
                throw new BthException("not connected")
                {
                    ErrorCode = CommErrorCode.NotConnected
                };
            }
            if (buf == null)
            {
                throw new ArgumentNullException("buf");
            }

            // Example: offset 10 and len 20 on a 25-byte buffer fail because 30 exceeds 25; len 0
            // passes and returns 0 without touching the socket.
            if ((offset < 0) || (len < 0) || (offset + len > buf.Length))
            {
                throw new ArgumentOutOfRangeException("offset, len");
            }

            int bytes_received = 0;
            

            if (mSocket != null)
            {
                try
                {

                    while (bytes_received < len)
                    {

                        if (mSocket.Poll(mReceiveTimeout, SelectMode.SelectRead))
                        {
                            int bytes_to_receive = len - bytes_received;
                            int rx_packet = mSocket.Receive(buf, offset, bytes_to_receive, SocketFlags.Partial);
                            if (rx_packet == 0)
                            {
                                // this means connection closed at remote end
                                // log it as error, because we still wanted to receive more data
                                throw new BthException("no more data from socket")
                                {
                                    ErrorCode = CommErrorCode.NoData
                                };
                            }

                            bytes_received += rx_packet;
                            // Advancing offset makes each partial read land right after the
                            // previous one; e.g. len 10 received as 6 and then 4 fills buf from
                            // offset through offset + 9.
                            offset += rx_packet;
                        }
                        else
                        {
                            throw new BthException("timed out waiting to receive data")
                            {
                                ErrorCode = CommErrorCode.TimedOut
                            };
                        }
                    }


                }
                catch (BthException)
                {
                    throw;
                }
                catch (SocketException se)
                {
                    BthException bthe = new BthException(se, "BluetoothScoketTransport, receive socket exception, error code {0}", se.ErrorCode);
                    bthe.ErrorCode = (CommErrorCode)(100000 + se.ErrorCode);
                    throw bthe;
                }
                catch (Exception e)
                {
                    throw new BthException(e, "BluetoothScoketTransport, receive exception");
                }
            }

            return bytes_received;
        }

        /// <summary>
        /// Receives all available bytes
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override int Receive(Stream data)
        {
            byte[] temp_buf = new byte[4000];

            int bytes_received = 0;
            int rx;

            try
            {
                do
                {
                    // Each call takes whatever has arrived, up to 4000 bytes, so a final short
                    // block ends the loop with its bytes kept. Silence for the timeout ends it too.
                    if (!mSocket.Poll(mReceiveTimeout, SelectMode.SelectRead))
                        break;
                    // Example: 9000 bytes arriving as 4000, 4000 and 1000 take three reads and
                    // return 9000; if exactly 8000 arrived, a third Poll waits the full timeout
                    // before the loop ends.
                    rx = mSocket.Receive(temp_buf, 0, temp_buf.Length, SocketFlags.None);
                    if (rx > 0)
                    {
                        // An rx of 0 means the peer closed; nothing is written, and the while test
                        // then ends the loop.
                        data.Write(temp_buf, 0, rx);
                        bytes_received += rx;
                    }
                } while (rx == temp_buf.Length);
            }
            catch (SocketException se)
            {
                BthException bthe = new BthException(se, "BluetoothScoketTransport, receive socket exception, error code {0}", se.ErrorCode);
                bthe.ErrorCode = (CommErrorCode)(100000 + se.ErrorCode);
                throw bthe;
            }
            catch (Exception e)
            {
                throw new BthException(e, "BluetoothScoketTransport, receive exception");
            }

            return bytes_received;
        }

        /// <summary>
        /// Reads and discards input one byte at a time until a one-second Poll finds nothing
        /// readable or Receive returns 0 because the peer closed. It returns how many bytes were
        /// discarded, and a closed transport returns 0 at once. Even with an empty buffer, each
        /// call waits about one second.
        /// </summary>
        public int ClearReceiveBuffer()
        {
            int total = 0;

            if (IsOpen)
            {
                byte[] buf = new byte[1];
                int rx;

                do
                {
                    if (!mSocket.Poll(1 * 1000000, SelectMode.SelectRead))
                        break;

                    rx = mSocket.Receive(buf);
                    total += rx;
                }
                while (rx != 0);

            }
            return total;
        }
    }
}
