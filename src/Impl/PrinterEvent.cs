/*
 * Printer monitor event that adds nothing beyond its caller-supplied event type and the base event
 * behavior.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class PrinterEvent : MonitorEvent, IPrinterEvent
	{
		public PrinterEvent(MonitorEventType t) : base(t) {}
	}
}
