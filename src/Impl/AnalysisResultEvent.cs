/*
 * Analysis result event with an optional details string, exposed as Result; a null string becomes
 * empty.
 */
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	class AnalysisResultEvent : AnalysisEvent, IAnalysisResultEvent
	{
		string mDetails;

		public AnalysisResultEvent(MonitorEventType t, string details)
			: base(t)
		{
			// Result is never null for these constructors, though the protected one leaves it
			// null.
			mDetails = (details == null) ? "" : details;
		}
		public AnalysisResultEvent(MonitorEventType t) : this(t, null) { }

		protected AnalysisResultEvent() : base() { }

		public string Result
		{
			get { return mDetails; }
		}
	}
}
