using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// HS1 spe event.
	/// </summary>
	/// <remarks>
	/// This is a HS1 spe event
	/// </remarks>
	internal class HS1ProprietaryEvent : ProprietaryEvent
	{
		/// <summary>
		/// The event nbame for the HS1 spe event.
		/// </summary>
		private CdrSystemEventType mCdrEvent;

		/// <summary>
		/// Constructs an instance of HS1Event with the specified event ename.
		/// </summary>
		/// <param name="cdr_ev"></param>
		public HS1ProprietaryEvent(CdrSystemEventType cdr_ev)
		{
			// Every HS1 proprietary event is internal, so it is never shown as a visible event.
			mCdrEvent	= cdr_ev;
			IsInternalEvent = true;
		}
	}
}
