/*
 * Temperature source labels. Temp, at ordinal 0, is the default value.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    public enum TemperatureSource
    {
        Temp,
        Tcore,
        Tskin,
        Trect,
        Tesoph,
        Tnaso,
        Tart,
        Tven,
        Tvesic
    }
}
