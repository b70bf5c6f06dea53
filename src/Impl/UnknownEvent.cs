/*
 * Placeholder for unrecognized events that can carry a details string, which is serialized as
 * "comment" and logged when an app setting enables logging.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class UnknownEvent : MonitorEvent, IUnknownEvent
	{
		private static bool sLogOccurrence;

		/// <summary>
		/// The setting is read once per type; only the exact lowercase string "true" turns logging
		/// on, so "True" or a missing setting leaves it off.
		/// </summary>
		static UnknownEvent() {
			string log_occurrence = AppConfigUtil.GetAppSetting(
				"Zentevik.LanmeBex.DataSDK.Impl.UnknownEvent.LogOccurrence", "false");
			sLogOccurrence = log_occurrence == "true";
		}

		public UnknownEvent() {
			if (sLogOccurrence)
				TraceLog.LogVerbose("UnknownEvent created");
		}
		
		
		public UnknownEvent(string details) {
			mAdditionalDetails = details;
			if (sLogOccurrence)
				TraceLog.LogVerbose("UnknownEvent: {0}", details);
		}
		private string mAdditionalDetails;
		
		public string AdditionalDetails { get { return mAdditionalDetails; } }
		
		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			if (mAdditionalDetails != null)
			    evt.Add("comment", mAdditionalDetails);
		}

	}
}
