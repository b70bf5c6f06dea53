using System.Net.Sockets;

namespace Zentevik.LanmeBex.DataSDK.IrDA
{
    /// <summary>
    /// discover devices over IrDA
    /// </summary>
    public static class IrDADiscovery
    {
        /// <summary>
        /// discover a number of IrDA devices, maximum of 127
        /// note that this is very expensive due to the implementation of the device driver
        /// it takes about 10 seconds to do the scan. It is recommended to do the scan once,
        /// before initializing more expensive hardware and software components with the info
        /// </summary>
        /// <returns>devices discovery</returns>
        /// <exception cref="SocketException">if there is a problem with discovering the remote devices</exception>
        public static IrDADeviceInfo[] DiscoverDevices()
        {
            // 2012-Aug-16, VALD277:  memleak in IrdaDiscovery._discover
            // wrap this in using so that in memory leak situation, when user initiates
            // a lot of device inquire asynchronously, system will not dying of out of memory error
            using (Socket raw_socket = new Socket(AddressFamily.Irda, SocketType.Stream, ProtocolType.IP))
            {
                // 127 is the maximum number of devices requested from the discovery call. The
                // using block closes the socket even when discovery throws.
                return IrDAClient.DiscoverDevices(127, raw_socket);
            }
        }
    }
}
