/*
 * Tests the library's OBEX client against its own OBEX server over loopback TCP. The tests cover a
 * full session, how a PUT is split at the 1024-byte packet limit, and error replies to PUT.
 * LoopbackServer starts an ObexAsyncListener on an OS-chosen port and handles each connection in
 * Serve. Serve answers Connect with connection id 7 and the packet limit, keeps PUT bodies in
 * Files by name, serves them on GET, and records each request's opcode and serialized size in
 * Requests. The tests check the order of Requests and the size of the first PUT packet. Setting
 * PutReply to anything but OK makes the server refuse every PUT with that code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;
using Zentevik.LanmeBex.DataSDK.Net;
using Zentevik.LanmeBex.DataSDK.Obex;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    public class ObexTests
    {
        /// <summary>
        /// The server sets this on its side of each connection and announces it in its Connect
        /// reply; the client is expected to adopt it.
        /// </summary>
        const int MaxPacket = 1024;
        /// <summary>
        /// The single OBEX name used for every PUT and GET.
        /// </summary>
        const string Name = "a.bin";
        // payload that fits one PUT packet with a connection id, the name and a length header
        const int OnePacketLimit = MaxPacket - 21 - 2 * 5;

        /// <summary>
        /// The library's OBEX server on 127.0.0.1, port chosen by the OS: keeps what is PUT by
        /// name, serves it on GET and records each request it sees with its size on the wire.
        /// </summary>
        sealed class LoopbackServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the OS pick a free port; Connect reads the port back from LocalEndPoint.
            /// </summary>
            readonly ObexAsyncListener mListener = new ObexAsyncListener(new IPEndPoint(IPAddress.Loopback, 0));
            /// <summary>
            /// Bodies stored by name; written from the server's connection handler under a lock.
            /// </summary>
            public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
            /// <summary>
            /// One entry per request received, in arrival order, with the request's serialized
            /// length in bytes.
            /// </summary>
            public readonly List<KeyValuePair<ObexOpCode, long>> Requests = new List<KeyValuePair<ObexOpCode, long>>();
            /// <summary>
            /// OK makes PUTs store their body; any other code refuses each PUT with that code and
            /// stores nothing.
            /// </summary>
            public ResponseCode PutReply = ResponseCode.OK;

            public LoopbackServer()
            {
                // Serve is passed to the listener as the handler for each connection it accepts.
                mListener.Start(Serve);
            }

            /// <summary>
            /// A client on a socket with bounded timeouts, so a stalled exchange fails instead of hanging.
            /// </summary>
            public ClientSideConnection Connect()
            {
                Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Ten-second timeouts in both directions.
                sock.ReceiveTimeout = sock.SendTimeout = 10000;
                sock.Connect(mListener.LocalEndPoint);
                return new ClientSideConnection(new SocketTransport(sock));
            }

            void Serve(ObexAsyncListener listener, ServerSideConnection conn)
            {
                // Set before the first request is read, so replies from this side stay within 1024
                // bytes.
                conn.MaxPacketSize = MaxPacket;
                using (conn)
                {
                    RequestPacket req;
                    // Runs until ReceiveRequest returns null; a Disconnect returns from inside the
                    // loop first.
                    while ((req = conn.ReceiveRequest()) != null)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Re-serializes the request only to measure it. A split PUT is logged
                            // once, for its first packet, because ContinuePutResponse reads the
                            // packets that follow.
                            req.Serialize(ms);
                            lock (Requests) Requests.Add(new KeyValuePair<ObexOpCode, long>(req.OpCode, ms.Length));
                        }
                        // Looked up for every request but used only by the PUT and GET cases.
                        NameHeader name = req.Headers.Select<NameHeader>();
                        switch (req.OpCode)
                        {
                            case ObexOpCode.Connect:
                                // The client's MaxPacketSize is expected to equal the
                                // MaxPacketLength sent here, as the round-trip test checks.
                                ConnectResponsePacket cr = new ConnectResponsePacket(ResponseCode.OK, new ConnectionIdHeader(7));
                                cr.MaxPacketLength = MaxPacket;
                                conn.SendPacket(cr);
                                break;
                            // A PUT that fits in one final packet carries its whole body in the
                            // EndOfBody header.
                            case ObexOpCode.Put_F:
                                if (PutReply == ResponseCode.OK)
                                    lock (Files) Files[name.Value] = req.Headers.Select<EndOfBodyHeader>().Value;
                                conn.SendResponse(PutReply);
                                break;
                            // The first packet of a split PUT; ContinuePutResponse answers the
                            // packets that follow and returns the assembled body.
                            case ObexOpCode.Put:
                                // Refusing the first packet ends the PUT, so nothing is stored.
                                if (PutReply != ResponseCode.OK)
                                    conn.SendResponse(PutReply);
                                else
                                {
                                    byte[] data = conn.ContinuePutResponse((PutPacket)req);
                                    lock (Files) Files[name.Value] = data;
                                }
                                break;
                            case ObexOpCode.Get_F:
                                byte[] file;
                                // file stays null when nothing is stored under the name, which
                                // gives NotFound.
                                lock (Files) Files.TryGetValue(name.Value, out file);
                                if (file == null)
                                    conn.SendResponse(ResponseCode.NotFound);
                                else
                                    conn.SendGetResponse(name.Value, file);
                                break;
                            case ObexOpCode.Disconnect:
                                // Replies before returning, so the using block disposes the
                                // connection only after the client has its answer.
                                conn.SendResponse(ResponseCode.OK);
                                return;
                            default:
                                // SetPath, Abort and any other opcode get OK with no action.
                                conn.SendResponse(ResponseCode.OK);
                                break;
                        }
                    }
                }
            }

            public void Dispose()
            {
                mListener.Close();
            }
        }

        /// <summary>
        /// Seeding Random with the size gives the same bytes for the same size on every run.
        /// </summary>
        static byte[] MakeData(int size)
        {
            byte[] data = new byte[size];
            new Random(size).NextBytes(data);
            return data;
        }

        [Fact]
        public void MultiPacketPutAndGetRoundTrip()
        {
            // 3 * 993 + 17 = 2996 bytes, which needs several PUT packets.
            byte[] data = MakeData(3 * OnePacketLimit + 17);
            using (LoopbackServer server = new LoopbackServer())
            using (ClientSideConnection client = server.Connect())
            {
                Assert.Equal(MaxPacket, client.MaxPacketSize);
                Assert.Equal(ResponseCode.OK, client.SetPath("dir", false, false).ResponseCode);
                Assert.Equal(ResponseCode.OK, client.Put(Name, data).ResponseCode);

                byte[] back;
                Assert.Equal(ResponseCode.OK, client.Get(Name, out back).ResponseCode);
                Assert.Equal(data, back);
                Assert.Equal(ResponseCode.OK, client.Abort().ResponseCode);
                Assert.Equal(ResponseCode.OK, client.Send(new DisconnectPacket()).ResponseCode);

                Assert.Equal(data, server.Files[Name]);
                // A single Put entry shows that the split PUT was logged only for its first
                // packet; the GET request fits in one packet, so it is Get_F.
                Assert.Equal(new[] { ObexOpCode.Connect, ObexOpCode.SetPath, ObexOpCode.Put, ObexOpCode.Get_F, ObexOpCode.Abort, ObexOpCode.Disconnect },
                    server.Requests.ConvertAll(r => r.Key).ToArray());
            }
        }

        /// <summary>
        /// Sizes chosen around the 993-byte limit: empty, just under it, exactly at it, one over,
        /// and the same at twice the limit.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(OnePacketLimit - 5)]
        [InlineData(OnePacketLimit - 3)]
        [InlineData(OnePacketLimit)]
        [InlineData(OnePacketLimit + 1)]
        [InlineData(2 * OnePacketLimit)]
        [InlineData(2 * OnePacketLimit + 1)]
        public void PutSplitsAtThePacketLimit(int size)
        {
            byte[] data = MakeData(size);
            using (LoopbackServer server = new LoopbackServer())
            using (ClientSideConnection client = server.Connect())
            {
                Assert.Equal(ResponseCode.OK, client.Put(Name, data).ResponseCode);

                // The server stores a split PUT after its last reply; the GET that follows on the
                // same connection is served only once that is done.
                byte[] back;
                Assert.Equal(ResponseCode.OK, client.Get(Name, out back).ResponseCode);
                Assert.Equal(data, back);
                Assert.Equal(data, server.Files[Name]);
                // Requests[0] is the Connect, so [1] is the first packet of the PUT: Put_F up to
                // 993 bytes, Put beyond that. Either way the packet stays within 1024 bytes.
                KeyValuePair<ObexOpCode, long> put = server.Requests[1];
                Assert.Equal(size <= OnePacketLimit ? ObexOpCode.Put_F : ObexOpCode.Put, put.Key);
                Assert.InRange(put.Value, 0, MaxPacket);
            }
        }

        /// <summary>
        /// 10 bytes goes as one final PUT packet and 1986 bytes as a split PUT; both are refused at
        /// their first packet.
        /// </summary>
        [Theory]
        [InlineData(10)]
        [InlineData(2 * OnePacketLimit)]
        public void ErrorResponseReachesCaller(int size)
        {
            using (LoopbackServer server = new LoopbackServer())
            using (ClientSideConnection client = server.Connect())
            {
                server.PutReply = ResponseCode.Forbidden;
                Assert.Equal(ResponseCode.Forbidden, client.Put(Name, MakeData(size)).ResponseCode);

                byte[] back;
                // The refused PUT stored nothing, so the GET finds no file and leaves back null.
                Assert.Equal(ResponseCode.NotFound, client.Get(Name, out back).ResponseCode);
                Assert.Null(back);
                Assert.Empty(server.Files);
            }
        }
    }
}
