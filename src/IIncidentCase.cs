using System;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// An incident case loaded from the data store: its events, trends, waveforms, audio and 12-lead ECGs.
	/// </summary>
	public interface IIncidentCase
	{
		string IncidentCaseId { get; }
		string InternalId { get; }
		string ReferenceID { get; }
		string InstitutionName { get; }
		string DeviceId { get; }

		/// <summary>
		/// The start time of the case; event and segment times are offsets from it.
		/// </summary>
		DateTime Epoch { get; }

		/// <summary>
		/// Where Epoch came from.
		/// </summary>
		TimestampType TypeOfTimeStamp { get; }

		IDeviceInfo DeviceInfo { get; }

		/// <summary>
		/// The events, without the device-internal ones, sorted by time.
		/// </summary>
		MonitorEventCollection Events { get; }

		/// <summary>
		/// The events, the device-internal ones included.
		/// </summary>
		MonitorEventCollection EventsIncludingInternal { get; }

		TrendingCollection TrendingData { get; }
		ECGDataSegmentCollection ECGDataSegments { get; }
		VitalDataSegmentCollection VitalDataSegments { get; }
		AudioDataSegmentCollection AudioSegments { get; }

		/// <summary>
		/// The acquired 12-lead ECGs that were not deleted later.
		/// </summary>
		TwelveLeadECGCollection TwelveLeadECGs { get; }
	}
}
