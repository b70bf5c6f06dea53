/*
 * Deletion counterpart of the acquired event; it adds nothing to the base filename event except
 * the deleted-event interface.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	///  represents a 12LeadECGDeleted
	/// </summary>
	internal class TwelveLeadDataDeletedEvent : TwelveLeadDataEvent, ITwelveLeadDataDeletedEvent
	{
		public TwelveLeadDataDeletedEvent(MonitorEventType evt_type, string filename) : base(evt_type, filename) { }
	}
}
