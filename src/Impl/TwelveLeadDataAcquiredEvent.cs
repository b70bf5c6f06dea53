/*
 * Marks that a 12-lead data file was acquired; filename checks and serialization come from
 * TwelveLeadDataEvent.
 */
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class TwelveLeadDataAcquiredEvent : TwelveLeadDataEvent, ITwelveLeadDataAcquiredEvent
	{
		public TwelveLeadDataAcquiredEvent(MonitorEventType evt_type, string filename) : base(evt_type, filename) {}
	}
}
