/*
 * Internal-side interfaces for data segments, monitor events and trendings. The segment interfaces
 * write their samples through an ErXml IErXmlFileSet, return a long plus the file name through
 * out, and copy themselves through IntelligentClone. IMonitorEvent_Internal takes its time as an
 * epoch plus an integer event_time and serializes into an IEvt. IAnonymizableEvent yields a
 * separate anonymized event, and ITrending_Internal adds a settable epoch and source to ITrending.
 */
using System;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl {
	internal enum FeatureLineType {
		solid,
		dashed,
	}

	internal interface IECGDataSegment_Internal  {
		bool BigEndian { get; }
		bool IsProprietary { get; }
		FeatureLine[] FeatureLines { get; set; }
		int OverrideStartTime(int new_start_time);
		int OverrideNSamples(int n_samples);
		long SerializeECGData(IErXmlFileSet fileset, out string file_name);
		IECGDataSegment_Internal IntelligentClone();
	}

	internal interface IVitalDataSegment_Internal  {
		bool BigEndian { get; }
		int ChannelID { get; }
		int BitsPerSample { get; }
		decimal LSBUnit { get; }
		long SerializeData(IErXmlFileSet fileset, out string file_name);
		IVitalDataSegment_Internal IntelligentClone();
	}

	internal interface IMonitorEvent_Internal {
		void SetEventData(DateTime epoch, int event_time);
		void SetEventData(DateTime epoch, int event_time, byte[] data);
		void SetEventData(DateTime epoch, int event_time, byte[] data, MonitorEventType ev_type);
		void SetEventData(DateTime epoch, int event_time, byte[] data, string ev_type);
		void SetCaptionString(string caption);

		bool IsInternalEvent {get;set;}
		DateTime Epoch { get; }
		String MonitorEventName {get;}
		string FormatCaption();
		void Serialize(IEvt evt);
	}

	internal interface IAnonymizableEvent {
		IMonitorEvent Anonymized();
	}

	internal interface ITrending_Internal : ITrending {
		DateTime Epoch { set; }
		string TrendingSource { get; set; }
	}
}
