namespace Zentevik.LanmeBex.DataSDK.Bth
{
    /// <summary>
    /// A remote or local Bluetooth device as the stack reports it; the paired and cached flags can
    /// be set, so they may change after the device is found.
    /// </summary>
    public interface IBthDeviceInfo
    {
        // name of bluetooth remote
        string DeviceName { get;}

        // device id (unique code)
        BthDeviceId DeviceId { get;}

        // pair flag
        bool IsPaired { get; set; }

        // cache flag
        bool IsCached { get; set; }
    }
}
