/*
 * Round-trips synthetic resting 12-lead records through the loader, the XLI decoder, the waveform
 * filters and the renderers. Record builds the XML text from sample arrays made by Leads, either
 * as raw base64 samples or as an XLI payload built by Xli and Literals. Xml and Data turn that
 * text into the stream or ITwelveLeadData that the code under test takes. Rendered output is
 * checked on PNG files written to a fresh temp folder, by counting dark pixels with Ink inside
 * rectangles given in millimetres at 100 dpi. Printing goes through a preview controller, and
 * other tests reach the same renderer through an imported case, a finished transfer file and an
 * on-screen control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Zentevik.LanmeBex.DataSDK.ECGRendering;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.MRx;
using Zentevik.LanmeBex.DataSDK.TwelveLead;
using Zentevik.LanmeBex.ECG12Rendering;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    public class TwelveLeadTests
    {
        /// <summary>
        /// Samples per second for every generated lead and filter input; Record writes it as
        /// samplespersecond and derives durationperchannel from it.
        /// </summary>
        const int Rate = 500;

        /// <summary>12 leads of n samples, each a tone of its own.</summary>
        static short[][] Leads(int n)
        {
            // Lead c is a sine of c + 1 Hz with peak 300, raised by 10·c, so no two leads are
            // equal and a swapped channel fails the comparisons; at 500 samples per second lead 0
            // repeats every 500 samples and lead 11 every 41.67.
            return Enumerable.Range(0, 12).Select(c => Enumerable.Range(0, n)
                .Select(i => (short)(300 * Math.Sin(2 * Math.PI * (c + 1) * i / Rate) + 10 * c)).ToArray()).ToArray();
        }

        /// <summary>A 1.04.02 record (3x4 + rhythm II) with one page per algorithm; filtered as bandwidth asks, else marked filtered.</summary>
        static string Record(short[][] leads, bool xli, string version = "1.04.02", int algs = 1, string bandwidth = null)
        {
            // The raw form lays the leads end to end, lead 0 first, each sample as the two bytes
            // BitConverter gives for a short.
            string wave = xli ? Xli(leads)
                : Convert.ToBase64String(leads.SelectMany(l => l.SelectMany(BitConverter.GetBytes)).ToArray());
            // One interpretation element per algorithm, typed PH0, PH1 and so on; the tests that
            // pass algs 2 expect a two-page report.
            string interp = string.Concat(Enumerable.Range(0, algs).Select(a => "<interpretation type=\"PH" + a
                + "\" criteriaversion=\"11\"><severity>routine</severity><statement><leftstatement>Sinus rhythm</leftstatement></statement></interpretation>"));
            // Everything but the waveform is fixed text, so the load test can check the patient,
            // measurement and statement fields against known values.
            return "<restingecgdata lang=\"eng\" locale=\"US\"><documentinfo><documentversion>" + version + "</documentversion></documentinfo>"
                + "<reportinfo><reportformat><waveformformat><mainwaveformformat nrow=\"3\" ncolumn=\"4\">I II III aVR aVL aVF V1 V2 V3 V4 V5 V6</mainwaveformformat>"
                + "<rhythmwaveformformat>II</rhythmwaveformformat></waveformformat></reportformat>"
                + "<reportgain><amplitudegain><overallgain>10</overallgain></amplitudegain></reportgain>"
                + (bandwidth == null ? "" : "<reportbandwidth>" + bandwidth + "</reportbandwidth>") + "</reportinfo>"
                + "<dataacquisition date=\"2020-01-02\" time=\"12:34:56\"><machine machineid=\"MRx-1\"/></dataacquisition>"
                + "<patient><generalpatientdata><patientid>123</patientid><name><lastname>Doe</lastname><firstname>Jane</firstname></name>"
                + "<age><years>50</years></age><sex>Female</sex></generalpatientdata></patient>"
                + "<internalmeasurements><globalmeasurements><heartrate>72</heartrate><qtcinterval>Indeterminate</qtcinterval></globalmeasurements></internalmeasurements>"
                + "<interpretations>" + interp + "</interpretations>"
                + string.Format("<waveforms><parsedwaveforms durationperchannel=\"{0}\" samplespersecond=\"{1}\" resolution=\"5\" numberofleads=\"12\" "
                    + "hipass=\"0.05\" lowpass=\"150\" donotfilter=\"{4}\"{2}>{3}</parsedwaveforms></waveforms></restingecgdata>",
                    leads[0].Length * 1000 / Rate, Rate, xli ? " compression=\"XLI\"" : "", wave, bandwidth == null);
        }

        /// <summary>XLI payload: III, aVR, aVL, aVF as residuals of I and II, second differences, every byte a literal code.</summary>
        static string Xli(short[][] leads)
        {
            // Clones the leads so that I, II and V1 to V6 keep their samples while III, aVR, aVL
            // and aVF are overwritten with residuals; the residuals read the untouched values
            // through leads, not s.
            short[][] s = leads.Select(l => (short[])l.Clone()).ToArray();
            for (int i = 0; i < s[0].Length; i++)
            {
                int l1 = leads[0][i], l2 = leads[1][i], l3 = leads[2][i];
                s[2][i] = (short)(l2 - l1 - l3);
                s[3][i] = (short)(-(l1 + l2) / 2 - leads[3][i]);
                s[4][i] = (short)((l1 - l3) / 2 - leads[4][i]);
                s[5][i] = (short)((l2 + l3) / 2 - leads[5][i]);
            }
            var payload = new MemoryStream();
            foreach (short[] x in s)
            {
                // Handles one lead at a time in lead order, appending its header and code stream
                // to payload.
                int n = x.Length;
                var stored = new short[n];
                stored[0] = x[0];
                stored[1] = x[1];
                // The first two stored values are the raw samples. From index 2 each is 2·x[i] −
                // x[i−1] − x[i+1] + 64, and the last is 64. For x = 10, 20, 35, 50 this gives 10,
                // 20, 2·35 − 20 − 50 + 64 = 64, then 64.
                for (int i = 2; i < n; i++)
                    stored[i] = (short)(i + 1 < n ? 2 * x[i] - x[i - 1] - x[i + 1] + 64 : 64);
                // All high bytes come first and then all low bytes, each byte a separate literal;
                // 301 samples therefore make 602 codes plus the end code.
                byte[] lzw = Literals(stored.Select(v => (byte)(v >> 8)).Concat(stored.Select(v => (byte)v)));
                // Each lead's header holds the code-stream length as a 4-byte int, a 2-byte 1 and
                // the 2-byte value 2·x[1] − x[0] − x[2]; the codes follow.
                payload.Write(BitConverter.GetBytes(lzw.Length), 0, 4);
                payload.Write(BitConverter.GetBytes((short)1), 0, 2);
                payload.Write(BitConverter.GetBytes((short)(2 * x[1] - x[0] - x[2])), 0, 2);
                payload.Write(lzw, 0, lzw.Length);
            }
            // Base64 of the concatenated per-lead blocks, the form that Record embeds and
            // DecodeCompressedData takes.
            return Convert.ToBase64String(payload.ToArray());
        }

        /// <summary>10-bit codes, most significant bit first, one per byte, then the end code.</summary>
        static byte[] Literals(IEnumerable<byte> bytes)
        {
            // Each input byte becomes a 10-bit code and 1023 is appended; acc holds the bits not
            // yet written and nbits counts them. For example, two bytes plus 1023 make 30 bits:
            // three full bytes, then six left-over bits that the final step shifts into a fourth
            // byte with two zero bits.
            var result = new List<byte>();
            int acc = 0, nbits = 0;
            foreach (int code in bytes.Select(b => (int)b).Concat(new[] { 1023 }))
            {
                acc = (acc << 10) | code;
                for (nbits += 10; nbits >= 8; nbits -= 8)
                    result.Add((byte)(acc >> (nbits - 8)));
                // Masking keeps only the nbits still unwritten, fewer than 8, so acc holds at most
                // 17 bits after the next shift.
                acc &= (1 << nbits) - 1;
            }
            // Left-aligns the remaining bits in one last byte, zero-padded on the right.
            if (nbits > 0)
                result.Add((byte)(acc << (8 - nbits)));
            return result.ToArray();
        }

        /// <summary>
        /// A new stream at position 0 on each call, so each load reads its own unread copy of the
        /// text.
        /// </summary>
        static Stream Xml(string record) { return new MemoryStream(Encoding.UTF8.GetBytes(record)); }

        /// <summary>
        /// The ITwelveLeadData that the renderer tests draw from, built by the renderer's own
        /// factory.
        /// </summary>
        static ITwelveLeadData Data(string record) { return TwelveLeadECGRenderer.CreateTwelveLeadData(Xml(record)); }

        static string TempDir()
        {
            // A GUID-named folder under the temp path, so runs do not share output; each test
            // deletes its folder at the end.
            string dir = Path.Combine(Path.GetTempPath(), "twelvelead-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Dark pixels in a rectangle given in mm, on an image of 100 dpi.</summary>
        static int Ink(Bitmap bmp, float x_mm, float y_mm, float w_mm, float h_mm)
        {
            // At 100 dpi one pixel is 0.254 mm, so millimetres become pixels by dividing by 0.254:
            // 92 mm from the left is pixel 362, and a 40 mm width is about 157 pixels.
            return Ink(bmp, Rectangle.FromLTRB((int)(x_mm / 0.254f), (int)(y_mm / 0.254f),
                (int)((x_mm + w_mm) / 0.254f), (int)((y_mm + h_mm) / 0.254f)));
        }

        static int Ink(Bitmap bmp, Rectangle r)
        {
            // Counts pixels whose HSL brightness is below 0.4; the right and bottom edges are
            // clamped to the bitmap, so only the part of the rectangle inside the image is
            // counted.
            int n = 0;
            for (int y = r.Top; y < Math.Min(bmp.Height, r.Bottom); y++)
                for (int x = r.Left; x < Math.Min(bmp.Width, r.Right); x++)
                    if (bmp.GetPixel(x, y).GetBrightness() < 0.4f)
                        n++;
            return n;
        }

        /// <summary>
        /// Records each page number passed to LeftField, so the print test can see which pages
        /// asked for a footer; the centre and right fields return null.
        /// </summary>
        class Footer : IHeaderFooter
        {
            public readonly List<int> Pages = new List<int>();
            public string LeftField(int page) { Pages.Add(page); return "footer"; }
            public string CenterField(int page) { return null; }
            public string RightField(int page) { return null; }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Load_DecodesPatientMeasurementsStatementsAndEverySample(bool xli)
        {
            // 5000 samples at 500 per second make a 10 s record.
            short[][] leads = Leads(5000);
            // The same record is loaded once with raw samples and once XLI-compressed; both must
            // give back every original sample of all 12 leads.
            IData12 data = Reader12.Load(Xml(Record(leads, xli)));

            Assert.NotNull(data);
            // The name comes back as last name, comma, first name, and the age as years with the
            // unit appended.
            Assert.Equal("Doe, Jane", data.Patient.PatientName);
            Assert.Equal("123", data.Patient.PatientID);
            Assert.Equal("50 years", data.Patient.Age);
            Assert.Equal("Female", data.Patient.Gender);
            Assert.Equal("72", data.Measurements.HR);
            Assert.Equal("Indeterminate", data.Measurements.Qtc);
            Assert.Equal("Sinus rhythm", data.Algs[0].Interpretations[0].LeftStatement);
            for (int c = 0; c < 12; c++)
                Assert.Equal(leads[c], data.ECGData.ChannelData(c).Data);
        }

        [Fact]
        public void Load_GivesTheLoadErrorForAnUnknownVersion()
        {
            // A documentversion of 9.99 makes Load return null and sets the static LastLoadError
            // to a message naming that version.
            Assert.Null(Reader12.Load(Xml(Record(Leads(500), false, "9.99"))));
            Assert.Equal("Unsupported schema version: 9.99", Reader12.LastLoadError);
        }

        [Fact]
        public void Load_GivesTheLoadErrorForARecordWithoutWaveforms()
        {
            string record = Record(Leads(500), false);
            // Keeps everything before the waveforms element and closes the root, so the XML still
            // parses but holds no samples.
            record = record.Substring(0, record.IndexOf("<waveforms>")) + "</restingecgdata>";
            Assert.Null(Reader12.Load(Xml(record)));
            Assert.NotNull(Reader12.LastLoadError);
        }

        [Fact]
        public void XliDecoding_RestoresEverySampleOfEveryLead()
        {
            // Random samples from −2000 to 1999 with a fixed seed of 7, so every run decodes the
            // same data; the leads do not agree with each other, so the III to aVF residuals are
            // far from zero.
            var rnd = new Random(7);
            short[][] leads = Enumerable.Range(0, 12).Select(c => Enumerable.Range(0, 301)
                .Select(i => (short)rnd.Next(-2000, 2000)).ToArray()).ToArray();
            // DecodeCompressedData takes the lead count and the base64 payload and returns one
            // sample array per lead.
            short[][] decoded = ECG12Encoder.DecodeCompressedData(12, Xli(leads));
            for (int c = 0; c < 12; c++)
                Assert.Equal(leads[c], decoded[c]);
        }

        [Theory]
        [InlineData("NoOp", 50, true)]
        [InlineData("Artifact", 10, true)]
        [InlineData("Line50", 50, false)]
        [InlineData("Line50", 60, true)]
        [InlineData("Line60", 60, false)]
        [InlineData("Line60", 50, true)]
        [InlineData("LP40", 10, true)]
        [InlineData("LP40", 100, false)]
        [InlineData("LP100", 40, true)]
        [InlineData("LP100", 200, false)]
        [InlineData("LP150", 60, true)]
        [InlineData("LP150", 240, false)]
        public void Filter_KeepsOrTakesOutATone(string filter, int tone_hz, bool kept)
        {
            IFilter f = Filter(filter);
            // Two seconds of a tone with peak 1000; the quarter-sample shift moves sample 0 off
            // the tone's zero crossing.
            short[] data = Enumerable.Range(0, 2 * Rate).Select(i => (short)(1000 * Math.Sin(2 * Math.PI * tone_hz * (i + 0.25) / Rate))).ToArray();
            double before = Rms(data);
            f.Apply(data);
            // The ratio of RMS after to RMS before, both taken over the middle samples; a kept
            // tone must stay above 0.8 and a removed one must fall below 0.1, so LP40, for
            // example, must pass 10 Hz and remove 100 Hz.
            double ratio = Rms(data) / before;
            Assert.True(kept ? ratio > 0.8 : ratio < 0.1, filter + " at " + tone_hz + " Hz: " + ratio);
        }

        static IFilter Filter(string name)
        {
            // Any name not listed, LP150 included, gives the LP150 filter.
            switch (name)
            {
                case "NoOp": return new NoOpFilter();
                case "Artifact": return new ArtifactFilter();
                case "Line50": return new LineFilter50Hz(Rate);
                case "Line60": return new LineFilter60Hz(Rate);
                case "LP40": return new LP40Filter(Rate);
                case "LP100": return new LP100Filter(Rate);
                default: return new LP150Filter(Rate);
            }
        }

        /// <summary>
        /// RMS of n/2 samples starting at index n/4; with 1000 samples that is indexes 250 to 749,
        /// which leaves out the filter's start-up at the edges.
        /// </summary>
        static double Rms(short[] data)
        {
            // The middle half, away from the ends.
            return Math.Sqrt(data.Skip(data.Length / 4).Take(data.Length / 2).Average(v => (double)v * v));
        }

        [Fact]
        public void Load_AppliesTheNotchTheRecordAsksFor()
        {
            // Every lead carries the same 50 Hz tone with peak 1000, so the notch alone decides
            // what is left.
            short[][] leads = Enumerable.Range(0, 12).Select(c => Enumerable.Range(0, 5000)
                .Select(i => (short)(1000 * Math.Sin(2 * Math.PI * 50 * (i + 0.25) / Rate))).ToArray()).ToArray();
            // Passing a bandwidth element also sets donotfilter to False, so the loader filters as
            // that element asks.
            IData12 data = Reader12.Load(Xml(Record(leads, false, bandwidth: "<notchfiltersetting>50</notchfiltersetting>")));
            // The filters that were applied are reported in ECGData.Filters, with the 50 Hz notch
            // first as "50~ ".
            Assert.StartsWith("50~ ", data.ECGData.Filters);
            // Once the notch is applied, lead 0 must drop below a tenth of its input RMS.
            Assert.True(Rms(data.ECGData.ChannelData(0).Data) < 0.1 * Rms(leads[0]));

            // Both notches cannot be applied together, so none is applied and none is reported.
            data = Reader12.Load(Xml(Record(leads, false, bandwidth: "<notchfiltersetting>50 60</notchfiltersetting>")));
            Assert.DoesNotContain("~", data.ECGData.Filters);
        }

        [Fact]
        public void ArtifactFilter_TakesOutASpike()
        {
            // A flat run of 100 with one sample of 3000 at index 10; after filtering, every sample
            // including the spike must read 100, so the flat part is left as it was.
            short[] data = Enumerable.Repeat((short)100, 20).ToArray();
            data[10] = 3000;
            new ArtifactFilter().Apply(data);
            Assert.All(data, v => Assert.Equal(100, v));
        }

        [Fact]
        public void CreateImage_WritesAPngOfTheReport()
        {
            string dir = TempDir();
            string file = Path.Combine(dir, "report.png");
            // At 100 dpi the image is 1050 pixels wide, about 266.7 mm at 0.254 mm per pixel.
            Assert.True(TwelveLeadECGRenderer.CreateImage(file, Data(Record(Leads(5000), false)), null, 100, ImageFormat.Png));
            using (var bmp = new Bitmap(file))
            {
                Assert.Equal(1050, bmp.Width);
                // Each millimetre rectangle covers one area of the report; any dark pixel shows
                // that the patient line, the measurements and the statements were drawn, and the
                // trace area must hold more than 1000 dark pixels.
                Assert.True(Ink(bmp, 92, 0, 40, 4) > 0, "patient line");
                Assert.True(Ink(bmp, 0, 17, 26, 20) > 0, "measurements");
                Assert.True(Ink(bmp, 32, 17, 150, 4) > 0, "statements");
                Assert.True(Ink(bmp, 0, 60, 250, 130) > 1000, "traces");
            }

            // ECG12LeadImage writes one file per page, putting the page number in place of {0}; a
            // record with two algorithms gives two pages, so page2.png must exist.
            var image = new ECG12LeadImage { Dpi = 100, FormatOfImage = ImageFormat.Png };
            image.Set12LeadSource(Xml(Record(Leads(5000), false, algs: 2)));
            Assert.Equal(2, image.RenderPages(Path.Combine(dir, "page{0}.png")));
            Assert.True(File.Exists(Path.Combine(dir, "page2.png")));
            // The recursive delete removes the folder together with every image written into it.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CreateImage_DrawsWhatAShortRecordHas()
        {
            string dir = TempDir();
            string file = Path.Combine(dir, "short.png");
            // 1000 samples last only 2 s; the check needs more than 500 dark pixels in a 60 × 100
            // mm area at the left of the trace area, so the short data must still produce traces
            // there.
            Assert.True(TwelveLeadECGRenderer.CreateImage(file, Data(Record(Leads(1000), false)), null, 100, ImageFormat.Png));
            using (var bmp = new Bitmap(file))
                Assert.True(Ink(bmp, 1, 60, 60, 100) > 500);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CreatePrintDocument_PrintsThePagesWithTheFooter()
        {
            var footer = new Footer();
            PrintDocument doc = TwelveLeadECGRenderer.CreatePrintDocument(Data(Record(Leads(5000), false, algs: 2)), footer, null);
            // PreviewPrintController collects the rendered pages instead of sending them to a
            // printer, so Print runs the whole page loop and GetPreviewPageInfo gives the page
            // count.
            var preview = new PreviewPrintController();
            doc.PrintController = preview;
            doc.Print();
            Assert.Equal(2, preview.GetPreviewPageInfo().Length);
            // Distinct merges repeated calls for the same page; what remains must be 1 then 2, so
            // pages are numbered from 1 in print order.
            Assert.Equal(new[] { 1, 2 }, footer.Pages.Distinct());
        }

        [Fact]
        public void CreateImage_RendersTheTwelveLeadOfAnImportedCaseButNotADeletedOneAndOfATransfer()
        {
            // card is the folder MRxCaseFolder.Write lays out as a device card; evt builds one
            // event whose fileName parameter names a 12-lead XML file.
            string dir = TempDir(), card = Path.Combine(dir, "card");
            Func<string, int, string, string> evt = (type, msecs, file) =>
                MRxCaseFolder.Evt(type, msecs, "<param type=\"fileName\" value=\"" + file + "\"/>");
            // b.xml is acquired at 200 ms and deleted at 300 ms, so only a.xml may remain among
            // the case's 12-lead ECGs; a 1 s flat lead II wave of 250 zero samples is written
            // alongside.
            MRxCaseFolder.Write(card, evt("ecg12LeadAcquired", 100, "a.xml") + evt("ecg12LeadAcquired", 200, "b.xml")
                + evt("ecg12LeadDeleted", 300, "b.xml"), new MRxCaseFolder.Wave("leadII", 0, 250, new short[250]));
            File.WriteAllText(Path.Combine(card, "a.xml"), Record(Leads(5000), false));
            File.WriteAllText(Path.Combine(card, "b.xml"), Record(Leads(5000), false));
            var store = new LocalFileDataStore(Path.Combine(dir, "store"));
            // Exactly one candidate must be found in the card folder, and loading it into the
            // store must succeed.
            Assert.True(Api.FindCaseCandidates(card, 0).Single().Load(store));

            ITwelveLeadECG ecg = store.GetCase(MRxCaseFolder.CaseId).TwelveLeadECGs.Single();
            Assert.Equal("a.xml", ecg.DataName);
            Assert.True(TwelveLeadECGRenderer.CreateImage(Path.Combine(dir, "case.png"), ecg, null, 100, ImageFormat.Png));

            // The same door takes a finished .tsx transfer of an MRx drop folder.
            string drop = Path.Combine(dir, "drop");
            Directory.CreateDirectory(drop);
            // The .tsx holds the record as MRxTransferTests.Transfer packs it, with an empty x.don
            // file beside it; the scan must then report exactly one transfer.
            File.WriteAllBytes(Path.Combine(drop, "x.tsx"), MRxTransferTests.Transfer(Encoding.UTF8.GetBytes(Record(Leads(5000), false))));
            File.WriteAllText(Path.Combine(drop, "x.don"), "");
            ITwelveLeadXfer xfer = new MRxBlueTooth(drop).ScanFor12LeadXfers().Single();
            Assert.True(TwelveLeadECGRenderer.CreateImage(Path.Combine(dir, "xfer.png"), xfer, null, 100, ImageFormat.Png));
            // Both the imported case and the transfer must produce traces: more than 1000 dark
            // pixels in the 250 × 100 mm area starting 90 mm down.
            foreach (string png in new[] { "case.png", "xfer.png" })
                using (var bmp = new Bitmap(Path.Combine(dir, png)))
                    Assert.True(Ink(bmp, 0, 90, 250, 100) > 1000, png);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Display_ShowsTheReportAndItsPageButtonsMoveBetweenPages()
        {
            // Display builds the report control inside the form; Show and DoEvents let the form
            // create and lay out its controls before they are inspected.
            using (var form = new Form { Width = 900, Height = 700 })
            {
                Control control = TwelveLeadECGRenderer.Display(form, Data(Record(Leads(5000), false, algs: 2)), true);
                form.Show();
                Application.DoEvents();
                // The page buttons are looked up by name among the control's children, so renaming
                // them breaks this lookup.
                Control next = control.Controls["NextPage"], previous = control.Controls["PreviousPage"];
                control.Refresh();
                // On the first of two pages only Next is visible.
                Assert.True(next.Visible && !previous.Visible);

                ((Button)next).PerformClick();
                control.Refresh();
                Assert.True(previous.Visible && !next.Visible);
                // DrawToBitmap renders the control off-screen at its own size; any dark pixel
                // shows that the second page drew something.
                using (var bmp = new Bitmap(control.Width, control.Height))
                {
                    control.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                    Assert.True(Ink(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height)) > 0);
                }
            }
        }
    }
}
