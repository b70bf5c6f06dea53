/*
 * Device operating modes. Unknown is 0 and is therefore the default.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    public enum MonitorMode
    {
        Unknown,
        AED,
        Manual,
        Monitor,
        Training,
        onCharger,
        inAir,
        onBody,
        TestMode
    }
}
