namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The patient's id was entered.
	/// </summary>
	public interface IPatientIdEvent : IPatientInfoEvent
	{
		string PatientId { get; }
	}
}
