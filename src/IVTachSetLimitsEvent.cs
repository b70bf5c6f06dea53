/*
 * Extends the PVC limit-setting event with an HRHighLimit measurement.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    public interface IVTachSetLimitsEvent : IPVCSetLimitEvent, IMonitorEvent
    {
        IMeasurement HRHighLimit { get; }
    }
}
