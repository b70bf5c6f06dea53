/*
 * Tests that MRx transfer files placed in a drop folder are found, imported and deleted. The
 * transfer files are gzipped tars (.tgz), encrypted transfers behind a routing header (.tsv, .tsx,
 * .tsr) and time-sync files (.tsy). The constructor writes one MRx card folder under a fresh
 * temporary root. The helpers turn that card into transfer files: Tgz packs and gzips its files,
 * Transfer adds the clear header and delimiter before encrypting a payload, and Drop writes the
 * result with a .don marker. Each test scans the drop folder through MRxBlueTooth or
 * Api.FindCaseCandidates and compares what it imports, through Content, with a case imported
 * straight from the card.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;
using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.MRx;
using Wave = Zentevik.LanmeBex.DataSDK.Tests.MRxCaseFolder.Wave;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    public class MRxTransferTests : IDisposable
    {
        /// <summary>
        /// Sent in clear ahead of the delimiter; the .tsv import test expects it to be kept in the
        /// stored case as RoutingHeader.xml.
        /// </summary>
        const string Header = "<routingHeader><destination>ward 3</destination></routingHeader>";
        /// <summary>
        /// Two events and one HR vital-sign record, so a card built from them gives Content four
        /// strings: two events, one trend and one ECG segment.
        /// </summary>
        static readonly string Events = MRxCaseFolder.Evt("powerCycleOn", 0)
            + "<vs label=\"HR\" msecs=\"1000\" units=\"bpm\"><meas measType=\"singleValue\" measState=\"Valid\" measValue=\"72\"/></vs>"
            + MRxCaseFolder.Evt("leadsOff", 1500);
        /// <summary>
        /// A new GUID per instance; xUnit makes a new instance for each test, so each test starts
        /// with its own card and an empty drop folder.
        /// </summary>
        readonly string mRoot = Path.Combine(Path.GetTempPath(), "MRxTransferTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// mCard is the card folder that every transfer is built from; mDrop is the folder the
        /// scans look in.
        /// </summary>
        readonly string mCard, mDrop;

        public MRxTransferTests()
        {
            mCard = Path.Combine(mRoot, "card");
            mDrop = Path.Combine(mRoot, "drop");
            // Drop writes straight into this folder, so it has to exist before any test runs.
            Directory.CreateDirectory(mDrop);
            // 500 samples of 3*i - 700 run from -700 to 797, which fits a short; at 250 samples
            // per second that is two seconds of lead II.
            MRxCaseFolder.Write(mCard, Events, new Wave("leadII", 0, 250, Enumerable.Range(0, 500).Select(i => (short)(3 * i - 700)).ToArray()));
        }

        public void Dispose()
        {
            // Only an IOException during cleanup is swallowed, so a file still held open does not
            // fail a test that already passed; other exceptions still surface.
            try { Directory.Delete(mRoot, true); } catch (IOException) { }
        }

        #region transfer files
        /// <summary>The card files as a gzipped tar, under prefix (with its directory entry), minus the files named in skip.</summary>
        byte[] Tgz(string prefix = "", params string[] skip)
        {
            var tar = new MemoryStream();
            // An empty prefix adds no directory entry; a prefix such as "MRx_0001/" first gets an
            // empty entry of type '5', a directory, and then prefixes every file name.
            if (prefix.Length != 0)
                TarEntry(tar, prefix, new byte[0], '5');
            // skip is matched against bare file names, so Tgz("", "Index.xml") leaves the card's
            // index out of the archive.
            foreach (string file in Directory.GetFiles(mCard).Where(f => !skip.Contains(Path.GetFileName(f))))
                TarEntry(tar, prefix + Path.GetFileName(file), File.ReadAllBytes(file), '0');
            // Two zero blocks of 512 bytes mark the end of a tar archive.
            tar.Write(new byte[1024], 0, 1024);
            return Gzip(tar.ToArray());
        }

        /// <summary>A tar header (name, octal size, type flag) and the data padded to 512 bytes.</summary>
        static void TarEntry(Stream tar, string name, byte[] data, char type)
        {
            var header = new byte[512];
            Encoding.ASCII.GetBytes(name).CopyTo(header, 0);
            // The size goes in octal into the 12-byte size field at offset 124, padded to 11
            // digits; 39 bytes become "00000000047".
            Encoding.ASCII.GetBytes(Convert.ToString(data.Length, 8).PadLeft(11, '0')).CopyTo(header, 124);
            // Offset 156 is the type flag: '0' for a regular file, '5' for a directory.
            header[156] = (byte)type;
            tar.Write(header, 0, 512);
            tar.Write(data, 0, data.Length);
            // Pads the data up to the next multiple of 512 bytes. For 39 bytes, (39 + 511) % 512 =
            // 38, so 473 zero bytes follow and 39 + 473 = 512. A length of 0 or 512 gets no
            // padding.
            tar.Write(new byte[511 - (data.Length + 511) % 512], 0, 511 - (data.Length + 511) % 512);
        }

        /// <summary>
        /// Wraps the tar bytes in gzip, for .tgz files and for payloads inside .tsr transfers.
        /// </summary>
        static byte[] Gzip(byte[] data)
        {
            var ms = new MemoryStream();
            // The GZipStream is disposed before ms.ToArray so that its last block and trailer are
            // in ms; ToArray still works on the closed MemoryStream.
            using (var gz = new GZipStream(ms, CompressionMode.Compress))
                gz.Write(data, 0, data.Length);
            return ms.ToArray();
        }

        /// <summary>Routing header, the delimiter line, then the payload encrypted with the MRx key.</summary>
        internal static byte[] Transfer(byte[] payload, string delimiter = "\r\n-- File Delimiter --\r\n")
        {
            var ms = new MemoryStream();
            // The header and delimiter are written as plain ASCII. Passing a bare "\r\n" as
            // delimiter gives a transfer that the scan must reject.
            byte[] head = Encoding.ASCII.GetBytes(Header + delimiter);
            ms.Write(head, 0, head.Length);
            // Only the payload is encrypted. The .tsx test shows it coming back zero-padded to a
            // multiple of 8 bytes, the Blowfish block size.
            using (var writer = new MRxBlowfishEncryptionWriter(ms))
                writer.Write(payload, 0, payload.Length);
            return ms.ToArray();
        }

        /// <summary>Writes a file into the drop folder, and its .don unless the transfer is unfinished.</summary>
        string Drop(string name, byte[] data, bool done = true)
        {
            string path = Path.Combine(mDrop, name);
            File.WriteAllBytes(path, data);
            if (done)
                File.WriteAllText(Path.ChangeExtension(path, ".don"), "");
            return path;
        }

        /// <summary>
        /// A fresh store folder on each call, so two imports of the same case id in one test do not
        /// meet in one store.
        /// </summary>
        string NewStore()
        {
            return Path.Combine(mRoot, "store" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Loads the candidate into a new store, requires Load to return true, and reads the case
        /// back by the card's case id.
        /// </summary>
        IIncidentCase Import(ICaseCandidate candidate)
        {
            var store = new LocalFileDataStore(NewStore());
            Assert.True(candidate.Load(store));
            return store.GetCase(MRxCaseFolder.CaseId);
        }

        /// <summary>Events, trends and ECG samples of a case, as text to compare.</summary>
        static string[] Content(IIncidentCase ic)
        {
            // Events become "type@ms" and trends "class name@ms", so two imports compare equal
            // only if they hold the same records at the same offsets.
            return ic.Events.Select(e => e.TypeOfEvent + "@" + e.Milliseconds)
                .Concat(ic.TrendingData.Select(t => t.GetType().Name + "@" + t.Milliseconds))
                .Concat(ic.ECGDataSegments.Select(s =>
                {
                    int[] data;
                    // Reads the whole segment, so the ECG string holds the start time, sample rate
                    // and lead id followed by every sample, for example 250 and then -700,-697,...
                    s.GetData(0, s.NSamples, out data);
                    return string.Join(",", new[] { s.StartTime, s.SampleRate, s.LeadID }.Concat(data));
                })).ToArray();
        }
        #endregion

        [Fact]
        public void Find_OffersEachFinishedTgzAndTsvOnce()
        {
            // Of the four drops, only a.tgz and c.tsv have a .don, so only they may be offered,
            // each as its own candidate type.
            Drop("a.tgz", Tgz());
            Drop("b.tgz", Tgz(), false);
            Drop("c.tsv", Transfer(Tgz()));
            Drop("d.tsv", Transfer(Tgz()), false);

            Assert.Equal(new[] { "a.tgz MRxCaseCandidateTgz", "c.tsv MRxCaseCandidateTsv" },
                Api.FindCaseCandidates(mDrop, 0).Select(c => c.CaseFile + " " + c.GetType().Name).OrderBy(s => s));
            var drop = new MRxBlueTooth(mDrop);
            // The incident scan yields only the .tgz and the periodic-vitals scan yields only the
            // .tsv.
            ICaseCandidate tgz = drop.ScanForIncidentCases().Single(), tsv = drop.ScanForPeriodicVitals().Single();
            Assert.Equal(new[] { "a.tgz", "c.tsv" }, new[] { tgz.CaseFile, tsv.CaseFile });
            Assert.Equal(MRxCaseFolder.CaseId, tgz.CandidateId);
            // The .tsv candidate reports the card's real start time as its device timestamp.
            Assert.Equal(DateTime.Parse(MRxCaseFolder.RealStartTime), tsv.IncidentTimestampByDevice);
        }

        [Fact]
        public void Import_TgzWithAFolderPrefixLoadsLikeTheCard()
        {
            // The archive holds a directory entry and then every card file under MRx_0001/; the
            // import must ignore the prefix.
            Drop("a.tgz", Tgz("MRx_0001/"));
            // The card folder imported directly is the baseline that the transfer import must
            // match.
            string[] card = Content(Import(Api.FindCaseCandidates(mCard, 0).Single()));

            IIncidentCase ic = Import(new MRxBlueTooth(mDrop).ScanForIncidentCases().Single());

            Assert.IsType<MRxIncidentCase>(ic);
            Assert.Equal(DateTime.Parse(MRxCaseFolder.RealStartTime), ic.Epoch);
            // Four strings: two events, the HR trend and the single ECG segment.
            Assert.Equal(4, card.Length);
            Assert.Equal(card, Content(ic));
        }

        [Fact]
        public void Import_TsvAlsoKeepsTheRoutingHeader()
        {
            Drop("c.tsv", Transfer(Tgz()));
            string store = NewStore();

            Assert.True(new MRxBlueTooth(mDrop).ScanForPeriodicVitals().Single().Load(new LocalFileDataStore(store)));

            IHicReader hic = HicUtility.GetReader(Path.Combine(store, MRxCaseFolder.CaseId + ".hic"));
            // An ordinal sort puts the capitalized names before "ecg1.dat"; the stored .hic holds
            // the card files plus the routing header.
            Assert.Equal(new[] { "ECGWaveList.xml", "Events.xml", "Index.xml", "RoutingHeader.xml", "ecg1.dat" }, hic.MemberNames.OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(Content(Import(Api.FindCaseCandidates(mCard, 0).Single())), Content(new LocalFileDataStore(store).GetCase(MRxCaseFolder.CaseId)));
        }

        [Fact]
        public void Import_TsyMovesTheStartTimeByTheClockGap()
        {
            Drop("a.tgz", Tgz());
            // The device clock reads 12:00:00 in the .tsy file.
            File.WriteAllText(Path.Combine(mDrop, "a.tsy"), "<timeSync><currentTime>2021-06-01T12:00:00</currentTime></timeSync>");
            // The file's write time is 12:01:30, a 90-second gap, so the test expects the start
            // time to move 90 s later and the timestamp type to become LoadtimeOverride.
            File.SetLastWriteTime(Path.Combine(mDrop, "a.tsy"), new DateTime(2021, 6, 1, 12, 1, 30));

            IIncidentCase ic = Import(new MRxBlueTooth(mDrop).ScanForIncidentCases().Single());

            Assert.Equal(DateTime.Parse(MRxCaseFolder.RealStartTime).AddSeconds(90), ic.Epoch);
            Assert.Equal(TimestampType.LoadtimeOverride, ic.TypeOfTimeStamp);
        }

        [Fact]
        public void Import_DelayedTsyLeavesTheStartTime()
        {
            Drop("a.tgz", Tgz());
            // With attemptDelayed on the clock value, the import leaves the device start time
            // alone.
            File.WriteAllText(Path.Combine(mDrop, "a.tsy"), "<timeSync><currentTime attemptDelayed=\"30\">2021-06-01T12:00:00</currentTime></timeSync>");

            Assert.Equal(DateTime.Parse(MRxCaseFolder.RealStartTime), Import(Api.FindCaseCandidates(mDrop, 0).Single()).Epoch);
        }

        [Fact]
        public void TwelveLead_ScanGivesBackTheEncryptedDocuments()
        {
            byte[] doc = Encoding.UTF8.GetBytes("<restingecgdata>twelve</restingecgdata>");
            var tar = new MemoryStream();
            // The tar for the .tsr holds the 12-lead document and a second entry that must not
            // come back from the scan.
            TarEntry(tar, "ecg/12lead.xml", doc, '0');
            TarEntry(tar, "ecg/other.xml", new byte[] { 1, 2 }, '0');
            tar.Write(new byte[1024], 0, 1024);
            Drop("x.tsx", Transfer(doc));
            Drop("y.tsr", Transfer(Gzip(tar.ToArray())));
            // z.tsx has no .don, so the scan must not list it.
            Drop("z.tsx", Transfer(doc), false);

            var xfers = new MRxBlueTooth(mDrop).ScanFor12LeadXfers().OrderBy(x => x.DataName).ToList();

            Assert.Equal(new[] { "x.tsx", "y.tsr" }, xfers.Select(x => Path.GetFileName(x.DataName)));
            // The document is 39 bytes, and 8 - 39 % 8 = 1, so the .tsx is expected back as 40
            // bytes, padding included.
            byte[] padded = doc.Concat(new byte[8 - doc.Length % 8]).ToArray();
            Assert.Equal(padded, ReadAll(xfers[0].DataStream));
            // The .tsr yields the 12lead.xml entry's exact bytes, with no padding.
            Assert.Equal(doc, ReadAll(xfers[1].DataStream));
        }

        /// <summary>
        /// Reads a stream to the end and disposes it.
        /// </summary>
        static byte[] ReadAll(Stream s)
        {
            using (s)
            {
                var ms = new MemoryStream();
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        [Fact]
        public void Delete_RemovesTheTransferFiles()
        {
            Drop("a.tgz", Tgz());
            // An empty .tsy next to a.tgz; deleting the .tgz candidate must also remove this file
            // and the .don.
            File.WriteAllText(Path.Combine(mDrop, "a.tsy"), "");
            Drop("x.tsx", Transfer(new byte[8]));
            // These payloads only need to be listed by the 12-lead scan, because the final check
            // expects every file in the folder to be gone.
            Drop("y.tsr", Transfer(new byte[8]));
            var drop = new MRxBlueTooth(mDrop);

            drop.DeleteFiles(drop.ScanForIncidentCases().Single());
            foreach (ITwelveLeadXfer xfer in drop.ScanFor12LeadXfers())
                drop.DeleteFiles(xfer);

            Assert.Empty(Directory.GetFiles(mDrop));
        }

        [Fact]
        public void Delete_RefusesACardCandidate()
        {
            var drop = new MRxBlueTooth(mDrop);

            // The candidate comes from the card folder and not from this drop folder, so
            // DeleteFiles must refuse it.
            Assert.Throws<ArgumentException>(() => drop.DeleteFiles(Api.FindCaseCandidates(mCard, 0).Single()));
        }

        [Fact]
        public void Find_SkipsArchivesWithoutAnMRxIndex()
        {
            // Each of these four drops breaks a different rule: no Index.xml, no index inside the
            // encrypted transfer, a missing delimiter line, and bytes that are not gzip.
            Drop("noindex.tgz", Tgz("", "Index.xml"));
            Drop("noindex.tsv", Transfer(Tgz("", "Index.xml")));
            Drop("nodelimiter.tsv", Transfer(Tgz(), "\r\n"));
            Drop("garbage.tgz", new byte[] { 1, 2, 3 });
            string index = Path.Combine(mCard, "Index.xml");
            // Changing the device name in the card's index after the earlier drops were built
            // means only the other.* files carry an index for a different device.
            File.WriteAllText(index, File.ReadAllText(index).Replace("LanmeBex MRx", "LanmeBex FR3"));
            Drop("other.tgz", Tgz());
            Drop("other.tsv", Transfer(Tgz()));

            var drop = new MRxBlueTooth(mDrop);
            Assert.Empty(drop.ScanForIncidentCases());
            Assert.Empty(drop.ScanForPeriodicVitals());
            Assert.Empty(Api.FindCaseCandidates(mDrop, 0));
        }

        [Fact]
        public void Import_RefusesAnArchiveMissingAListedFile()
        {
            // The archive lacks ecg1.dat, although the card's files still expect it.
            Drop("a.tgz", Tgz("", "ecg1.dat"));
            string store = NewStore();
            ICaseCandidate candidate = new MRxBlueTooth(mDrop).ScanForIncidentCases().Single();

            var ex = Assert.ThrowsAny<LanmeBexException>(() => candidate.Load(new LocalFileDataStore(store)));
            Assert.Contains("[ecg1.dat] does not exist", ex.Message);
            // The failed load must not leave a .hic behind in the store.
            Assert.False(File.Exists(Path.Combine(store, MRxCaseFolder.CaseId + ".hic")));
        }
    }
}
