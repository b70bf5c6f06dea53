// A stand-in for an HS1-family AED's infrared OBEX service, over loopback TCP (127.0.0.1) in place
// of IrDA. It answers the data requests the PC puts to it from a folder of device files, erases
// them on request, and connects back to the PC's OBEX server to put each reply, as the device does.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Zentevik.LanmeBex.DataSDK.Stubs
{
    /// <summary>
    /// A stand-in for an HS1-family AED's infrared OBEX service. A request "Sarapodat.drf" names a
    /// file type (and a use id): the reply is the device file of that type (and use) in the folder,
    /// with the request's sequence number, or an "err" file (6, invalid file type) when there is
    /// none; "Sarapodat.epd" deletes the files and is answered by an "epd" header.
    /// </summary>
    public sealed class HS1StandInDevice : IDisposable
    {
        /// <summary>The largest OBEX packet the stand-in sends or takes.</summary>
        public const int MaxPacket = 1024;
        const int TimeoutMs = 10000;
        const ushort ErrorFileExt = 6;

        readonly string mFolder;
        readonly string mSerial;
        readonly int mReplyPort;
        readonly TcpListener mListener;
        readonly Thread mThread;

        /// <summary>Serves on 127.0.0.1:port; replies go to port reply_port of the requesting host.</summary>
        public HS1StandInDevice(string folder, string serial, int port, int reply_port)
        {
            mFolder = folder;
            mSerial = serial;
            mReplyPort = reply_port;
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            mListener.Start();
            mThread = new Thread(Serve) { IsBackground = true, Name = "HS1 stand-in device" };
            mThread.Start();
        }

        /// <summary>Where each request is reported, or null.</summary>
        public TextWriter Log { get; set; }

        public void Dispose()
        {
            mListener.Stop();
            mThread.Join(TimeoutMs);
        }

        void Serve()
        {
            while (true)
            {
                Socket request;
                try { request = mListener.AcceptSocket(); }
                catch (Exception) { return; }
                try
                {
                    IPAddress pc;
                    byte[] reply;
                    using (request)
                    {
                        request.ReceiveTimeout = TimeoutMs;
                        pc = ((IPEndPoint)request.RemoteEndPoint).Address;
                        reply = ServeRequest(request);
                    }
                    if (reply != null) PutReply(new IPEndPoint(pc, mReplyPort), reply);
                }
                catch (Exception x)
                {
                    Report("error: {0}", x.Message);
                }
            }
        }

        /// <summary>The OBEX server side: CONNECT, PUT of the request, DISCONNECT; gives the reply.</summary>
        byte[] ServeRequest(Socket s)
        {
            string name = null;
            MemoryStream body = new MemoryStream();
            byte[] reply = null;
            byte[] p;
            while ((p = ReadPacket(s)) != null)
            {
                switch (p[0])
                {
                    case 0x80: // CONNECT: version 1.0, no flags, our packet size
                        s.Send(Packet(0xA0, new byte[] { 0x10, 0, MaxPacket >> 8, MaxPacket & 0xFF }));
                        break;
                    case 0x02: // PUT, more to come
                    case 0x82: // PUT, final
                        ReadHeaders(p, ref name, body);
                        if (p[0] == 0x82) reply = Answer(name, body.ToArray());
                        s.Send(Packet(p[0] == 0x82 ? (byte)0xA0 : (byte)0x90));
                        break;
                    case 0x81: // DISCONNECT
                        s.Send(Packet(0xA0));
                        return reply;
                    case 0xFF: // ABORT
                        name = null;
                        body.SetLength(0);
                        s.Send(Packet(0xA0));
                        break;
                    default:
                        s.Send(Packet(0xD1)); // not implemented
                        break;
                }
            }
            return null;
        }

        /// <summary>The reply file to a request file: header (36 bytes) and body.</summary>
        byte[] Answer(string name, byte[] request)
        {
            string kind = Path.GetExtension(name ?? "").TrimStart('.');
            uint use_id = (uint)(request[10] << 24 | request[11] << 16 | request[12] << 8 | request[13]);
            if (kind == "epd")
            {
                if (Directory.Exists(mFolder)) foreach (string f in Directory.GetFiles(mFolder)) File.Delete(f);
                Report("{0}: erased", name);
                return Header(request, "epd");
            }
            string type = kind == "drf" && request.Length >= 67 ? Encoding.ASCII.GetString(request, 64, 3) : kind;
            string file = Directory.Exists(mFolder) ? Directory.GetFiles(mFolder, "*." + type).OrderBy(f => f, StringComparer.Ordinal)
                .FirstOrDefault(f => use_id == 0 || UseId(f) == use_id) : null;
            if (kind != "drf" || file == null)
            {
                Report("{0} {1} use {2}: none, err", name, type, use_id);
                byte[] err = Header(request, "err");
                Array.Resize(ref err, 36 + 2 + 50);
                err[37] = (byte)ErrorFileExt;
                Encoding.ASCII.GetBytes("invalid file type", 0, 17, err, 38);
                return err;
            }
            byte[] reply = File.ReadAllBytes(file);
            reply[14] = request[14];
            reply[15] = request[15];
            Report("{0} {1} use {2}: {3}, {4} bytes", name, type, use_id, Path.GetFileName(file), reply.Length);
            return reply;
        }

        /// <summary>The request's header with the file id and the device's serial number.</summary>
        byte[] Header(byte[] request, string file_id)
        {
            byte[] h = new byte[36];
            Array.Copy(request, h, 16);
            Encoding.ASCII.GetBytes(file_id, 0, 3, h, 5);
            Encoding.ASCII.GetBytes(mSerial, 0, Math.Min(mSerial.Length, 20), h, 16);
            return h;
        }

        static uint UseId(string file)
        {
            byte[] h = new byte[14];
            using (FileStream fs = File.OpenRead(file)) fs.Read(h, 0, h.Length);
            return (uint)(h[10] << 24 | h[11] << 16 | h[12] << 8 | h[13]);
        }

        /// <summary>The OBEX client side: CONNECT to the PC, PUT the reply (in packets), DISCONNECT.</summary>
        void PutReply(IPEndPoint pc, byte[] reply)
        {
            using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                s.ReceiveTimeout = TimeoutMs;
                s.Connect(pc);
                byte[] r = Request(s, Packet(0x80, new byte[] { 0x10, 0, MaxPacket >> 8, MaxPacket & 0xFF }), 0xA0);
                int max = Math.Min(MaxPacket, r.Length >= 7 ? r[5] << 8 | r[6] : MaxPacket);
                string name = "Sarapodat." + Encoding.ASCII.GetString(reply, 5, 3);
                byte[] name_bytes = Encoding.BigEndianUnicode.GetBytes(name + "\0");
                byte[] hdrs = Cat(ByteHeader(0x01, name_bytes, 0, name_bytes.Length), new byte[] { 0xC3 }, U32(reply.Length));
                int offset = 0;
                while (true)
                {
                    int n = Math.Min(max - 3 - hdrs.Length - 3, reply.Length - offset);
                    bool last = offset + n == reply.Length;
                    Request(s, Packet(last ? (byte)0x82 : (byte)0x02, Cat(hdrs, ByteHeader(last ? (byte)0x49 : (byte)0x48, reply, offset, n))),
                        last ? (byte)0xA0 : (byte)0x90);
                    offset += n;
                    hdrs = new byte[0];
                    if (last) break;
                }
                Request(s, Packet(0x81), 0xA0);
            }
        }

        static byte[] Request(Socket s, byte[] packet, byte expected)
        {
            s.Send(packet);
            byte[] r = ReadPacket(s);
            if (r == null || r[0] != expected)
                throw new IOException(string.Format("OBEX request {0:X2} answered {1}", packet[0], r == null ? "by nothing" : r[0].ToString("X2")));
            return r;
        }

        /// <summary>Name (0x01) and the body (0x48, 0x49) of a request packet.</summary>
        static void ReadHeaders(byte[] p, ref string name, MemoryStream body)
        {
            int i = 3;
            while (i < p.Length)
            {
                byte id = p[i];
                int len = (id & 0xC0) == 0xC0 ? 5 : (id & 0xC0) == 0x80 ? 2 : p[i + 1] << 8 | p[i + 2];
                if (id == 0x01 && len > 5) name = Encoding.BigEndianUnicode.GetString(p, i + 3, len - 5);
                if (id == 0x48 || id == 0x49) body.Write(p, i + 3, len - 3);
                i += len;
            }
        }

        static byte[] ReadPacket(Socket s)
        {
            byte[] front = ReadExactly(s, 3);
            if (front == null) return null;
            byte[] rest = ReadExactly(s, (front[1] << 8 | front[2]) - 3);
            return rest == null ? null : Cat(front, rest);
        }

        static byte[] ReadExactly(Socket s, int count)
        {
            byte[] b = new byte[count];
            for (int got = 0, n; got < count; got += n)
            {
                n = s.Receive(b, got, count - got, SocketFlags.None);
                if (n == 0) return null;
            }
            return b;
        }

        static byte[] Packet(byte code, byte[] content = null)
        {
            content = content ?? new byte[0];
            int len = 3 + content.Length;
            return Cat(new byte[] { code, (byte)(len >> 8), (byte)len }, content);
        }

        static byte[] ByteHeader(byte id, byte[] data, int offset, int count)
        {
            byte[] h = new byte[3 + count];
            h[0] = id;
            h[1] = (byte)((3 + count) >> 8);
            h[2] = (byte)(3 + count);
            Array.Copy(data, offset, h, 3, count);
            return h;
        }

        static byte[] U32(int v)
        {
            return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        }

        static byte[] Cat(params byte[][] parts)
        {
            return parts.SelectMany(b => b).ToArray();
        }

        void Report(string format, params object[] args)
        {
            TextWriter log = Log;
            if (log != null) log.WriteLine(format, args);
        }
    }
}
