using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The patient's date of birth was entered.
	/// </summary>
	public interface IPatientDOBEvent : IPatientInfoEvent
	{
		DateTime DOB { get; }
	}
}
