/*
 * Analysis pause event that keeps its pause type and adds that type's name as text when
 * serialized.
 */
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	class AnalysisPauseEvent : AnalysisEvent, IAnalysisPauseEvent
	{
		AnalysisPauseType mPauseType;

		public AnalysisPauseEvent(AnalysisPauseType pause_type) : base(MonitorEventType.pause)
		{
			mPauseType = pause_type;
		}

		public AnalysisPauseType TypeOfPause
		{
			get { return mPauseType; }
		}

		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			// The enum name is written as is, so renaming a member changes the output.
			evt.Add(mPauseType.ToString());
		}
	}
}
