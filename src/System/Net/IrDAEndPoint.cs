using System;
using System.Net.Sockets;
using Zentevik.LanmeBex.DataSDK.IrDA;

namespace System.Net
{
    /// <summary>
    /// represents an IrDA endpoint, previously embedded in IrDAClient and IrDAListener,
    /// it is made into a separate class so that it could go through System.Net.Sockets.Socket
    /// API without compiler error, namely the signatures containing the EndPoint class
    /// </summary>
    public class IrDAEndPoint : EndPoint
    {
        /// <summary>
        /// create an endpoint of IrDA with specific device ID and service name for a listener
        /// </summary>
        /// <param name="irdaDeviceID">4-byte IrDA device ID, required</param>
        /// <param name="serviceName">service name associated with the listener, up to 25 bytes of ASCII characters</param>
        public IrDAEndPoint(byte[] irdaDeviceID, string serviceName)
        {
            // Goes through the setters, so a null or wrong-length id, or a null service name,
            // throws here.
            DeviceID = irdaDeviceID;
            ServiceName = serviceName;
        }

        /// <summary>
        /// constructing from low level socket address
        /// </summary>
        /// <param name="addr">the socket address</param>
        /// <exception cref="ArgumentNullException">if address is null</exception>
        /// <exception cref="ArgumentException">if the provided address is not of IrDA address family</exception>
        internal IrDAEndPoint(SocketAddress addr)
        {
            // will throw ArgumentException if addr is not IrDA
            Zentevik.LanmeBex.DataSDK.IrDA.SocketAddressIrDA sa = new Zentevik.LanmeBex.DataSDK.IrDA.SocketAddressIrDA(addr);
            // Wrapping in IrDADeviceID copies the four bytes, so the endpoint keeps no link to the
            // socket address buffer.
            mDeviceId = new IrDADeviceID(sa.DeviceID);
            mServiceName = sa.ServiceName;
        }

        /// <summary>
        /// address family
        /// </summary>
        public override AddressFamily AddressFamily
        {
            get { return AddressFamily.Irda; }
        }

        /// <summary>
        /// the IrDA device ID
        /// </summary>
        public byte[] DeviceID
        {
            get
            {
                // Returns a copy of the id bytes, or null when no id has been set.
                if (mDeviceId != null) { return mDeviceId.ID; }
                // natural to return a null IrDADeviceID (something similar to Array.Empty pattern), but will break the object model
                return null; 
            }
            // Assigning null throws ArgumentNullException from the IrDADeviceID constructor.
            set { mDeviceId = new IrDADeviceID(value); }
        }

        /// <summary>
        /// the associated service name
        /// </summary>
        public string ServiceName
        {
            get { return mServiceName; }
            set
            {
                // Null is refused here even though SocketAddressIrDA accepts a null name and
                // writes it as all zeros.
                if (value == null) { throw new ArgumentNullException("ServiceName"); }
                mServiceName = value;
            }
        }

        /// <summary>
        /// this is the factory method for making initialized EndPoint classes from a SocketAddress member
        /// </summary>
        /// <param name="socketAddress">the socket address to create the endpoint from</param>
        /// <returns>the endpoint</returns>
        public override EndPoint Create(SocketAddress socketAddress)
        {
            return new IrDAEndPoint(socketAddress);
        }

        /// <summary>
        /// this method is used to create a SocketAddress from an EndPoint.  It is used in sock_addr-socketaddr conversions
        /// </summary>
        /// <returns>the IrDA socket address</returns>
        public override SocketAddress Serialize()
        {
            // Serialize writes only the first 25 ASCII bytes of the service name, so names that
            // differ only after byte 25 serialize the same.
            return new Zentevik.LanmeBex.DataSDK.IrDA.SocketAddressIrDA { DeviceID = mDeviceId, ServiceName = mServiceName };
        }

        /// <summary>
        /// see if obj itself, or its serialization to sock_addr equals this EndPoint
        /// </summary>
        /// <param name="obj">another EndPoint</param>
        /// <returns>whether two EndPoint are of the same binary representation</returns>
        public override bool Equals(object obj)
        {
            IrDAEndPoint ep = obj as IrDAEndPoint;
            if (ep != null)
            {
                // Equality compares the serialized socket addresses byte for byte, so the
                // comparison works on the 25-byte form of the name.
                if (Serialize().Equals(ep.Serialize())) 
                    return true; 
            }
            
            return false;
        }
        
        /// <summary>
        /// hashcode is based on device id and service name
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int id_hash = mDeviceId == null ? 0 : mDeviceId.GetHashCode();
            int sn_hash = mServiceName == null ? 0 : mServiceName.GetHashCode();
            // XOR of the two hashes; a missing part counts as 0.
            return id_hash ^ sn_hash;
        }

        /// <summary>
        /// a human readable string for presenting this endpoint
        /// </summary>
        /// <returns>human readable string</returns>
        public override string ToString()
        {
            System.Text.StringBuilder address = new System.Text.StringBuilder("IrDAEndPoint: {");
            if (mDeviceId == null) { address.Append("[null] "); }
            else { address.Append("[").Append(mDeviceId.ToString()).Append("] "); }
            if (mServiceName == null) { address.Append("[null]"); }
            else { address.Append("'").Append(mServiceName).Append("'"); }
            address.Append("}");
            return address.ToString();
        }

        /// <summary>
        /// the device id
        /// </summary>
        private IrDADeviceID mDeviceId;

        /// <summary>
        /// the service name
        /// </summary>
        private string mServiceName;
    }
}
