using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A trend sample; Milliseconds is its offset from the start of the case.
	/// </summary>
	public interface ITrending
	{
		int Milliseconds { get; }

		/// <summary>
		/// Null until the start time of the case is known.
		/// </summary>
		DateTime? Timestamp { get; }

		/// <summary>
		/// The number of samples the trend value was made from, when the device tells it.
		/// </summary>
		int? NSamples { get; }
	}
}
