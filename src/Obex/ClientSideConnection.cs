using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Net;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
    /// <summary>
    /// Client side Obex connection.
    /// Handles connection initiated by our client code.
    /// </summary>
    class ClientSideConnection : Connection
    {
        public ClientSideConnection(EndPoint remote_ep)
        {
            Socket remote_host = null;

            try
            {
                remote_host = new Socket(remote_ep.AddressFamily, SocketType.Stream, ProtocolType.IP);
                remote_host.Connect(remote_ep);
                // Linger on with zero timeout makes Close reset the connection at once instead of
                // waiting for unsent data.
                remote_host.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 0));

                Transport = new SocketTransport(remote_host);
                // Cleared so the catch block does not close a socket the transport now owns.
                remote_host = null;

                ResponseCode rc = ConnectionNegotiation(null);
                if (rc != ResponseCode.OK)
                {
                    LanmeBexException hsx = new LanmeBexException("Obex negotiation error {0}", rc);
                    throw hsx;
                }

            }
            catch (Exception e)
            {
                TraceLog.LogError("Connecting to remote OBEX server at {0} failed with exception {1}", remote_ep, e);
                if (remote_host != null)
                {
                    remote_host.Close();
                    remote_host = null;
                }

                throw;
            }
        }

        public ClientSideConnection(ITransport transport)
            : base(transport)
        {
            ResponseCode rc = ConnectionNegotiation(null);
            if (rc != ResponseCode.OK)
            {
                LanmeBexException hsx = new LanmeBexException("Obex negotiation error {0}", rc);
                throw hsx;
            }
        }

        protected virtual ResponseCode ConnectionNegotiation(HeaderCollection hdrs)
        {
            // send connection request with the given headers
            ConnectPacket connect = new ConnectPacket();
            if (hdrs != null)
            {
                foreach (Header hdr in hdrs)
                {
                    connect.Add(hdr);
                }
            }
            // The size we offer the peer; the peer's reply sets MaxPacketSize below.
            connect.MaxPacketLength = 4055;           // example from obex bluetooth connection specs


            SendPacket(connect);

            byte[] response = Receive();
            if (response == null)
            {
                // A null reply means the connection was lost or closed; it is reported as a
                // timeout code.
                return ResponseCode.RequestTimeOut;
            }

            ConnectResponsePacket resp_packet = null;
            try
            {
                int ix = 0;
                resp_packet = new ConnectResponsePacket(response, ref ix);
            }
            catch (Exception)
            {
                TraceLog.LogError("Connection response is not ConnectionResponsePacket");
            }

            if (resp_packet != null)
            {
                if (resp_packet.ResponseCode != ResponseCode.OK)
                {
                    return resp_packet.ResponseCode;
                }

                MaxPacketSize = resp_packet.MaxPacketLength;

                // Any connection id given here is attached to every later request; without one,
                // requests carry none.
                ConnectionIdHeader cid_hdr = resp_packet.Headers.Select<ConnectionIdHeader>();
                if (cid_hdr != null)
                {
                    mConnectionIdHeader = cid_hdr;

                    return ResponseCode.OK;
                }
                else
                {
                    mConnectionIdHeader = null;

                    return ResponseCode.OK;
                }
            }

            // When the reply cannot be read as a connect response, it is parsed as a plain
            // response so its code can still be returned.
            try
            {
                int ix = 0;
                ResponsePacket resp = new ResponsePacket(response, ref ix);
                TraceLog.LogWarning("Obex connection response is not connection response packet, but regular response packet, response code {0}", resp.ResponseCode);

                return resp.ResponseCode;
            }
            catch (Exception ee)
            {
                TraceLog.LogError("Obex connection response decode error, exception {0}", ee);
                throw;
            }
        }

        ConnectionIdHeader mConnectionIdHeader;


        /// <summary>
        /// Send a request, wait for response.
        /// Returns the response received.
        /// </summary>
        /// <param name="packet"></param>
        /// <returns></returns>
        public ResponsePacket Send(RequestPacket packet)
        {
            // Returns null if the send or receive lost the connection, since SendPacket does not
            // throw on transport errors.
            SendPacket(packet);

            return ReceiveResponse();
        }

        // Receive a response packet
        // Blocks until response is received
        // Return null on error
        public ResponsePacket ReceiveResponse()
        {
            byte[] response = Receive();
            if (response == null)
            {
                return null;
            }

            int ix = 0;
            return new ResponsePacket(response, ref ix);
        }

        /// <summary>
        /// Send file to server. No additional headers.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public ResponsePacket Put(string name, byte[] data)
        {
            return Put(name, data, null);
        }

        /// <summary>
        /// Send file to server.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <param name="additional_headers"></param>
        /// <returns></returns>
        public ResponsePacket Put(string name, byte[] data, HeaderCollection additional_headers)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // Example: max packet 4055 and a 4-character name leave 4055 - 21 - 8 = 4026 body
            // bytes; anything larger is split.
            int maxDataBytesAllowed = mMaxPacketSize - DATA_PACKET_OVERHEAD - 2 * name.Length;
            if (data.Length > maxDataBytesAllowed) // see examples in OBEX spec 1.5
            {
                return PutMultiple(name, data, additional_headers);
            }

            PutPacket packet = new PutPacket(true, mConnectionIdHeader);
            packet.Add(new NameHeader(name));
            packet.Add(new LengthHeader(data.Length));
            if (additional_headers != null)
            {
                foreach (Header hdr in additional_headers)
                {
                    packet.Add(hdr);
                }
            }
            // A single-packet put sets the final bit and carries all the data in one end-of-body
            // header.
            packet.Add(new EndOfBodyHeader(data));          // obex spec says use EndOfBody header, not body

            return Send(packet);

        }


        /// <summary>
        /// send data in multiple packets
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        ResponsePacket PutMultiple(string name, byte[] data, HeaderCollection additional_headers)
        {
            // note spec mentioned 21 extra bytes required over actual data payload
            int maxDataBytesAllowed = MaxPacketSize - DATA_PACKET_OVERHEAD - 2 * name.Length;

            // Ceiling division. Example: 10000 bytes with 4026 per packet gives 3 packets.
            int numberOfPacketsRequired = (data.Length + maxDataBytesAllowed - 1) / maxDataBytesAllowed;

            // used to transport data to remote peer, use continuously
            byte[] msgBlock = new byte[maxDataBytesAllowed];

            // the first packet
            PutPacket firstPacket = new PutPacket(false, mConnectionIdHeader);
            firstPacket.Add(new NameHeader(name));
            firstPacket.Add(new LengthHeader(data.Length));
            if (additional_headers != null)
            {
                foreach (Header hdr in additional_headers)
                {
                    firstPacket.Add(hdr);
                }
            }

            // Copies a full block. If data fits in one block, the first packet carries only headers
            // and all data goes in the last packet.
            if (numberOfPacketsRequired > 1)
            {
                Array.Copy(data, 0, msgBlock, 0, maxDataBytesAllowed);
                firstPacket.Add(new BodyHeader(msgBlock));
            }
            ResponsePacket res = Send(firstPacket);

            // A null reply from a lost connection throws here, since res is used without a check.
            if (res.ResponseCode != ResponseCode.Continue)
            {
                Abort();
                return res;
            }

            // loop while the remote server is ok with continuing
            // send all except the last packets
            for (int i = 1; i < numberOfPacketsRequired - 1; i++) // next packet messages
            {
                PutPacket intermediatePacket = new PutPacket(false, mConnectionIdHeader);
                // The same buffer is reused for every block, so each packet must be sent before it
                // is refilled.
                Array.Copy(data, i * maxDataBytesAllowed, msgBlock, 0, maxDataBytesAllowed);
                intermediatePacket.Add(new BodyHeader(msgBlock));

                res = Send(intermediatePacket);

                if (res.ResponseCode != ResponseCode.Continue)
                {
                    Abort();
                    return res;
                }
            }

            // send last packet data
            // note last packet goes in End of Body header
            PutPacket lastPacket = new PutPacket(true, mConnectionIdHeader);
            // The last packet carries the remainder: 10000 - 2 * 4026 = 1948 bytes in the example
            // above.
            int offset = (numberOfPacketsRequired - 1) * maxDataBytesAllowed;
            int count = data.Length - offset;
            byte[] msgfinal = new byte[count];
            Array.Copy(data, offset, msgfinal, 0, count);
            lastPacket.Add(new EndOfBodyHeader(msgfinal));
            res = Send(lastPacket);

            return res;
        }

        public ResponsePacket Abort()
        {
            AbortPacket abort = new AbortPacket(mConnectionIdHeader);

            ResponsePacket resp_packet = Send(abort);

            return resp_packet;
        }

        /// <summary>
        /// Set path relative to our current one
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parent_relative"></param>
        /// <param name="no_create"></param>
        /// <returns></returns>
        public ResponsePacket SetPath(string name, bool parent_relative, bool no_create)
        {
            SetPathPacket spp = new SetPathPacket(mConnectionIdHeader);
            spp.DotDot = parent_relative;
            spp.NoCreate = no_create;

            // The constructor already receives the connection id header; it is added again here.
            if (mConnectionIdHeader != null)
            {
                spp.Add(mConnectionIdHeader);
            }

            if (name != null)
            {
                spp.Add(new NameHeader(name));
            }

            ResponsePacket resp_packet = Send(spp);

            return resp_packet;
        }

        public ResponsePacket Get(string name, out byte[] data)
        {
            return Get(name, null, out data);
        }

        public ResponsePacket Get(string name, HeaderCollection additional_headers, out byte[] data)
        {
            GetPacket gp = new GetPacket(true, mConnectionIdHeader);

            if (name != null)
            {
                gp.Add(new NameHeader(name));
            }

            if (additional_headers != null)
            {
                foreach (Header h in additional_headers)
                {
                    gp.Add(h);
                }
            }

            ResponsePacket resp = Send(gp);

            if (resp == null)
            {
                // A lost connection is reported as a synthetic PreconditionFaled response with no
                // data.
                resp = new ResponsePacket(ResponseCode.PreconditionFailed);
                data = null;
                return resp;
            }

            // server can respond with OK, in which case there may be body in the packet,
            // or Continue, in which case there will be body when we'll send get with correct
            // connection id header
            if (resp.ResponseCode == ResponseCode.OK)
            {
                HeaderCollection hc = resp.Headers.Select(HeaderSelector.Selector(EndOfBodyHeader.HEADER_ID));
                if (hc.Count > 0)
                {
                    EndOfBodyHeader eob = (EndOfBodyHeader)hc[0];
                    data = eob.Value;
                }
                else
                {
                    data = null;
                }

                return resp;
            }
            else if (resp.ResponseCode != ResponseCode.Continue)
            {
                data = null;
                return resp;            // return server response as is
            }
            else
            {
                // continue
                MemoryStream ms = new MemoryStream();
                try
                {
                    bool get_done = false;

                    // in the strange spec world, Body is not the last response, EOB is, unles get is done.
                    // that means we have to check for both in each server response
                    do
                    {
                        // Once the end-of-body has been read, later Continue replies are drained
                        // without adding to the data.
                        if (!get_done)
                        {
                            BodyHeader bh = resp.Headers.Select<BodyHeader>();
                            if (bh != null)
                            {
                                byte[] body = bh.Value;
                                ms.Write(body, 0, body.Length);
                            }
                            else
                            {
                                EndOfBodyHeader eobh = resp.Headers.Select<EndOfBodyHeader>();
                                if (eobh != null)
                                {
                                    byte[] body = eobh.Value;
                                    ms.Write(body, 0, body.Length);
                                    get_done = true;
                                }
                            }
                        }

                        // Each follow-up request sets the final bit, which asks the server for the
                        // next part of the reply.
                        resp = Send(new GetPacket(true, mConnectionIdHeader));

                    } while (resp.ResponseCode == ResponseCode.Continue);

                    if (resp.ResponseCode == ResponseCode.OK)
                    {
                        // last packet
                        if (!get_done)
                        {
                            EndOfBodyHeader eobh = resp.Headers.Select<EndOfBodyHeader>();
                            if (eobh != null)
                            {
                                byte[] body = eobh.Value;
                                ms.Write(body, 0, body.Length);
                            }
                        }
                        // Shrinks the capacity to the length so GetBuffer returns exactly the
                        // received bytes and no spare space.
                        ms.Capacity = (int)ms.Length;
                        // The buffer is still valid after the stream is disposed in finally.
                        data = ms.GetBuffer();

                        return resp;
                    }
                    else
                    {
                        data = null;
                        return resp;
                    }
                }
                finally
                {
                    if (ms != null)
                    {
                        ms.Dispose();
                    }
                }
            }
        }


    }
}
