using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	///  represents any 12lead status event
	/// this class keeps the pass through params of the eventList
	/// event and writes them back when serialized
	/// </summary>
	internal class TwelveLeadStatusEvent : MonitorEvent, ITwelveLeadStatusEvent
	{
		private ErXml.SerializationPassThruEventParams mPassThruParams;
		
		/// <summary>
		/// Keeps the incoming params so serialization can write them back unchanged.
		/// </summary>
		public TwelveLeadStatusEvent(MonitorEventType ev_type, ErXml.eventListEvt evt) : base(ev_type) {
			mPassThruParams = new ErXml.SerializationPassThruEventParams();
			mPassThruParams.Add(evt.param);
		}
		
		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			
			// Only a non-empty list is written.
			if (mPassThruParams != null && mPassThruParams.Count > 0)
				evt.Add(mPassThruParams);
		}

	}
}
