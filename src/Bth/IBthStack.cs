using System;
using System.Collections.Generic;

namespace Zentevik.LanmeBex.DataSDK.Bth
{
    // The interface of Bluetooth Stack.
    //
    // The object implements this interface accesses Bluetooth resources in a specific operating
    // system.
    interface IBthStack
    {
         // shut down BT communications
        void Shutdown();
 
        // device information of local device
        IBthDeviceInfo LocalDevice { get;}

        // Scan Bluetooth environment for in-range devices
        //
        // Users call this method to retrieve all devices that are BT enabled.
        // This method does not start pairing process.
        //
        // Returns:
        //  a list which contains all found devices and its properties.
        IList<IBthDeviceInfo> ScanForDevices();

        // Get device which is cached in BT stack.
        // If device is no cached or not in-setup-range, it will be ignored.
        //
        // Returns:
        //  a list which contains all found devices or 0 devices.
        IList<IBthDeviceInfo> GetRemoteDevicesByName(string name, bool no_cached);

        // Get all services that a remote device has. Before calling this method,
        // pairing with device is always required.
        //
        // Returns:
        //  a list which contains all found services or 0 services.
        IList<IBthServiceInfo> GetServices(BthDeviceId dev);

        // Get all services that a remote device has. Before calling this method,
        // pairing with device is always not required.
        //
        // Returns:
        //  a list which contains all found services or 0 services.
        IList<IBthServiceInfo> ScanForServices(Guid sevice_guid);

        // Check if a device has been paired
        bool IsPaired(BthDeviceId remote);
        
        // pair a remote device
        bool Pair(BthDeviceId remote, string pass_key);


        // Create a connection with a remote device.
        //
        // Params:
        //  remote [in] - remote device.
        //  receive_timeout_ms [in] - receive timeout in milli seconds
        //
        // Return value:
        //  the connection
        ICommClient GetCommConnection(BthDeviceId remote, int receive_timeout_ms);


        // Create a connection with a remote device.
        //
        // Params:
        //  remote [in] - remote device.
        //
        // Return value:
        //  the connection
        IFtpClient GetFtpConnection(BthDeviceId remote);


        // Create a connection with a remote device.
        //
        // Params:
        //  remote [in] - remote device.
        //  service_guid [in] - service guid
        //
        // Return value:
        //  the connection
        IRfComm GetRfCommConnection(BthDeviceId remote, Guid service_guid);
        /// <summary>
        /// Connects straight to a known channel, with no lookup by service guid; the channel number
        /// must come from a service already found, such as IBthServiceInfo.ServiceChannel.
        /// </summary>
        IRfComm GetRfCommConnection(BthDeviceId remote, int channel);
    }
}
