using System;
using System.IO;
using System.Linq;
using Xunit;
using Zentevik.LanmeBex.DataSDK.HS1;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Wfdb;
using static Zentevik.LanmeBex.DataSDK.Tests.HS1Files;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    public class HS1Tests : IDisposable
    {
        static readonly DateTime RetrieveTime = new DateTime(2024, 2, 1, 12, 0, 0, DateTimeKind.Utc);
        static readonly short[] Deltas = { 10, 5, -3, 0, 7, -2, 4, 1 };
        static readonly int[] Samples = { 10, 15, 12, 12, 19, 17, 21, 22 };

        readonly string mDir = Path.Combine(Path.GetTempPath(), "HS1Tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(mDir)) Directory.Delete(mDir, true);
        }

        string Source { get { return Path.Combine(mDir, "source"); } }

        /// <summary>Power on at 100 s, recording (use 7), adult cartridge, pads, shock, retrieve at 110 s, power off.</summary>
        static byte[] UseD23(string file_id, string device_id, uint use_id)
        {
            return Events(file_id, device_id, "SN1", use_id, PowerOn(100), StartRecording(100, 0, 200, use_id),
                Cartridge(101, CartridgeType.CARTRIDGE_ADULT), PadsInstalled(102), Shock(105, 7700, 5000), Retrieve(110, RetrieveTime), PowerOff(200));
        }

        /// <summary>SN1-0-7.d23/.d06 of an HS1, and a .d23 of another device.</summary>
        void WriteSingleUse(string folder)
        {
            Write(folder, "SN1-0-7.d23", UseD23("d23", "HS1", 7));
            Write(folder, "SN1-0-7.d06", Ecg("SN1", 7, 500, Deltas));
            Write(folder, "other.d23", UseD23("d23", "XL", 8));
        }

        /// <summary>
        /// An FRx history: use 1 recorded, use 2 not in the .ecz, a retrieve at 50 s, use 3 recorded
        /// and ended by a clock reset; and a .d20 without its .ecz.
        /// </summary>
        void WriteHistory(string folder)
        {
            Write(folder, "hist.d20", Events("d20", "FRx", "SN9", 0,
                PowerOn(10), StartRecording(10, 1, 0, 1), PowerOff(20),
                PowerOn(30), StartRecording(30, 2, 0, 2), PowerOff(40),
                Retrieve(50, RetrieveTime),
                PowerOn(60), StartRecording(60, 3, 0, 3),
                PowerOn(5)));
            Write(folder, "hist.ecz", Ecz("SN9", SectorCount(1, 1000, 1), PatientData(Deltas), SectorCount(3, 0, 3), PatientData(Deltas)));
            Write(folder, "lonely.d20", Events("d20", "FRx", "SN8", 0, PowerOn(10), StartRecording(10, 1, 0, 1), PowerOff(20)));
        }

        static string[] Ids(CaseCandidateCollection candidates)
        {
            return candidates.Select(c => c.CandidateId).OrderBy(id => id, StringComparer.Ordinal).ToArray();
        }

        static string[] Files(string folder)
        {
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        LocalFileDataStore ImportSingleUse()
        {
            WriteSingleUse(Source);
            LocalFileDataStore store = new LocalFileDataStore(Path.Combine(mDir, "store"));
            Assert.True(Api.FindCaseCandidates(Source, 0).Single().Load(store));
            return store;
        }

        /// <summary>A stored case written by hand: a .hic folder holding the .d23 and .d06.</summary>
        HS1IncidentCase StoredCase()
        {
            string hic = Path.Combine(mDir, "c.hic");
            WriteSingleUse(hic);
            File.Delete(Path.Combine(hic, "other.d23"));
            return new HS1IncidentCase(hic);
        }

        [Fact]
        public void Find_OffersEachHS1UseFileAndEachRecordedUseOfAHistory()
        {
            WriteSingleUse(Source);
            WriteHistory(Path.Combine(Source, "sub"));

            Assert.Equal(new[] { "SN1-0-7" }, Ids(Api.FindCaseCandidates(Source, 0)));
            CaseCandidateCollection found = Api.FindCaseCandidates(Source, 1);
            Assert.Equal(new[] { "SN1-0-7", "SN9-1-1", "SN9-3-3" }, Ids(found));
            Assert.Equal(2, found.OfType<PatientUse>().Count());
        }

        [Fact]
        public void Import_WritesTheUseFilesIntoTheStore()
        {
            WriteSingleUse(Source);
            WriteHistory(Source);
            string store = Path.Combine(mDir, "store");
            foreach (ICaseCandidate candidate in Api.FindCaseCandidates(Source, 0))
                Assert.True(candidate.Load(new LocalFileDataStore(store)));

            Assert.Equal(new[] { "SN1-0-7.d06", "SN1-0-7.d23" }, Files(Path.Combine(store, "SN1-0-7.hic")));
            string use = Path.Combine(store, "SN9-1-1.hic");
            Assert.Equal(new[] { "SN9-1-1.d06", "SN9-1-1.d07", "SN9-1-1.d20", "SN9-1-1.d23", "SN9-1-1.d30", "SN9-1-1.ecz" }, Files(use));
            byte[] d06 = File.ReadAllBytes(Path.Combine(use, "SN9-1-1.d06"));
            Assert.Equal(Ecg("SN9", 1, 1000, Deltas).Skip(36), d06.Skip(36));
        }

        [Fact]
        public void Load_GivesTheEventsStartTimeAndEcgOfTheStoredCase()
        {
            IIncidentCase ic = ImportSingleUse().GetCase("SN1-0-7");

            Assert.IsType<HS1IncidentCase>(ic);
            Assert.Equal("HS1", ic.DeviceInfo.DeviceName);
            Assert.Equal(new[] { MonitorEventType.powerCycleOn, MonitorEventType.ecgStart, MonitorEventType.cartridgeInstalled,
                MonitorEventType.padsConnected, MonitorEventType.shockDelivered, MonitorEventType.powerCycleOff }, ic.Events.Select(e => e.TypeOfEvent).ToArray());
            Assert.Equal("Pads connected", ic.Events[3].Caption);
            Assert.Equal(new[] { 0, 200, 1000, 2000, 5000, 100000 }, ic.Events.Select(e => e.Milliseconds).ToArray());
            Assert.False(((ICartridgeInstallEvent)ic.Events[2]).IsPediatric);
            // The retrieve is kept as an internal device-specific event.
            Assert.Single(ic.EventsIncludingInternal, e => e is IProprietaryEvent && e.Milliseconds == 10000);
            Assert.Equal(RetrieveTime.AddSeconds(-10), ic.Epoch);

            IECGDataSegment ecg = ic.ECGDataSegments.Single();
            Assert.Equal(128, ecg.LeadID);
            Assert.Equal(200, ecg.SampleRate);
            Assert.Equal(500, ecg.StartTime);
            int[] data;
            Assert.Equal(Deltas.Length, ecg.GetData(0, Deltas.Length, out data));
        }

        [Fact]
        public void Export_KeepsTheTextOfTheErrorEventOfAnUnknownRecord()
        {
            Write(Source, "SN1-0-7.d23", Events("d23", "HS1", "SN1", 7, PowerOn(100), StartRecording(100, 0, 200, 7),
                Record(CdrSystemEventType.CDR_EVENT_THERAPY_MODE_CHANGE, 101), Retrieve(110, RetrieveTime), PowerOff(200)));
            Write(Source, "SN1-0-7.d06", Ecg("SN1", 7, 500, Deltas));
            LocalFileDataStore store = new LocalFileDataStore(Path.Combine(mDir, "store"));
            Assert.True(Api.FindCaseCandidates(Source, 0).Single().Load(store));

            string out_dir = Path.Combine(mDir, "wfdb");
            Directory.CreateDirectory(out_dir);
            new WfdbSerializer("case", out_dir).Serialize(store.GetCase("SN1-0-7"));
            string annotations = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(out_dir, "case_200.annoDataSDK")));
            Assert.Contains("errorInfo=CDR event type CDR_EVENT_THERAPY_MODE_CHANGE", annotations);
        }

        [Theory]
        [InlineData(0, 8)]
        [InlineData(3, 5)]
        [InlineData(6, 2)]
        public void Ecg_DeltasAreSummedFromTheFirstSample(int offset, int count)
        {
            HS1UnfilteredECGDataSegment ecg = new HS1UnfilteredECGDataSegment(StoredCase(), 1);
            int[] data;

            Assert.Equal(count, ecg.GetData(offset, count, out data));
            Assert.Equal(Samples.Skip(offset).Take(count), data.Take(count));
        }

        [Theory]
        [InlineData(100, 110, 10)]   // retrieve 10 s after power on
        [InlineData(100, 40, -60)]   // retrieve before power on
        [InlineData(0, 3600, 3600)]
        public void StartTime_IsTheRetrieveTimeLessTheSecondsSincePowerOn(int power_on_s, int retrieve_s, int since_power_on_s)
        {
            byte[][] records = retrieve_s < power_on_s
                ? new[] { Retrieve(retrieve_s, RetrieveTime), PowerOn(power_on_s) }
                : new[] { PowerOn(power_on_s), Retrieve(retrieve_s, RetrieveTime) };
            HS1Event decoder = new HS1Event();
            decoder.DecodeEvents(new MemoryStream(Cat(records)));

            Assert.Equal(RetrieveTime.AddSeconds(-since_power_on_s), decoder.Epoch);
        }

        [Fact]
        public void StartTime_IsNotSetByARetrieveDatedBefore2007()
        {
            HS1Event decoder = new HS1Event();
            decoder.DecodeEvents(new MemoryStream(Cat(PowerOn(0), Retrieve(10, new DateTime(2006, 5, 1)))));

            Assert.True(IncidentCase.TimeIsInvalid(decoder.Epoch));
        }

        [Fact]
        public void History_IsSplitIntoTheUsesRecordedInTheEcz()
        {
            WriteHistory(Source);

            ICaseCandidate[] uses = Api.FindCaseCandidates(Source, 0).OrderBy(c => c.CandidateId, StringComparer.Ordinal).ToArray();

            // Use 2 has no recording in the .ecz; lonely.d20 has no .ecz.
            Assert.Equal(new[] { "SN9-1-1", "SN9-3-3" }, uses.Select(c => c.CandidateId));
            // Each use gets the retrieve that follows it: at 50 s, 40 s after use 1's power on and
            // 10 s before use 3's.
            Assert.Equal(RetrieveTime.AddSeconds(-40), uses[0].IncidentTimestampByDevice);
            Assert.Equal(RetrieveTime.AddSeconds(10), uses[1].IncidentTimestampByDevice);
        }

        [Fact]
        public void History_OffersTheUseStillOpenAtItsEnd()
        {
            Write(Source, "open.d20", Events("d20", "FRx", "SN9", 0, PowerOn(60), StartRecording(60, 3, 0, 3)));
            Write(Source, "open.ecz", Ecz("SN9", SectorCount(3, 0, 3), PatientData(Deltas)));

            Assert.Equal(new[] { "SN9-3-3" }, Ids(Api.FindCaseCandidates(Source, 0)));
        }
    }
}
