namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The source of a blood pressure: NBP is non-invasive, the others are invasive pressure
	/// labels. unspecific is 0, the value of an unset field.
	/// </summary>
	public enum BPSource
	{
		unspecific,
		NBP,
		ABP,
		ART,
		Ao,
		PAP,
		RAP,
		CVP,
		LAP,
		ICP,
		P1,
		P2
	}
}
