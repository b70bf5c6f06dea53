namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The patient was set to adult or pediatric.
	/// </summary>
	public interface IPatientAgeTypeEvent : IPatientInfoEvent
	{
		bool IsPediatric { get; }
	}
}
