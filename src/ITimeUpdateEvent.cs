using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The device clock was updated.
	/// </summary>
	public interface ITimeUpdateEvent : IMonitorEvent
	{
		DateTime CurrentTime { get; }
	}
}
