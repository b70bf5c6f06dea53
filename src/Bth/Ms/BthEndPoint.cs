using System;
using System.Text;
using System.Net;
using System.Net.Sockets;


namespace Zentevik.LanmeBex.DataSDK.Bth.Ms
{
    /// <summary>
    /// .Net EndPoint implementation for Bluetooth.
    /// This is a .Net class that is usually supplied with built in network families.
    /// This class compatible and usable with .Net sockets library on XP SP2 and higher.
    /// It is ignorant of how device is addressed (friendly name, address on the air), or
    /// what service class ID means. Upper level applications should manage that.
    /// </summary>
    class BthEndPoint : EndPoint
    {
        public BthEndPoint()
        {
            mDeviceId = new BthDeviceId();
            mServiceClassId = new Guid();
            // uint.MaxValue serves as the "no port" value for an empty end point.
            mPort = uint.MaxValue;
        }

        public BthEndPoint(BthDeviceId device_id, Guid service_class_id, uint port)
        {
            mDeviceId = device_id;
            mServiceClassId = service_class_id;
            mPort = port;
        }

        public BthEndPoint(SocketAddress sock_addr)
        {
            // Parsing the raw address layout is left to SocketAddressBth.
            SocketAddressBth sa = new SocketAddressBth(sock_addr);

            mDeviceId = sa.DeviceId;
            mServiceClassId = sa.ServiceClassId;
            mPort = sa.Port;
        }


        public override AddressFamily AddressFamily
        {
            // Address family 32 is the Bluetooth family the Windows sockets stack uses.
            get { return (AddressFamily)32; }
        }

        public override System.Net.EndPoint Create(SocketAddress socketAddress)
        {
            return new BthEndPoint(socketAddress);
        }

        public override SocketAddress Serialize()
        {
            SocketAddressBth sa = new SocketAddressBth();

            sa.DeviceId = mDeviceId;
            sa.ServiceClassId = mServiceClassId;
            sa.Port = mPort;

            return sa;
        }

        public override bool Equals(object obj)
        {
            BthEndPoint obj_bep = obj as BthEndPoint;

            if (obj_bep == null)
                return false;

            // Compares the serialized addresses, so two end points are equal exactly when device,
            // service id and port all match.
            return Serialize().Equals(obj_bep.Serialize());
        }

        public override int GetHashCode()
        {
            int hash_code = 0;

            int hash_dev = mDeviceId == null ? 0 : mDeviceId.GetHashCode();
            int hash_guid = mServiceClassId.GetHashCode();
            int hash_port = mPort.GetHashCode();

            // XOR of the three field hashes keeps equal end points hashing equal, matching Equals.
            hash_code = hash_dev ^ hash_guid ^ hash_port;

            return hash_code;
        }

        public override string ToString()
        {
            StringBuilder buf = new StringBuilder("BthEndPoint: {");

            if (mDeviceId == null)
                buf.Append("[null] ");
            else
            {
                buf.Append("[");
                buf.Append(mDeviceId.ToString());
                buf.Append("] ");
            }

            buf.Append("'").Append(mServiceClassId).Append("'");

            buf.Append(".").Append(mPort);

            buf.Append("}");

            return buf.ToString();
        }

        BthDeviceId mDeviceId;
        Guid mServiceClassId;
        uint mPort;
    }
}
