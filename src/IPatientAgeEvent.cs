namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The patient's age was entered.
	/// </summary>
	public interface IPatientAgeEvent : IPatientInfoEvent
	{
		IMeasurement Age { get; }
	}
}
