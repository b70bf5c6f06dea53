namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A blood pressure reading: systolic, diastolic and mean.
	/// </summary>
	public interface IBP3
	{
		BPSource Source { get; }
		IMeasurement Systolic { get; }
		IMeasurement Diastolic { get; }
		IMeasurement Mean { get; }
		string ToShortString();
	}
}
