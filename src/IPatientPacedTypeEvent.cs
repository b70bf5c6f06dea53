namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The patient was set to paced or not paced.
	/// </summary>
	public interface IPatientPacedTypeEvent : IPatientInfoEvent
	{
		bool IsPaced { get; }
	}
}
