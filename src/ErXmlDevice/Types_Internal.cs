/*
 * IEventParser turns a stream, through DecodeEvents or DecodeBinaryEvents, into the event,
 * trending and unparsed R-wave collections it exposes, and takes Epoch as a write-only input.
 * IErXmlDeviceIncidentCase copies a case's ErXml files into a given output file set.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace Zentevik.LanmeBex.DataSDK.ErXmlDevice {
	internal interface IErXmlDeviceIncidentCase {
		void CopyOriginalErXmlFiles(Zentevik.LanmeBex.DataSDK.ErXml.IErXmlFileSet out_fileset);
	}

	internal interface IEventParser {
		DateTime Epoch { set; }
		MonitorEventCollection ParsedEvents { get; }
		TrendingCollection ParsedTrendings { get; }
		List<Zentevik.LanmeBex.DataSDK.ErXml.eventListRWave> UnparsedRWaves { get; }
		void DecodeEvents(System.IO.Stream event_stream);
		void DecodeBinaryEvents(System.IO.Stream binary_stream);
	}
}
