/*
 * Tests that import MRx card folders into a LocalFileDataStore and read them back. Card writes a
 * card with a fixed set of events and trends, a lead II ECG wave, an SpO2 pleth wave, audio and a
 * 12-lead file under a per-instance temporary root. Import stores card "A" in the "store" folder
 * under that root and returns the loaded case. The tests check candidate discovery, the stored
 * .hic members, the parsed case contents, loader order and fallthrough, duplicate ids, start-time
 * overrides and ranged sample reads. One test works in the configured shared Api.LocalDataStore
 * and uses GUID case ids there. Another swaps CaseLoader.CaseLoaders[0] and restores it in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.MRx;
using Wave = Zentevik.LanmeBex.DataSDK.Tests.MRxCaseFolder.Wave;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    public class StoreTests : IDisposable
    {
        readonly string mRoot = Path.Combine(Path.GetTempPath(), "StoreTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The start time that candidates and cases built by Card are expected to report as the
        /// device time.
        /// </summary>
        static readonly DateTime DeviceStart = new DateTime(2020, 1, 2, 3, 4, 5);
        /// <summary>
        /// 500 samples of 5*i - 1000, from -1000 to 1495; at 250 samples per second this is two
        /// seconds.
        /// </summary>
        static readonly short[] Ecg = Enumerable.Range(0, 500).Select(i => (short)(5 * i - 1000)).ToArray();
        /// <summary>
        /// Three stored values that the case is expected to return as 0.5, 1 and 1.5, each value
        /// divided by 200.
        /// </summary>
        static readonly short[] Pleth = { 100, 200, 300 };
        /// <summary>
        /// 1600 bytes; the byte cast wraps i * 7 modulo 256.
        /// </summary>
        static readonly byte[] Audio = Enumerable.Range(0, 1600).Select(i => (byte)(i * 7)).ToArray();
        /// <summary>
        /// Named by the ecg12LeadAcquired event, and written by Card as the card's 12-lead file.
        /// </summary>
        const string TwelveLeadFile = "12lead1.xml";

        /// <summary>
        /// Seven events between 0 and 500 ms, then HR 72 and SpO2 97 trend records; the caption
        /// test expects the events in this order.
        /// </summary>
        static readonly string Events = MRxCaseFolder.Evt("powerCycleOn", 0)
            + MRxCaseFolder.Evt("charge", 50, "<param type=\"energy\" value=\"150\" units=\"joules\"/>")
            + MRxCaseFolder.Evt("shockDelivered", 100, "<param type=\"shockIndex\" value=\"1\"/><param type=\"energy\" value=\"150\" units=\"joules\"/>")
            + MRxCaseFolder.Evt("hrAlarmSet", 200, "<param type=\"hrHiLimit\" value=\"120\" units=\"bpm\"/><param type=\"hrLowLimit\" value=\"50\" units=\"bpm\"/>")
            + MRxCaseFolder.Evt("leadChange", 300, "<param type=\"ecgLead\" value=\"II\"/>")
            + MRxCaseFolder.Evt("mark", 400, "<param type=\"eventName\" value=\"Epi\"/>")
            + MRxCaseFolder.Evt("ecg12LeadAcquired", 500, "<param type=\"fileName\" value=\"" + TwelveLeadFile + "\"/>")
            + "<vs label=\"HR\" msecs=\"1000\" units=\"bpm\"><meas measType=\"singleValue\" measValue=\"72\" measState=\"Valid\"/></vs>"
            + "<vs label=\"SpO2\" msecs=\"1000\" units=\"percent\"><meas measType=\"singleValue\" measValue=\"97\" measState=\"Valid\"/></vs>";

        public void Dispose()
        {
            // Only an IOException is swallowed, so a file still in use does not fail a test that
            // passed.
            try { Directory.Delete(mRoot, true); } catch (IOException) { }
        }

        /// <summary>Writes an MRx card folder under the test folder: the events above, a lead II and an SpO2 wave, audio and a 12-lead file.</summary>
        string Card(string name, string id)
        {
            string dir = Path.Combine(mRoot, name);
            // name is the folder under mRoot and may be nested, such as x/B; id is the case id, so
            // the folder name and the case id can differ.
            MRxCaseFolder.Write(dir, id, Events, Audio, new Wave("leadII", 0, 250, Ecg), new Wave("spo2", 0, 125, Pleth));
            File.WriteAllText(Path.Combine(dir, TwelveLeadFile), "<restingECG/>");
            return dir;
        }

        static ICaseCandidate Candidate(string dir)
        {
            // Single also asserts that the folder, searched at level 0, holds exactly one case.
            return Api.FindCaseCandidates(dir, 0).Single();
        }

        LocalFileDataStore Store()
        {
            // A new object on each call, but always over the same folder, so a later call sees
            // cases that an earlier store saved.
            return new LocalFileDataStore(Path.Combine(mRoot, "store"));
        }

        /// <summary>Imports card "A" into the test store and loads it back.</summary>
        IIncidentCase Import()
        {
            LocalFileDataStore store = Store();
            Assert.True(Candidate(Card("A", "A")).Load(store));
            return store.GetCase("A");
        }

        static string[] Ids(IEnumerable<IIncidentCase> cases)
        {
            // An ordinal sort makes the comparison independent of culture and of the store's own
            // order.
            return cases.Select(c => c.IncidentCaseId).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        /// <summary>The members of a stored .hic with their bytes.</summary>
        static Dictionary<string, string> Members(string hic)
        {
            IHicReader reader = HicUtility.GetReader(hic);
            // Base64 turns each member's bytes into a string, so two Members results compare equal
            // exactly when names and bytes match.
            return reader.MemberNames.ToDictionary(m => m, m => Convert.ToBase64String(Bytes(reader.GetStream(reader.IndexOf(m)))));
        }

        /// <summary>
        /// Reads a stream to the end and disposes it.
        /// </summary>
        static byte[] Bytes(Stream s)
        {
            using (s)
            using (var m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        [Fact]
        public void LocalDataStore_IsTheConfiguredFolder_AndListsGetsDeletesAndRefreshesCases()
        {
            IDataStore store = Api.LocalDataStore;
            Assert.Equal(Path.GetFullPath(ConfigurationManager.AppSettings["Zentevik.LanmeBex.DataSDK.Api.LocalDataStorePath"]), store.Path);
            Assert.True(Directory.Exists(store.Path));
            // GUID ids keep these cases apart from any already in the shared store; count is taken
            // first so the checks are relative to it.
            string a = "A" + Guid.NewGuid().ToString("N"), b = "B" + Guid.NewGuid().ToString("N");
            int count = store.IncidentCaseCount;

            // Load() without a store must put case a into the same configured store that case b is
            // loaded into explicitly.
            Assert.True(Candidate(Card("a", a)).Load());
            Assert.True(Candidate(Card("b", b)).Load(store));
            // The count does not change until Refresh, so the store works from a list it read
            // earlier.
            Assert.Equal(count, store.IncidentCaseCount);
            store.Refresh();

            Assert.Equal(count + 2, store.IncidentCaseCount);
            Assert.Equal(count + 2, store.IncidentCases.Count);
            Assert.Equal(a, store.GetCase(a).IncidentCaseId);
            Assert.Null(store.GetCase("no such case"));
            Assert.Equal(new[] { a, b }, Ids(store.GetCases(c => c.IncidentCaseId == a || c.IncidentCaseId == b)));
            Assert.True(store.DeleteCase(a));
            // A second delete of the same id returns false.
            Assert.False(store.DeleteCase(a));
            Assert.Null(store.GetCase(a));
            Assert.False(Directory.Exists(Path.Combine(store.Path, a + ".hic")));
            // DeleteCases returns the number of cases it removed, here 1, which brings the count
            // back to where it started.
            Assert.Equal(1, store.DeleteCases(c => c.IncidentCaseId == b));
            Assert.Equal(count, store.IncidentCaseCount);
        }

        [Fact]
        public void FindCaseCandidates_YieldsEachMRxCaseWithItsIdTimestampAndDevice()
        {
            Card("A", "A");
            Card(Path.Combine("x", "B"), "B");
            string other = Card("other", "O"), unreadable = Card("unreadable", "U");
            // Changing the device name in the index and cutting the XML short must each drop that
            // card from the results without an exception.
            File.WriteAllText(Path.Combine(other, "Index.xml"), File.ReadAllText(Path.Combine(other, "Index.xml")).Replace("LanmeBex MRx", "Other Monitor"));
            File.WriteAllText(Path.Combine(unreadable, "Index.xml"), "<deviceData><deviceInfo>");

            // Level 2 reaches x/B, two folders below mRoot.
            ICaseCandidate[] found = Api.FindCaseCandidates(mRoot, 2).OrderBy(c => c.CandidateId).ToArray();

            Assert.Equal(new[] { "A", "B" }, found.Select(c => c.CandidateId));
            // FolderPath is the card's own folder, not the search root.
            Assert.Equal(Path.Combine(mRoot, "A"), found[0].FolderPath);
            Assert.Equal(DeviceStart, found[0].IncidentTimestampByDevice);
            Assert.Equal(DeviceStart, found[0].IncidentTimestamp);
            Assert.Equal("LanmeBex MRx", found[0].DeviceInfo.DeviceName);
            Assert.Equal("123", found[0].DeviceInfo.SerialNumber);
            Assert.Equal("r", found[0].ReferenceID);
            Assert.Equal("i", found[0].InstitutionName);
        }

        [Theory]
        [InlineData(0, "")]
        [InlineData(1, "A")]
        [InlineData(2, "A B")]
        public void FindCaseCandidates_SearchesLevelFoldersDeep(int level, string ids)
        {
            Card(Path.Combine("cards", "A"), "A");
            Card(Path.Combine("cards", "x", "B"), "B");
            // RemoveEmptyEntries turns "" into an empty array. Level 0 looks only at "cards",
            // which is not a card; level 1 reaches cards/A; level 2 reaches cards/x/B.
            Assert.Equal(ids.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries),
                Api.FindCaseCandidates(Path.Combine(mRoot, "cards"), level).Select(c => c.CandidateId).OrderBy(s => s));
        }

        [Fact]
        public void Load_WritesTheHicWithEveryMemberOfTheCard()
        {
            LocalFileDataStore store = Store();
            string card = Card("A", "A");

            Assert.True(Candidate(card).Load(store));

            Dictionary<string, string> members = Members(Path.Combine(store.Path, "A.hic"));
            // The .hic holds exactly the card's files by name, and each one byte for byte.
            Assert.Equal(Directory.GetFiles(card).Select(Path.GetFileName).OrderBy(s => s), members.Keys.OrderBy(s => s));
            Assert.All(members, m => Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(Path.Combine(card, m.Key))), m.Value));
        }

        [Fact]
        public void StoredCase_LoadsAsAnMRxCaseWithItsEventsTrendsWavesAudioAnd12Leads()
        {
            IIncidentCase ic = Import();

            Assert.IsType<MRxIncidentCase>(ic);
            Assert.Equal("A", ic.IncidentCaseId);
            Assert.Equal("r", ic.ReferenceID);
            Assert.Equal("i", ic.InstitutionName);
            Assert.Equal(new[] { "Power cycle on", "Charge 150 J", "Shock 1", "HR alarm limits 50 bpm - 120 bpm", "Lead change II", "Mark Epi", "ECG 12 lead acquired" },
                ic.Events.Select(e => e.Caption));
            // The shock was logged 100 ms after power-on, so its timestamp is the device start
            // plus 100 ms.
            Assert.Equal(DeviceStart.AddMilliseconds(100), ((ShockEventCollection)ic.Events).Single().Timestamp);
            Assert.Equal(150m, ((ShockEventCollection)ic.Events).Single().Energy.DecimalValue);
            // The defib collection holds only the charge at 50 ms and the shock at 100 ms.
            Assert.Equal(new[] { 50, 100 }, ((DefibEventCollection)ic.Events).Select(e => e.Milliseconds));
            Assert.Single(ic.Events.Select(MonitorEventType.leadChange));
            Assert.Single(ic.Events.Select(e => e is IMarkEvent));

            Assert.Equal(2, ic.TrendingData.Count);
            Assert.Equal(72m, ((HeartRateTrendingCollection)ic.TrendingData).Single().DecimalValue);
            Assert.Equal(97m, ((SpO2TrendingCollection)ic.TrendingData).Single().DecimalValue);

            int[] samples;
            IECGDataSegment ecg = ic.ECGDataSegments.Single();
            Assert.Equal(Ecg.Length, ecg.GetData(0, Ecg.Length, out samples));
            Assert.Equal(Ecg.Select(s => (int)s), samples);
            Assert.Equal(250, ecg.SampleRate);

            float[] values;
            VitalSampleStatus[] status;
            IVitalDataSegment pleth = ic.VitalDataSegments.Single();
            Assert.Equal(Pleth.Length, pleth.GetData(0, Pleth.Length, out values, out status));
            // The three stored pleth values come back scaled.
            Assert.Equal(new[] { 0.5f, 1f, 1.5f }, values);

            IAudioDataSegment audio = ic.AudioSegments.Single();
            Assert.Equal(AudioFormat.pcm, audio.EncodingFormat);
            // The audio segment is PCM with the card's 1600 bytes unchanged.
            Assert.Equal(Audio, Bytes(audio.DataStream));

            ITwelveLeadECG twelve_lead = ic.TwelveLeadECGs.Single();
            Assert.Equal(TwelveLeadFile, twelve_lead.DataName);
            Assert.Equal("<restingECG/>", Encoding.ASCII.GetString(Bytes(twelve_lead.DataStream)));
        }

        [Fact]
        public void CaseLoaders_AreInPriorityOrderWithTheNamedOnesAmongThem()
        {
            ICaseLoader[] loaders = CaseLoader.CaseLoaders;
            // Ascending priority order.
            Assert.Equal(loaders.Select(l => l.Priority).OrderBy(p => p), loaders.Select(l => l.Priority));
            Assert.Contains(CaseLoader.MRxTgzCaseLoader, loaders);
            Assert.Contains(CaseLoader.MRxTsvCaseLoader, loaders);
            Assert.Contains(CaseLoader.HS1CaseLoader, loaders);
            // Exactly one MRxEnabler among the loaders.
            Assert.Single(loaders, l => l.GetType() == typeof(MRxEnabler));
        }

        /// <summary>
        /// Priority 0, and no candidates from FerretForCases. LoadIncidentCase throws Error when it
        /// is set and returns null otherwise; the LoadExternalCaseData overloads throw.
        /// </summary>
        class StubLoader : ICaseLoader
        {
            public Exception Error;
            public int Priority { get { return 0; } }
            public CaseCandidateCollection FerretForCases(string path, int level) { return new CaseCandidateCollection(); }
            public IIncidentCase LoadIncidentCase(string hic_file) { if (Error != null) throw Error; return null; }
            public bool LoadExternalCaseData(string data_store, string ext_path, string ext_file, string case_id, out string data_store_file) { throw new NotSupportedException(); }
            public bool LoadExternalCaseData(string data_store, string ext_path, string ext_file, string case_id, DateTime? overriding_start_time, out string data_store_file) { throw new NotSupportedException(); }
        }

        [Theory]
        [InlineData(null, true)]
        [InlineData("uncongenial", true)]
        [InlineData("other", false)]
        public void Load_PassesOverLoadersThatReturnNullOrAreUncongenial_AndStopsAtAnyOtherError(string error, bool loaded)
        {
            // Stores A.hic first, using the loaders as they are.
            Import();
            string hic = Path.Combine(mRoot, "store", "A.hic");
            ICaseLoader[] loaders = CaseLoader.CaseLoaders;
            ICaseLoader first = loaders[0];
            // Replaces element 0 of the array returned by CaseLoaders; finally puts the original
            // back so the stub does not reach other tests.
            loaders[0] = new StubLoader { Error = error == null ? null : error == "uncongenial" ? new UncongenialException("stub", "not mine") : (Exception)new InvalidOperationException() };
            try
            {
                // With null or an UncongenialException from the stub, a later loader still reads
                // the .hic as an MRx case. Any other exception ends the attempt with no MRx case.
                IIncidentCase ic = LocalFileDataStore.Load(hic);
                Assert.Equal(loaded, ic is MRxIncidentCase);
                // A fresh store over the same folder lists A only if the stub let the case load.
                Assert.Equal(loaded ? 1 : 0, Store().IncidentCaseCount);
            }
            finally
            {
                loaders[0] = first;
            }
        }

        [Fact]
        public void Load_OfAnIdAlreadyStored_RaisesAlreadyExist_AndKeepsTheStoredCase()
        {
            LocalFileDataStore store = Store();
            Assert.True(Candidate(Card("A", "A")).Load(store));
            string hic = Path.Combine(store.Path, "A.hic");
            Dictionary<string, string> stored = Members(hic);
            string other = Path.Combine(mRoot, "other");
            // A second card with the same id "A" but a single ECG sample.
            MRxCaseFolder.Write(other, "A", MRxCaseFolder.Evt("powerCycleOff", 0), null, new Wave("leadII", 0, 250, new short[] { 9 }));
            ICaseCandidate again = Candidate(other);
            again.SetTimestamp(DeviceStart);

            // Refused even though a start-time override is set on the candidate.
            Assert.Throws<AlreadyExistException>(() => again.Load(store));

            Assert.Equal(stored, Members(hic));
            // The stored case still has its 500 samples, so nothing from the second card got in.
            Assert.Equal(Ecg.Length, store.GetCase("A").ECGDataSegments.Single().NSamples);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StartTime_IsTheDeviceTime_OrTheLoadtimeOverrideKeptInAncillaryXml(bool set)
        {
            DateTime start = set ? new DateTime(2021, 5, 6, 7, 8, 9) : DeviceStart;
            LocalFileDataStore store = Store();
            ICaseCandidate candidate = Candidate(Card("A", "A"));
            // The override changes IncidentTimestamp, while IncidentTimestampByDevice stays the
            // device time.
            if (set) candidate.SetTimestamp(start);
            Assert.Equal(start, candidate.IncidentTimestamp);
            Assert.Equal(DeviceStart, candidate.IncidentTimestampByDevice);

            Assert.True(candidate.Load(store));

            IIncidentCase ic = store.GetCase("A");
            Assert.Equal(start, ic.Epoch);
            Assert.Equal(set ? TimestampType.LoadtimeOverride : TimestampType.DeviceInternal, ic.TypeOfTimeStamp);
            // Event times follow the chosen start: the shock is at start plus 100 ms, in either
            // case.
            Assert.Equal(start.AddMilliseconds(100), ((ShockEventCollection)ic.Events).Single().Timestamp);
            // An ancillary file inside the stored case is written only when an override was set.
            Assert.Equal(set, File.Exists(Path.Combine(store.Path, "A.hic", AncillaryFile.FileName)));
        }

        /// <summary>
        /// The wave holds 500 samples: 495 + 10 leaves 5 to read, and offsets of 500 or more read
        /// nothing.
        /// </summary>
        [Theory]
        [InlineData(0, 10, 10)]
        [InlineData(123, 50, 50)]
        [InlineData(495, 10, 5)]
        [InlineData(500, 10, 0)]
        [InlineData(600, 10, 0)]
        public void GetData_ReadsFromTheOffset_AndStopsAtTheEnd(int offset, int count, int read)
        {
            IECGDataSegment ecg = Import().ECGDataSegments.Single();
            int[] samples;
            // Two spare slots at the front, because the ref overload writes from index 2.
            int[] buffer = new int[count + 2];

            Assert.Equal(read, ecg.GetData(offset, count, out samples));
            Assert.Equal(read, ecg.GetData(offset, count, ref buffer, 2));

            IEnumerable<int> expected = Ecg.Skip(offset).Take(read).Select(s => (int)s);
            // Only the first read samples are compared, whatever length the returned array has.
            Assert.Equal(expected, samples.Take(read));
            Assert.Equal(expected, buffer.Skip(2).Take(read));
        }
    }
}
