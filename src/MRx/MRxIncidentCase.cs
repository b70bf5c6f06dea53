/*
 * Loads an MRx incident case and adjusts what the shared incident-case base class loads or writes.
 * After events load, it marks each shock by whether the device was in AED mode. If enabled, it
 * appends CO2-zero sections to the loaded ECG segments, and it can stitch segments before the
 * waveform documents are serialized. Three static switches are read once from application settings
 * in the static constructor and apply to every instance.
 */
using System;
using System.Windows;

using A = Zentevik.LanmeBex.DataSDK.ErXml;
using B = Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;


namespace Zentevik.LanmeBex.DataSDK.MRx
{
    using IMB = ModeSwitchEventCollection;
    using IES = EnergySelectEventCollection;

    /// <summary>
    /// incidendt case type built upon MRx cf and xml files
    /// </summary>
    internal class MRxIncidentCase : ErXmlDevice.ErXmlDeviceIncidentCase
    {
        private static bool sTrimResearchWf = false;
        private static bool sInsertCO2ZeroSection = false;
        private static bool sStitchWf = true;
        private MonitorEventCollection mMonitorEventsParsed;
        private TrendingCollection mTrendingParsed;
        /// <summary>
        /// Runs once, before the first use of the type, so changing the settings later has no
        /// effect on a running process.
        /// </summary>
        static MRxIncidentCase()
        {
            sTrimResearchWf = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.MRx.MRxIncidentCase.TrimResearchWf", false);
            sInsertCO2ZeroSection = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.MRx.MRxIncidentCase.InsertCO2ZeroSection", false);
            sStitchWf = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.MRx.MRxIncidentCase.StitchWf", true);
        }
        #region constructors
        /// <summary>
        /// component constructor
        /// </summary>
        /// <param name="hic_file_name">rhic file name</param>
        public MRxIncidentCase(string hic_file_name)
            : base(hic_file_name)
        { }
        /// <summary>
        /// Copy constructor used by IntelligentClone. Each parsed collection is rebuilt through its
        /// own copy constructor, and null stays null.
        /// </summary>
        private MRxIncidentCase(MRxIncidentCase another)
            : base(another)
        {
            if (another.mMonitorEventsParsed != null)
            {
                mMonitorEventsParsed = new MonitorEventCollection(another.mMonitorEventsParsed);
            }
            else
            {
                mMonitorEventsParsed = null;
            }
            if (another.mTrendingParsed != null)
            {
                mTrendingParsed = new TrendingCollection(another.mTrendingParsed);
            }
            else
            {
                mTrendingParsed = null;
            }
        }
        #endregion constructors

        #region implement abstracts

        /// <summary>
        /// supply MRx event parser
        /// </summary>
        protected override ErXmlDevice.IEventParser EventParser
        {
            // Returns a new parser on every read, so callers do not share parser state.
            get { return new MRxEvent(); }
        }

        #endregion implement abstracts

        #region workers
        protected override MonitorEventCollection loadEvents()
        {
            MonitorEventCollection events = base.loadEvents();
            UpdateShockEventMode(events);
            return events;
        }

        /// <summary>
        /// Looks at one event list in three ways: as shocks, as mode switches and as energy
        /// selects. AED mode switches and energy selects are merged and sorted by time. Each shock
        /// then looks at the entry LastBefore gives for its time: ModeAED is true if that entry is
        /// a mode switch and false if it is an energy select. Example: an AED switch at 1000 ms and
        /// an energy select at 5000 ms. A shock at 3000 ms gets true, and one at 6000 ms gets
        /// false.
        /// </summary>
        private static void UpdateShockEventMode(MonitorEventCollection all_evs)
        {
            ShockEventCollection shocks = (ShockEventCollection)all_evs;

            // Returns early when there are no shocks or no AED switches, which leaves ModeAED
            // untouched.
            if (shocks.Count == 0)
            {
                return;
            }

            IMB mode_switches = (IMB)all_evs;
            IMB modeAEDs = mode_switches.Select(delegate(IModeSwitchEvent e)
            {
                return e.Mode == MonitorMode.AED;
            });

            if (modeAEDs.Count == 0)
            {
                return;
            }

            IES es = (IES)all_evs;
            MonitorEventCollection aed_mme = (MonitorEventCollection)modeAEDs;
            aed_mme.Add((MonitorEventCollection)es);
            aed_mme.Sort();

            for (int i = 0; i < shocks.Count; i++)
            {
                var shock = shocks[i] as B.ShockEvent;
                var ms = shock.Milliseconds;
                var pos = aed_mme.LastBefore(ms);

                // When nothing comes before the shock, its ModeAED keeps the value it already had.
                if (pos != -1)
                {
                    IMonitorEvent e = aed_mme[pos];
                    var im = e as IModeSwitchEvent;
                    shock.ModeAED = (im != null);
                }
            }
        }

        protected override ECGDataSegmentCollection loadECGDataSegments()
        {
            ECGDataSegmentCollection segs = base.loadECGDataSegments();
            // CO2-zero sections are built only for a non-empty segment list. They are built from
            // the loaded Events and appended to the same list.
            if (segs != null && segs.Count != 0 && sInsertCO2ZeroSection)
            {
                ECGDataSegmentCollection co2zero_segs = MRxZeroCO2Segment.CreateCO2ZeroSections(segs, Events);
                if (co2zero_segs != null && co2zero_segs.Count != 0)
                {
                    segs.Add(co2zero_segs);
                }
            }
            return segs;
        }


        protected sealed override IECGDataSegment CreateECGDataSegment(A.waveFormListWaveForm wf)
        {
            return new MRxECGDataSegment(this, wf);
        }

        protected override bool IsOfDevice(IDeviceInfo device_info)
        {
            return (device_info != null && MRxDeviceInfo.IsOfDevice(device_info.DeviceName));
        }

        public override B.IncidentCase IntelligentClone()
        {
            MRxIncidentCase inc = new MRxIncidentCase(this);
            return inc;
        }

        /// <summary>
        /// When stitching is enabled, the stitched list replaces segs, using the trim setting. The
        /// base class then serializes whichever list results.
        /// </summary>
        protected override string SerializeWaveFormDocs(ECGDataSegmentCollection segs, A.IErXmlFileSet fileset)
        {
            if (segs != null && segs.Count != 0 && sStitchWf)
            {
                segs = B.ECGStitchedSegment.Stitch(segs, sTrimResearchWf);
            }
            return base.SerializeWaveFormDocs(segs, fileset);
        }

        #endregion workers
    }
}
