/*
 * Loads an XL-family incident on top of the base case loader. Case information comes from the
 * incident information file named in the index: the device model is checked, then device info,
 * case id, epoch and epoch type are set before the base loading runs. Events are decoded with a
 * code page chosen by the file's character set code, then optionally cleaned of segment starts
 * just before shocks and re-synced to neighbouring PCI segment starts. Audio, trending and vital
 * data are always returned empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.SCPLite;
using System.Xml.Schema;

namespace Zentevik.LanmeBex.DataSDK.XL
{
    internal class XLIncidentCase : SCPLiteIncidentCase
    {
		public XLIncidentCase(string hic_file)
			: base(hic_file)
		{
			// Only this public constructor loads case information; the private copy constructor
			// relies on the base copy instead.
			LoadCaseInformation();
		}

		private XLIncidentCase(XLIncidentCase another)
			: base(another)
		{
		}

		/// <summary>
		/// Throws UncongenialException when the index names no information file, the stream cannot
		/// be opened, or the model is not accepted; XLEnabler drops these without logging.
		/// </summary>
		protected override void LoadCaseInformation()
		{
			string info_name = IndexInfo.IncidentInformationFilename;
			if (info_name == null)
			{
				string qq = string.Format("No XL/XLT Incident Information file in {0}", Filename);
				throw new UncongenialException("XL/XLT", qq);
            }

            using (Stream it = SubDataStream(info_name))
			{
				if (it == null)
				{
					string qq = string.Format("XL/XLT does not have Incident Information file {0} no Incident Information File in {1}"
                    , info_name, Filename);
					throw new UncongenialException("XL/XLT", qq);
				}
				mInfo = new XLIncidentInformation(it); // xlt as demux or real file
                if (!IsOfDevice(mInfo.DeviceInfo))
                {
                    throw new UncongenialException("XL/XLT", mInfo.DeviceInfo);
                }
			}

			mDeviceInfo = mInfo.DeviceInfo;
			mInternalCaseId = mInfo.IncidentID;
			mEpoch = mInfo.IncidentTimestamp;
			mEpochType = TimestampType.DeviceInternal;

            base.LoadCaseInformation();;
		}

		protected override MonitorEventCollection DecodeEvents(Stream ev_stream)
		{
			Encoding enc;
			// Code 1 selects page 852, code 3 page 866, and 0 or any other value page 850.
			switch(mInfo.CharSetCode)
			{
			case 1:
				enc = Encoding.GetEncoding(852); // C852 Latin 2
				break;
			case 3:
				enc = Encoding.GetEncoding(866); // cp866
				break;
			case 0:
			default:
				enc = Encoding.GetEncoding(850); //  cp850
				break;
			}

			// The decoder is given mEpoch, so case information must already be loaded before
			// events are decoded.
			XLEvent xle = new XLEvent(mEpoch, enc);
			MonitorEventCollection mec = xle.DecodeEvents(ev_stream);

            if (SCPLiteIncidentCase.CheckSOS)
            {
                mec.Sort();
                StartOfSegmentEventCollection sosec = (StartOfSegmentEventCollection)mec;
                ShockEventCollection shec = (ShockEventCollection)mec;
                for (int i1 = 0; i1 < sosec.Count; ++i1)
                {
                    IStartOfSegmentEvent sos = sosec[i1];
                    int a_sh = shec.FirstAfter(sos.Milliseconds);
                    // FirstAfter gives -1 when no shock follows; a segment start at 10000 ms with
                    // a shock at 10060 ms is dropped, one at 10150 ms is kept.
                    if (a_sh != -1 && shec[a_sh].Milliseconds - sos.Milliseconds < 100)
                    {
                        mec.Remove(sos); // drop segment starts just before a shock
                    }
                }
            }

            if (SCPLiteIncidentCase.UsePCISampleCounts) // seeing PCI data info. Use to adjust
            {
                mec = AdjustSOS(mec);
            }
			return mec;
		}

		protected override bool IsOfDevice(IDeviceInfo device_info)
		{
			return XLDeviceInfo.IsOfDevice(device_info);
		}

		#region unsupported attributes

        protected override AudioDataSegmentCollection loadAudioSegments()
        {
            return new AudioDataSegmentCollection();
        }

        protected override TrendingCollection loadTrendings()
        {
            return new TrendingCollection();
        }

        protected override VitalDataSegmentCollection loadVitalDataSegments()
        {
            return new VitalDataSegmentCollection();
        }

		#endregion

		/// <summary>
		/// Sorts the events in place, then, for each ECG segment start, looks at the previous event
		/// and then the next for a PCI segment start. The offset is PCI index minus ECG index, e.g.
		/// 12000 − 11950 = 50, and is passed to AdjustSampleIndex. Without a PCI neighbour, the
		/// last offset found, starting at 0, is used again.
		/// </summary>
		private static MonitorEventCollection AdjustSOS(MonitorEventCollection evs)
		{
			evs.Sort();
			int samp_delta = 0;
			for (int i1 = 0; i1 < evs.Count; ++i1)
			{
				IStartOfSegmentEvent sos = evs[i1] as IStartOfSegmentEvent;
				if (sos != null && sos.DataType == SegmentDataType.ECGData)
				{
					// sync up another way
					IStartOfSegmentEvent other = null;
					if (i1 != 0)
					{
						other = evs[i1 - 1] as IStartOfSegmentEvent;
						if (other != null && other.DataType != SegmentDataType.PCIData)
						{
							other = null;
						}
					}

					if (other == null && i1 + 1 < evs.Count)
					{
						other = evs[i1 + 1] as IStartOfSegmentEvent;
						if (other != null && other.DataType != SegmentDataType.PCIData)
						{
							other = null;
						}
					}

					if (other != null)
					{
						int pci_sample_index = other.SampleIndex; //pci count
						int ecg_sample_index = sos.SampleIndex;
						samp_delta = pci_sample_index - ecg_sample_index;
						TraceLog.LogVerbose("ECG sample index delta = {0} at {1}ms", samp_delta, sos.Milliseconds);
					}

					// Only concrete StartOfSegmentEvent instances can be adjusted; other
					// implementations keep their sample index.
					StartOfSegmentEvent sose = sos as StartOfSegmentEvent;
					if (sose != null)
					{
						sose.AdjustSampleIndex(samp_delta);
					}
				}
			}

			return evs;
		}

        /// <summary>
        /// Uses the private copy constructor, so the clone does not re-read the incident
        /// information file.
        /// </summary>
        public override IncidentCase IntelligentClone()
        {
            XLIncidentCase result = new XLIncidentCase(this);
            return result;
        }
    }
}
