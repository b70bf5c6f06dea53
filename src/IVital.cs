/*
 * Lists the vital measurement kinds and units. IVital adds no members to IMeasurement; it only
 * marks a measurement as a vital sign.
 */
namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Members take the default ordinals 0 (bp) to 35 (peakCurrent). All but ratio share names with
	/// ErXmlParamType, whose codes differ, so conversion goes by name.
	/// </summary>
	public enum MeasurementType
	{
		bp,
		etco2,
		hr,
		pulseRate,
		respRate,
		spo2,
		pvcRate,
		energy,
		nbpHiLimit,
		nbpLowLimit,
		etco2HiLimit,
		etco2LowLimit,
		hrHiLimit,
		hrLowLimit,
		pulseRateHiLimit,
		pulseRateLowLimit,
		awrrHiLimit,
		awrrLowLimit,
		spo2HiLimit,
		spo2LowLimit,
		age,
		ptImpedance,
		ratio,
		ventInflationTime,
		ventVolumeZ,
		compDepth,
		temperature,
		tempLowLimit,
		tempHiLimit,
		cpp,
		cppLowLimit,
		cppHiLimit,
		ibpLowLimit,
		ibpHiLimit,
		apneaLimit,
		peakCurrent
	};

    /// <summary>
    /// Unknown, ordinal 0, is the default and is distinct from none (1).
    /// </summary>
    public enum MeasurementUnit
    {
        Unknown,
        none,
        amps,
        joules,
        ohms,
        mmHg,
        kPa,
        bpm,
        rpm,
        lpm,
        mA,
        mV,
        pacesMin,
        mmMV,
        percent,
        sec,
        years,
        months,
        mins,
        microAmp,
        mOhms,
        mOhm,
        ms,
        mm,
        degreeC,
        degreeF,
        gram,
        microG,
        milliG,
        uV
    };

	/// <summary>
	/// A vital sign reading.
	/// </summary>
	public interface IVital : IMeasurement
	{
	}
}
