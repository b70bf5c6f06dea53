namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The patient's sex was entered.
	/// </summary>
	public interface IPatientSexEvent : IPatientInfoEvent
	{
		bool IsMale { get; }
	}
}
