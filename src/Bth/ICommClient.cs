namespace Zentevik.LanmeBex.DataSDK.Bth
{
    /// <summary>
    /// A connection to a remote device opened by a Bluetooth stack.
    /// </summary>
    internal interface ICommClient
    {
    }
}
