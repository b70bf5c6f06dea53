using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Net;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
    /// <summary>
    /// Obex Connection. Class for both client and server.
    /// Allows sending obex packets, and receiving obex packets.
    /// </summary>
    abstract class Connection : Disposable
    {
        // how many bytes each obex data packet will use for header + body length of obex packet
        protected const int DATA_PACKET_OVERHEAD = 21;

        protected Connection()
            : this(null)
        {
        }

        public Connection(ITransport transport)
        {
            mTransport = transport;
        }

        // transport in use, also represents the state of connection
        ITransport mTransport;
        public ITransport Transport
        {
            get { return mTransport; }
            // Setting a transport closes the previous one first; setting null just closes.
            protected set
            {
                // if it has a transport, it must be in connected state
                if (value != null && !value.IsOpen)
                {
                    throw new InvalidOperationException("transport not connected");
                }

                // close previous transport if there was one, without changing state
                Close();
                mTransport = value;
            }
        }

        // is the transport open or not
        public bool IsConnected
        {
            get
            {
                try
                {
                    // Transport.IsOpen may throw on a disposed socket; that counts as not
                    // connected.
                    return mTransport != null && Transport.IsOpen;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        // what obex packet size did we settle with
        //
        // this spec imposes a little difficulty here.
        // Protocol not only says what maximum packet
        // length must be, but implies also that in the
        // beginning, max size is actually 255.
        // (Define Connect packet length to be 2 bytes as a
        // result)
        //
        // We will ignore that, and say that by default max packet
        // size is 65535, the max the 2 bytes can hold.
        // max packet size will thus be negotiated in Connect packet
        // exchange, and it is not an issue. It will probably be something
        // between 255 and 65535. And the very first packets will be
        // small too, so nothing wrong with that.
        protected int mMaxPacketSize = 65535;
        public int MaxPacketSize
        {
            get { return mMaxPacketSize; }
            set { mMaxPacketSize = value; }
        }

        // close the connection and its transport
        public void Close()
        {
            if (mTransport != null)
            {
                mTransport.Close();
                mTransport = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
        }


        // send packet
        // on transport errors the error is logged and the connection is closed
        public void SendPacket(Packet packet)
        {
            // Transport failures are logged and close the connection without throwing, so a failed
            // send shows up only when the next receive returns null.
            if (packet == null)
            {
                throw new ArgumentNullException("packet");
            }

            if (mTransport == null)
            {
                throw new InvalidOperationException("No connection");
            }

            try
            {
                using (MemoryStream out_ms = new MemoryStream())
                {
                    packet.Serialize(out_ms);

                    mTransport.Send(out_ms);
                }
            }
            catch (Exception e)
            {
                TraceLog.LogException(e);
                Close();
                return;
            }
        }

        // Receive obex packet as serialized byte array.
        public byte[] Receive()
        {
            if (!IsConnected)
            {
                throw new InvalidOperationException("No connection");
            }

            try
            {
                // Obex packet size is 3 - 65535, so the first thing we do is receive code and 2 byte packet length
                byte[] hdr = new byte[3];
                // Receive must fill the three bytes: opcode plus a big-endian 16-bit length that
                // counts the whole packet.
                int bytes_read = mTransport.Receive(hdr, 0, hdr.Length);
                if (bytes_read == 0)
                {
                    // obex says connection is closed, as far as I know nothing wrong has happened
                    TraceLog.LogVerbose("Connection closed by peer while waiting on new packet");
                    Close();
                    return null;
                }

                if (bytes_read != hdr.Length)
                {
                    // could not read header, expection
                    TraceLog.LogInfo("Connection.Receive (front3), connection lost, got only {0} byte on reading front", bytes_read);
                    Close();
                    return null;
                }

                // Example: bytes 0x01, 0x00 give a length of 256 bytes including these three
                // header bytes.
                int packet_length = (hdr[1] << 8) + hdr[2];
                if (packet_length < 3)
                {
                    TraceLog.LogError("Invalid obex packet length: {0:x},{1:x},{2:x}", hdr[0], hdr[1], hdr[2]);
                    Close();
                    return null;
                }

                byte[] packet = new byte[packet_length];
                hdr.CopyTo(packet, 0);

                int total_bytes_read = 3;
                while (total_bytes_read < packet_length)
                {
                    // Keeps reading until the declared length is filled; a zero read means the
                    // peer closed mid-packet.
                    bytes_read = mTransport.Receive(packet, total_bytes_read, packet_length - total_bytes_read);
                    if (bytes_read == 0)
                    {
                        TraceLog.LogInfo("Connection.Receive, connection lost, got only {0} byte instead of {1}", total_bytes_read, packet_length);
                        Close();
                        return null;
                    }

                    total_bytes_read += bytes_read;
                }

                return packet;
            }
            catch (Exception e)
            {
                TraceLog.LogException(e);
                Close();
            }

            // Every failure path closes the connection and returns null; callers treat null as a
            // lost connection.
            return null;
        }


    }
}
