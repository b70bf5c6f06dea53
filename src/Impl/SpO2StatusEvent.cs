/*
 * SpO2 status event whose only content is the event type chosen by the caller.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class SpO2StatusEvent : MonitorEvent, ISpO2StatusEvent
	{
		public SpO2StatusEvent(MonitorEventType ev_type) : base(ev_type) {}
	}
}
