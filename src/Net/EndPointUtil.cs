using System;
using System.Net;
using System.Net.Sockets;
using Zentevik.LanmeBex.DataSDK.IrDA;

namespace Zentevik.LanmeBex.DataSDK.Net
{
    /// <summary>
    /// utility to help with end point operations
    /// </summary>
    internal class EndPointUtil
    {
	    /// <summary>
        /// shall not instantiate any
        /// </summary>
        private EndPointUtil()
        {
        }

        /// <summary>
        /// check whether the two end points are targeting the same device
        /// </summary>
        /// <param name="ep1">device end point 1</param>
        /// <param name="ep2">device end point 2</param>
        /// <returns>if the two end points are from the same device</returns>
        /// <remarks>ep1 and ep2 can be null</remarks>
        public static bool SameDevice(System.Net.EndPoint ep1, System.Net.EndPoint ep2)
        {
            // A null end point never matches, not even another null.
            if (ep1 == null || ep2 == null)
            {
                return false;
            }
                
            if (ep1.AddressFamily != ep2.AddressFamily)
            {
                return false;
            }

            switch (ep1.AddressFamily)
            {
                case System.Net.Sockets.AddressFamily.InterNetwork:
                    IPEndPoint ipep1 = (IPEndPoint)ep1;
                    IPEndPoint ipep2 = (IPEndPoint)ep2;
                    // IPv4 end points are compared by address only, so different ports on one host
                    // count as the same device. Families other than IPv4 and IrDA never match.
                    return ipep1.Address.Equals(ipep2.Address);

                case System.Net.Sockets.AddressFamily.Irda:
                    // IrDA end points are compared through IrDADeviceID values built from their
                    // raw device IDs.
                    IrDADeviceID ir_did1 = new IrDADeviceID(((IrDAEndPoint)ep1).DeviceID);
                    IrDADeviceID ir_did2 = new IrDADeviceID(((IrDAEndPoint)ep2).DeviceID);
                    return ir_did1.Equals(ir_did2);

                default:
                    return false;
            }
        }
    }
}
