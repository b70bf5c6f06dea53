namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// One of the three pressures of a blood pressure reading.
	/// </summary>
	public enum BPType
	{
		systolic,
		diastolic,
		mean
	}
}
