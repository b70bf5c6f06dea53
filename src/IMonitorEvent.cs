using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// An event of an incident case; Milliseconds is its offset from the start of the case.
	/// </summary>
	public interface IMonitorEvent
	{
		MonitorEventType TypeOfEvent { get; }
		int Milliseconds { get; }

		/// <summary>
		/// Throws while TimestampIsValid is false.
		/// </summary>
		DateTime Timestamp { get; }

		bool TimestampIsValid { get; }
		string Caption { get; }
	}
}
