/*
 * Analysis result event decoded from a raw record payload. The first big-endian 16-bit value
 * selects shock, no-shock or artifact, and any other value becomes error. A 32-bit millisecond
 * count at byte 18 is written into the record header.
 */
using System;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class PasDecisionEvent : AnalysisResultEvent
	{
		public PasDecisionEvent(RecordHeader cdr_header, DateTime epoch, byte[] ev_data)
		{
			PasDecisionType pas = (PasDecisionType)BigEndian.ToUInt16(ev_data);

			// The milliseconds field sits at bytes 18 to 21, so the payload needs at least 22
			// bytes.
			int offset = 18;
			int milliseconds = BigEndian.ToInt32(ev_data, ref offset);

			MonitorEventType type;
			switch (pas)
			{
				case PasDecisionType.PAS_SHOCK:
					type = MonitorEventType.shockDecision;
					break;
				case PasDecisionType.PAS_NO_SHOCK:
					type = MonitorEventType.noShockDecision;
					break;
				case PasDecisionType.PAS_ARTIFACT:
					type = MonitorEventType.artifactDetected;
					break;
				default:
					type = MonitorEventType.error;
					break;
			}

			cdr_header.SetMsecs(milliseconds);
			SetEventType(type);
		}
	}
}
