/*
 * Builds XL incidents as SCPLite section files and checks how case discovery, import into a local
 * store and loading read them. XLCase collects events through its chained methods into an
 * in-memory stream. Its Write method lays out the index (.s00), tag (.s01), sample (.806) and
 * event (.823) sections and returns the index path. ImportAndLoad finds the single candidate in a
 * folder, imports it into a fresh store and fetches the case by its serial-incident id. Every
 * sample written equals its index in the file, and loaded segments run at 200 samples per second,
 * so expected values follow from ms × 200 / 1000.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.XL;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    public class XLTests
    {
        /// <summary>Writes the SCPLite section files of one XL incident (little-endian).</summary>
        class XLCase
        {
            /// <summary>
            /// These defaults describe one case; tests change them with object initializers before
            /// calling Write.
            /// </summary>
            public string Model = "Heartstream XL";
            public string Serial = "SN9";
            public string Incident = "7";
            public int ElapsedMs = 10000;
            public int NSamples = 2000;
            /// <summary>Index entries written besides the case's own four files.</summary>
            public List<KeyValuePair<ushort, string>> Extra = new List<KeyValuePair<ushort, string>>();
            /// <summary>
            /// Events build up here in call order, and Write copies the whole stream into the .823
            /// section, so every event must be added before Write.
            /// </summary>
            readonly MemoryStream mEvents = new MemoryStream();

            /// <summary>
            /// Matches the candidate id and the store case id, "SN9-7" for the defaults.
            /// </summary>
            public string Id { get { return Serial + "-" + Incident; } }

            /// <summary>
            /// Each event record is a 2-byte id, a 2-byte length that counts the 4-byte time plus
            /// the payload, the time in ms as 4 bytes, then the payload, all little-endian through
            /// BinaryWriter; returning this allows chaining.
            /// </summary>
            public XLCase Event(ushort id, int msec, params byte[] payload)
            {
                // A new BinaryWriter on each call shares the same stream, whose position stays at
                // its end, so each event follows the earlier ones.
                var w = new BinaryWriter(mEvents);
                w.Write(id);
                w.Write((short)(4 + payload.Length));
                w.Write(msec);
                w.Write(payload);
                return this;
            }

            /// <summary>Start of an ECG segment: type 0, lead, sample index.</summary>
            public XLCase Sos(int msec, short lead, int sample_index)
            {
                return Event(0, msec, Bytes(w => { w.Write((byte)0); w.Write(lead); w.Write(sample_index); }));
            }

            public XLCase Shock(int msec, short energy, short impedance)
            {
                // Writes the bytes 0 and 1, a zero short, the energy and impedance as shorts, and
                // three zero bytes.
                return Event(1, msec, Bytes(w => { w.Write((byte)0); w.Write((byte)1); w.Write((short)0); w.Write(energy); w.Write(impedance); w.Write(new byte[3]); }));
            }

            /// <summary>
            /// Event 22 with the single payload byte 3.
            /// </summary>
            public XLCase PowerOff(int msec) { return Event(22, msec, 3); }

            /// <summary>
            /// Event 32, carrying the new lead as a 2-byte value.
            /// </summary>
            public XLCase LeadChange(int msec, short lead) { return Event(32, msec, BitConverter.GetBytes(lead)); }

            public string Write(string dir, string name)
            {
                Directory.CreateDirectory(dir);
                // The index lists the section id and file name of each file, the case's own four
                // first and then Extra, so Extra can name any path.
                var index = new List<KeyValuePair<ushort, string>>
                {
                    Entry(0, name + ".s00"), Entry(1, name + ".s01"), Entry(806, name + ".806"), Entry(823, name + ".823")
                };
                index.AddRange(Extra);
                File.WriteAllBytes(Path.Combine(dir, name + ".s00"), Section(0, w =>
                {
                    // Each entry is the 2-byte id followed by the NUL-terminated ASCII file name.
                    foreach (var e in index) { w.Write(e.Key); w.Write(Encoding.ASCII.GetBytes(e.Value + "\0")); }
                }));
                File.WriteAllBytes(Path.Combine(dir, name + ".s01"), Section(1, w =>
                {
                    // Each tag is a tag byte, a 2-byte length and the data; tag 200 carries the
                    // incident, tag 14 the serial and model after 15 leading bytes, and tag 201
                    // the elapsed ms.
                    Tag(w, 25, new byte[] { 0xE8, 0x07, 1, 2 });
                    Tag(w, 26, new byte[] { 10, 0, 0 });
                    Tag(w, 200, Encoding.ASCII.GetBytes(Incident));
                    Tag(w, 14, new byte[] { 1, 2, 3 }.Concat(new byte[12]).Concat(Encoding.ASCII.GetBytes(Serial + "\0" + Model)).ToArray());
                    Tag(w, 201, BitConverter.GetBytes(ElapsedMs));
                    Tag(w, 255, new byte[0]);
                }));
                File.WriteAllBytes(Path.Combine(dir, name + ".806"), Section(806, w =>
                {
                    // Two 2-byte header values, then NSamples samples whose value is their index,
                    // 0 to 1999 by default.
                    w.Write((ushort)2500);
                    w.Write((ushort)5000);
                    for (int i = 0; i < NSamples; i++) w.Write((short)i);
                }));
                File.WriteAllBytes(Path.Combine(dir, name + ".823"), Section(823, w => w.Write(mEvents.ToArray())));
                return Path.Combine(dir, name + ".s00");
            }

            static KeyValuePair<ushort, string> Entry(ushort id, string fn) { return new KeyValuePair<ushort, string>(id, fn); }

            static void Tag(BinaryWriter w, byte tag, byte[] data)
            {
                w.Write(tag);
                w.Write((ushort)data.Length);
                w.Write(data);
            }

            static byte[] Bytes(Action<BinaryWriter> body)
            {
                var ms = new MemoryStream();
                body(new BinaryWriter(ms));
                return ms.ToArray();
            }

            static byte[] Section(ushort id, Action<BinaryWriter> body)
            {
                byte[] data = Bytes(body);
                // Every section gets a 16-byte header: a zero ushort, the section id, the total
                // length including the header as an int, and 8 zero bytes; a 100-byte body gives a
                // length of 116.
                return Bytes(w => { w.Write((ushort)0); w.Write(id); w.Write(16 + data.Length); w.Write(new byte[8]); w.Write(data); });
            }
        }

        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "xl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Imports the one candidate found in dir into a new store and loads it back.</summary>
        static IIncidentCase ImportAndLoad(string dir, string id)
        {
            // Each call makes its own store folder under the temp path.
            var store = new LocalFileDataStore(TempDir());
            Assert.True(Api.FindCaseCandidates(dir, 0).Single().Load(store));
            return store.GetCase(id);
        }

        [Fact]
        public void Find_OffersOneCandidatePerXLIndex()
        {
            string dir = TempDir();
            new XLCase().Write(dir, "a");
            // Three cases in one folder, told apart by model and serial.
            new XLCase { Model = "Semi-AED", Serial = "SN8" }.Write(dir, "b");
            new XLCase { Model = "Heartstream FR", Serial = "SN7" }.Write(dir, "c");

            var found = Api.FindCaseCandidates(dir, 0).OrderBy(c => c.CandidateId).ToList();

            // Only two candidates come back, so case c is not offered; ordering by id puts SN8
            // first, and b reports a model other than the one written into its tags.
            Assert.Equal(new[] { "SN8-7", "SN9-7" }, found.Select(c => c.CandidateId));
            Assert.Equal("Heartstream XLT", found[0].DeviceInfo.Model);
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), found[1].IncidentTimestampByDevice);
        }

        [Fact]
        public void Import_WritesTheIndexedFilesIntoTheStore()
        {
            string dir = TempDir(), store = TempDir();
            new XLCase().Write(dir, "c");
            ICaseCandidate candidate = Api.FindCaseCandidates(dir, 0).Single();

            Assert.True(candidate.Load(new LocalFileDataStore(store)));

            // The store keeps the import as a .hic archive named after the case id, holding each
            // indexed file under its own name.
            string hic = Path.Combine(store, "SN9-7.hic");
            Assert.True(HicUtility.Exists(hic));
            Assert.Equal(new[] { "c.806", "c.823", "c.s00", "c.s01" }, HicUtility.GetReader(hic).MemberNames.OrderBy(n => n));
        }

        [Fact]
        public void Import_RefusesAMissingListedFile()
        {
            string dir = TempDir(), store = TempDir();
            new XLCase().Write(dir, "c");
            ICaseCandidate candidate = Api.FindCaseCandidates(dir, 0).Single();
            // The file is deleted after discovery, so the candidate still lists it and the failure
            // appears only during Load.
            File.Delete(Path.Combine(dir, "c.806"));

            var ex = Assert.Throws<UncongenialException>(() => candidate.Load(new LocalFileDataStore(store)));
            Assert.Contains("for member [c.806] does not exist", ex.Message);
            // A refused import leaves the store folder empty.
            Assert.Empty(Directory.GetFileSystemEntries(store));
        }

        [Fact]
        public void Load_GivesEventsAndEcgCutAtPowerOff()
        {
            string dir = TempDir();
            // ECG starts at 0 ms on lead 2 from sample index 0, a shock comes at 2000 ms and power
            // off at 6000 ms; the file holds 2000 samples.
            new XLCase().Sos(0, 2, 0).Shock(2000, 150, 80).PowerOff(6000).Write(dir, "c");

            IIncidentCase ic = ImportAndLoad(dir, "SN9-7");

            Assert.IsType<XLIncidentCase>(ic);
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), ic.Epoch);
            Assert.Equal("SN9", ic.DeviceInfo.SerialNumber);
            Assert.Equal(new List<MonitorEventType> { MonitorEventType.ecgStart, MonitorEventType.shockDelivered, MonitorEventType.powerCycleOff },
                         ic.Events.Select(e => e.TypeOfEvent).ToList());
            var shock = (IShockEvent)ic.Events[1];
            Assert.Equal(2000, shock.Milliseconds);
            Assert.Equal(150, shock.Energy.Value);
            Assert.Equal(80, shock.Impedance.Value);

            IECGDataSegment seg = ic.ECGDataSegments.Single();
            // 6000 ms at 200 per second is 1200 samples, so the segment stops at power off, ending
            // at 6000 ms, although 2000 samples exist.
            Assert.Equal(new[] { 0, 200, 1200, 2, 6000 }, new[] { seg.StartTime, seg.SampleRate, seg.NSamples, seg.LeadID, seg.EndTime });
            Assert.Equal(0.0025m, seg.LSBUnit);
            int[] data;
            // Asking for 5 samples from index 1197 returns 3, the number actually read, and the
            // two places past the end stay 0.
            Assert.Equal(3, seg.GetData(1197, 5, out data));
            Assert.Equal(new[] { 1197, 1198, 1199, 0, 0 }, data);
        }

        [Fact]
        public void Events_AreInTimeOrder_AlsoWhenTheEcgIsReadFirst()
        {
            string dir = TempDir();
            // The shock is added before the ECG start, so the event section is out of time order,
            // yet the loaded events must come back sorted.
            new XLCase().Shock(2000, 150, 80).Sos(0, 2, 0).PowerOff(6000).Write(dir, "c");

            IIncidentCase ic = ImportAndLoad(dir, "SN9-7");

            Assert.Single(ic.ECGDataSegments);
            Assert.Equal(new[] { 0, 2000, 6000 }, ic.Events.Select(e => e.Milliseconds));
        }

        [Fact]
        public void Load_ReadsASegmentFromItsSampleIndex()
        {
            string dir = TempDir();
            // The incident runs on past the samples, so the file caps the last segment.
            new XLCase { ElapsedMs = 20000 }.Sos(0, 2, 0).Sos(6000, 1, 1000).Write(dir, "c");

            var segs = ImportAndLoad(dir, "SN9-7").ECGDataSegments;

            // The first segment ends at the next one's sample index, giving 1000 samples rather
            // than 6000 ms × 200 = 1200; the second reads indexes 1000 to 1999, so its data starts
            // at 1000.
            Assert.Equal(new[] { 1000, 1000 }, segs.Select(s => s.NSamples));
            Assert.Equal(new[] { 2, 1 }, segs.Select(s => s.LeadID));
            int[] data;
            segs[1].GetData(0, 2, out data);
            Assert.Equal(new[] { 1000, 1001 }, data);
        }

        [Fact]
        public void Load_CutsASegmentAtALeadChange()
        {
            string dir = TempDir();
            // The change at 1000 ms names the lead already in use and cuts nothing; only the
            // change to lead 1 at 2500 ms starts a new segment.
            new XLCase().Sos(0, 2, 0).LeadChange(1000, 2).LeadChange(2500, 1).Write(dir, "c");

            var segs = ImportAndLoad(dir, "SN9-7").ECGDataSegments;

            Assert.Equal(new[] { 0, 2500 }, segs.Select(s => s.StartTime));
            // 2500 ms at 200 per second gives 500 samples; the second segment runs from sample
            // index 500 to the end of the 10 s incident, 1500 samples, and its first value is 500.
            Assert.Equal(new[] { 500, 1500 }, segs.Select(s => s.NSamples));
            Assert.Equal(new[] { 2, 1 }, segs.Select(s => s.LeadID));
            int[] data;
            segs[1].GetData(0, 1, out data);
            Assert.Equal(500, data[0]);
        }

        [Fact]
        public void Import_RefusesAnIndexEntryOutsideTheCaseFolder()
        {
            string root = TempDir(), store = TempDir();
            // The target file really exists beside the case folder, so the refusal comes from
            // where the path points.
            File.WriteAllBytes(Path.Combine(root, "outside.810"), new byte[16]);
            var xl = new XLCase();
            // The extra index entry climbs out of the case folder with "..".
            xl.Extra.Add(new KeyValuePair<ushort, string>(810, Path.Combine("..", "outside.810")));
            xl.Write(Path.Combine(root, "case"), "c");
            ICaseCandidate candidate = Api.FindCaseCandidates(Path.Combine(root, "case"), 0).Single();

            var ex = Assert.Throws<UncongenialException>(() => candidate.Load(new LocalFileDataStore(store)));
            Assert.Contains("is not inside", ex.Message);
            Assert.Empty(Directory.GetFileSystemEntries(store));
        }
    }
}
