/*
 * Adds a Limit measurement and an ExceededAbove flag to alarm readings.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    public interface IVitalAlarmEvent: IAlarmEvent, IVitalReadings
    {
        IMeasurement Limit {get;}

        bool ExceededAbove {get;}
     }
}
