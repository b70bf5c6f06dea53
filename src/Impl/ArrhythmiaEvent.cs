/*
 * Alarm event subtype for arrhythmias, adding only the IArrhythmiaEvent interface.
 */
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	class ArrhythmiaEvent : AlarmEvent, IArrhythmiaEvent
	{
		public ArrhythmiaEvent(MonitorEventType ev_type) : base(ev_type) { }
		protected ArrhythmiaEvent() : base() { }
	}
}
