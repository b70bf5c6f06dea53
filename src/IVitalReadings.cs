/*
 * Exposes a reading's measurements and its BP3 entries as two collections.
 */
namespace Zentevik.LanmeBex.DataSDK
{
    public interface IVitalReadings
	{
		MeasurementCollection Measurements {get;}
		BP3Collection BP3s {get;}
	}
}
