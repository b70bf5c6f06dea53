using System;

namespace Zentevik.LanmeBex.DataSDK.Bth
{
    /// <summary>
    /// A service found on a device; a connection needs either ServiceGuid or ServiceChannel,
    /// matching the two GetRfCommConnection overloads.
    /// </summary>
    public interface IBthServiceInfo
    {
        // BT device (id) that host the service
        BthDeviceId Device { get;}

        // unique code identifying service
        Guid ServiceGuid { get;}
        
        // serial port on the service device to connect
        int ServiceChannel { get;}

        /// <summary>
        /// Display name only; ServiceGuid is what identifies the service.
        /// </summary>
        string Name { get;}
    }
}
