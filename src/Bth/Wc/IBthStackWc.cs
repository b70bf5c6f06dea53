using System.Collections.Generic;
using Zentevik.LanmeBex.DataSDK.Bth;

namespace Zentevik.LanmeBex.DataSDK.Bth.Wc
{
    // Mobile Window Compact Stack manager class.
    //
    // Implementation for specific OS, now it supports only Compact OS
    internal interface IBthStackWc : IBthStack
    {
        // get serial COM port for device. Required for RFID usage on mobile.
        int GetSerialComPort(BthDeviceId remote);

    }
}
