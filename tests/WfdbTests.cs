/*
 * Exports incident cases to WFDB records and reads the output back byte by byte. Each test writes
 * a card folder with MRxCaseFolder, imports it into a LocalFileDataStore and runs WfdbSerializer
 * into the out folder. It then checks header lines through Hea, 16-bit samples through Dat and MIT
 * annotations through Annotations. xUnit builds a new instance for each test, so each test gets
 * its own GUID-named root, and Dispose removes it afterwards. Sample positions in the checks
 * follow from 250 samples per second: ms × 250 / 1000.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Wfdb;
using Wave = Zentevik.LanmeBex.DataSDK.Tests.MRxCaseFolder.Wave;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    public class WfdbTests : IDisposable
    {
        const int Rate = 250;
        /// <summary>
        /// A GUID-named root under the temp path; the imported stores and the export output all sit
        /// below it, so Dispose removes them together.
        /// </summary>
        readonly string mRoot = Path.Combine(Path.GetTempPath(), "WfdbTests_" + Guid.NewGuid().ToString("N"));
        readonly string mOut;

        public WfdbTests()
        {
            mOut = Path.Combine(mRoot, "out");
            Directory.CreateDirectory(mOut);
        }

        public void Dispose()
        {
            // An IOException from the delete is swallowed, so leftover files do not fail the test.
            try { Directory.Delete(mRoot, true); } catch (IOException) { }
        }

        static short[] Samples(int n, int seed)
        {
            // A straight ramp starting at seed − 400 and rising by 7 per sample, so any dropped or
            // shifted sample changes the comparison.
            return Enumerable.Range(0, n).Select(i => (short)(seed + 7 * i - 400)).ToArray();
        }

        /// <summary>
        /// At 250 samples per second, A's 500 samples span 2 s and B's 250 span 1 s, leaving a 1 s
        /// gap between them.
        /// </summary>
        static readonly short[] A = Samples(500, 1);    // 0..2000 ms
        static readonly short[] B = Samples(250, 900);  // 3000..4000 ms

        /// <summary>
        /// Events at 0, 1000, 2500 and 3800 ms fall on samples 0, 250, 625 and 950.
        /// </summary>
        static readonly string Events = MRxCaseFolder.Evt("powerCycleOn", 0) + MRxCaseFolder.Evt("padsOn", 1000)
            + MRxCaseFolder.Evt("energySelect", 2500, "<param type=\"energy\" value=\"150\" units=\"joules\"/>")
            + MRxCaseFolder.Evt("leadsOff", 3800);

        /// <summary>Writes an MRx card folder and imports it into a store under the test folder.</summary>
        IIncidentCase Load(string events, params Wave[] waves)
        {
            // A fresh subfolder per call lets one test import several cases without clashes.
            string dir = Path.Combine(mRoot, Guid.NewGuid().ToString("N")), card = Path.Combine(dir, "card");
            MRxCaseFolder.Write(card, events, waves);
            var store = new LocalFileDataStore(Path.Combine(dir, "store"));
            // Takes the first candidate in the card folder; each test writes one case per folder.
            ICaseCandidate candidate = Api.FindCaseCandidates(card, 0)[0];
            Assert.True(candidate.Load(store));
            return store.IncidentCases[0];
        }

        IIncidentCase TwoSegmentCase()
        {
            return Load(Events, new Wave("leadII", 0, Rate, A), new Wave("leadII", 3000, Rate, B));
        }

        /// <summary>The non-comment lines of a header.</summary>
        string[] Hea(string record)
        {
            // Drops lines starting with #, which are comment lines in a header.
            return File.ReadAllLines(Path.Combine(mOut, record + ".hea")).Where(l => !l.StartsWith("#")).ToArray();
        }

        short[] Dat(string file)
        {
            byte[] b = File.ReadAllBytes(Path.Combine(mOut, file));
            // Reads each pair of bytes as one Int16 in the machine's byte order, which on
            // little-endian hosts matches the format 16 signal files.
            return Enumerable.Range(0, b.Length / 2).Select(i => BitConverter.ToInt16(b, 2 * i)).ToArray();
        }

        class Anno { public long Sample; public int Code; public string Aux; }

        /// <summary>Reads an MIT annotation file: SKIP, CHN, SUB, NUM and AUX words folded into the annotations.</summary>
        List<Anno> Annotations(string file)
        {
            byte[] b = File.ReadAllBytes(Path.Combine(mOut, file));
            var list = new List<Anno>();
            long t = 0;
            for (int i = 0; i + 1 < b.Length;)
            {
                // Each 16-bit word holds a 6-bit code in its top bits and a 10-bit value below
                // them; 22 << 10 | 250 is code 22, 250 samples after the previous one. A zero word
                // ends the file.
                int w = BitConverter.ToUInt16(b, i), code = w >> 10, data = w & 0x3ff;
                i += 2;
                if (w == 0)
                    break;
                if (code == 59)
                {
                    // SKIP carries a 32-bit interval as two 16-bit words, high word first: the
                    // words 0 and 1250 add 1250 samples.
                    t += (BitConverter.ToUInt16(b, i) << 16) | BitConverter.ToUInt16(b, i + 2);
                    i += 4;
                }
                else if (code == 63)
                {
                    // AUX text of data bytes attaches to the annotation read just before it, and
                    // the position rounds up to an even count, so 5 bytes of text take 6.
                    list[list.Count - 1].Aux = Encoding.ASCII.GetString(b, i, data);
                    i += data + (data & 1);
                }
                else if (code < 59)
                {
                    // The value is the interval since the previous annotation, and t keeps the
                    // running sample time; codes 60 to 62 are passed over one word at a time.
                    t += data;
                    list.Add(new Anno { Sample = t, Code = code });
                }
            }
            return list;
        }

        [Fact]
        public void ExportOfLoadedCase_WritesHeadersSignalsAndAnnotations()
        {
            IIncidentCase ic = TwoSegmentCase();
            Assert.Equal(2, ic.ECGDataSegments.Count);

            // Serialize gets only the case, so the whole case is written, annotations included.
            new WfdbSerializer("case", mOut).Serialize(ic);

            string[] master = Hea("case_250");
            // 500 + 250 samples of data plus 250 for the second between A and B: 1000 in all.
            int n_samples = ic.ECGDataSegments.Sum(s => s.NSamples) + Rate;  // + the 1 s gap
            Assert.Equal("case_250/4 1 250 " + n_samples + " 03:04:05.000 02/01/2020", master[0]);
            // The master lists a zero-length layout segment, A with 500 samples, a "~ 250" filler
            // for the gap, and B; the /4 on its first line counts these four.
            Assert.Equal(new[] { "case_250_0 0", "case_250_1 500", "~ 250", "case_250_2 250" }, master.Skip(1));
            Assert.Equal("~ 0 200/mV 0 0 0 0 0 II", Hea("case_250_0")[1]);
            // B's own header starts 3 s after the master, matching B's start at 3000 ms, and
            // stores the signal in format 16 at 200 per mV.
            Assert.Equal(new[] { "case_250_2 1 250 250 03:04:08.000 02/01/2020", "case_250_2.II 16 200/mV 0 0 0 0 0 II" }, Hea("case_250_2"));
            Assert.Equal(A, Dat("case_250_1.II"));
            Assert.Equal(B, Dat("case_250_2.II"));

            List<Anno> annos = Annotations("case_250.annoDataSDK");
            Assert.Equal(1 + ic.Events.Count, annos.Count);  // the SDK note first
            Assert.All(annos, a => Assert.Equal(22, a.Code));
            // Every entry uses code 22; each event's aux text begins with "Evt" and the event
            // type, before the first colon.
            Assert.Equal(new long[] { 0, 0, 250, 625, 950 }, annos.Select(a => a.Sample));
            Assert.StartsWith("# ", annos[0].Aux);
            Assert.Equal(new[] { "Evt powerCycleOn", "Evt padsOn", "Evt energySelect", "Evt leadsOff" },
                annos.Skip(1).Select(a => a.Aux.Split(':')[0]));
        }

        [Fact]
        public void Export_WritesInvariantDates_UnderACultureWithOtherSeparators()
        {
            IIncidentCase ic = TwoSegmentCase();
            CultureInfo culture = CultureInfo.CurrentCulture;
            // German formatting uses other separators; the headers must still show the colon and
            // slash forms, and the finally block restores the culture so later code on this thread
            // is unaffected.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                new WfdbSerializer("case", mOut).Serialize(ic);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            Assert.EndsWith(" 03:04:05.000 02/01/2020", Hea("case_250")[0]);
            Assert.EndsWith(" 03:04:08.000 02/01/2020", Hea("case_250_2")[0]);
        }

        [Fact]
        public void Gaps_BeforeAndBetweenSegmentsAreNullSegments_SubSampleGapIsNone()
        {
            // The first wave starts at 1000 ms, not at 0.
            IIncidentCase ic = Load(Events, new Wave("leadII", 1000, Rate, Samples(250, 0)), new Wave("leadII", 3000, Rate, B));

            // With the second argument true, no annotation file is written, as the check below
            // confirms.
            new WfdbSerializer("case", mOut).Serialize(ic, true);

            // The derived range starts at 0, so the first second is a gap too.
            Assert.Equal(new[] { "case_250/5 1 250 1000 03:04:05.000 02/01/2020",
                "case_250_0 0", "~ 250", "case_250_1 250", "~ 250", "case_250_2 250" }, Hea("case_250"));
            Assert.False(File.Exists(Path.Combine(mOut, "case_250.annoDataSDK")));

            // 1 ms between the segments is a quarter sample at 250 Hz: no filler.
            ic = Load("", new Wave("leadII", 0, Rate, Samples(250, 0)), new Wave("leadII", 1001, Rate, B));
            new WfdbSerializer("near", mOut).Serialize(ic);
            Assert.Equal(new[] { "near_250/3 1 250 500 03:04:05.000 02/01/2020",
                "near_250_0 0", "near_250_1 250", "near_250_2 250" }, Hea("near_250"));
        }

        [Fact]
        public void TimeRange_CutsSegmentsAndEvents()
        {
            IIncidentCase ic = TwoSegmentCase();

            // The range from 1000 to 3500 ms keeps the second half of A, the gap and the first 500
            // ms of B: 250 + 250 + 125 = 625 samples, and the record now starts 1 s later.
            new WfdbSerializer("case", mOut).Serialize(ic, false, new TimeRange(1000, 3500));

            Assert.Equal(new[] { "case_250/4 1 250 625 03:04:06.000 02/01/2020",
                "case_250_0 0", "case_250_1 250", "~ 250", "case_250_2 125" }, Hea("case_250"));
            Assert.Equal(A.Skip(250), Dat("case_250_1.II"));
            Assert.Equal(B.Take(125), Dat("case_250_2.II"));
            List<Anno> annos = Annotations("case_250.annoDataSDK");
            // Positions now count from 1000 ms: padsOn is sample 0 and energySelect at 2500 ms is
            // sample 375, while powerCycleOn and leadsOff fall outside the range and are dropped.
            Assert.Equal(new long[] { 0, 0, 375 }, annos.Select(a => a.Sample));
            Assert.StartsWith("Evt padsOn", annos[1].Aux);
        }

        [Fact]
        public void AnnotationInterval_Over1023Samples_IsWrittenAsSkip()
        {
            // padsOn comes 5000 ms, that is 1250 samples, after powerCycleOn, more than the 1023 a
            // 10-bit interval can hold.
            IIncidentCase ic = Load(MRxCaseFolder.Evt("powerCycleOn", 0) + MRxCaseFolder.Evt("padsOn", 5000),
                new Wave("leadII", 0, Rate, A));

            new WfdbSerializer("case", mOut).Serialize(ic);

            byte[] b = File.ReadAllBytes(Path.Combine(mOut, "case_250.annoDataSDK"));
            // Finds the SKIP word, code 59 with a zero value, and checks the three words after it:
            // high word 0, low word 1250, then padsOn with interval 0 under code 22.
            int skip = Enumerable.Range(0, b.Length / 2).First(i => BitConverter.ToUInt16(b, 2 * i) == 59 << 10);
            Assert.Equal(new ushort[] { 0, 1250, 22 << 10 }, Enumerable.Range(skip + 1, 3).Select(i => BitConverter.ToUInt16(b, 2 * i)));
            Assert.Equal(new long[] { 0, 0, 1250 }, Annotations("case_250.annoDataSDK").Select(a => a.Sample));
        }
    }
}
