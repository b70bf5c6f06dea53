/*
 * Timestamp origins. None is 0, so an unset value reads as None.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    public enum TimestampType
    {
        None,
        DeviceInternal,
        LoadtimeOverride,
        LoadtimeSet,
        UserOverride,
        UserSet
    }
}
