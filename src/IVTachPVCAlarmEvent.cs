/*
 * Merges the PVC alarm, arrhythmia and vital-reading interfaces and adds an HrLimit measurement.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    public interface IVTachPVCAlarmEvent : IPVCAlarmEvent, IArrhythmiaEvent, IAlarmEvent, IVitalReadings, IHeartRateEvent, IVitalEvent, IVital, IMeasurement, IMonitorEvent
    {
        IMeasurement HrLimit { get; }
    }
}
