/*
 * Respiratory status event whose meaning comes entirely from the caller-given event type; it
 * carries no extra data.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class RespiratoryStatusEvent : MonitorEvent, IRespiratoryStatusEvent
	{
		public RespiratoryStatusEvent(MonitorEventType ev_type) : base(ev_type) {}
	}
}
