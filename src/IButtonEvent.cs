using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A button was pressed or released.
	/// </summary>
	public interface IButtonEvent : IMonitorEvent
	{
		/// <summary>
		/// How long the button was held.
		/// </summary>
		TimeSpan Duration { get; }
	}
}
