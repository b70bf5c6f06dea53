namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The patient's name, or a part of it, was entered.
	/// </summary>
	public interface IPatientNameEvent : IPatientInfoEvent
	{
		string Name { get; }
		TypeOfPatientName NameType { get; }
	}
}
