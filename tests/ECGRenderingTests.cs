using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zentevik.LanmeBex.DataSDK.ECGRendering;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    /// <summary>
    /// An MRx case written, imported and loaded once: lead II on channel 1 at 250 Hz, a square
    /// wave of +1 mV then -1 mV every second, in two segments (0-8 s and 12-16 s), and two marks.
    /// </summary>
    public sealed class ECGCaseFixture : IDisposable
    {
        public const int SampleRate = 250;
        private readonly string mRoot = Path.Combine(Path.GetTempPath(), "ecgrender-" + Guid.NewGuid().ToString("N"));
        public readonly IIncidentCase Case;

        /// <summary>Sample value in mV at msec: +1 in the first half of each second, -1 in the second.</summary>
        public static float MilliVoltsAt(int msec)
        {
            return msec % 1000 < 500 ? 1f : -1f;
        }

        public ECGCaseFixture()
        {
            string mark = "<param type=\"eventName\" value=\"A\"/>";
            MRxCaseFolder.Write(Path.Combine(Path.Combine(mRoot, "cards"), MRxCaseFolder.CaseId),
                MRxCaseFolder.Evt("powerCycleOn", 0) + MRxCaseFolder.Evt("mark", 3000, mark) + MRxCaseFolder.Evt("mark", 14000, mark),
                Wave(0, 8000), Wave(12000, 16000));
            IDataStore store = new LocalFileDataStore(Path.Combine(mRoot, "store"));
            foreach (ICaseCandidate candidate in Api.FindCaseCandidates(Path.Combine(mRoot, "cards"), 1))
            {
                Assert.True(candidate.Load(store));
            }
            store.Refresh();
            Case = store.GetCase(MRxCaseFolder.CaseId);
        }

        static MRxCaseFolder.Wave Wave(int msec_begin, int msec_end)
        {
            short[] samples = new short[(msec_end - msec_begin) * SampleRate / 1000];
            for (int i = 0; i < samples.Length; i++)
                samples[i] = (short) (MilliVoltsAt(msec_begin + i * 1000 / SampleRate) * 200); // lsb 0.005 mV
            return new MRxCaseFolder.Wave("leadII", msec_begin, SampleRate, samples);
        }

        public void Dispose()
        {
            Directory.Delete(mRoot, true);
        }
    }

    /// <summary>
    /// ECG strips shown in a view control (needs an X display, e.g. xvfb-run) and printed as pages.
    /// </summary>
    public class ECGRenderingTests : IClassFixture<ECGCaseFixture>
    {
        /// <summary>A layout mode that splices the segments of a channel.</summary>
        class SpliceSegments : ECGLayoutMode
        {
            public SpliceSegments(int strip_length) : base(true, strip_length) { }
        }

        // Layout of the default mode and of the case's hints: 40 msec/mm, 40 mm high, baseline 20 mm down.
        const float StripX_mm = 5 + 15, StripY_mm = 5, StripStep_mm = 40 + 5 + 3, Baseline_mm = 20, Msec_per_mm = 40;
        const float Margins_mm = 15 + 5 + 5;

        readonly ECGCaseFixture mFixture;

        public ECGRenderingTests(ECGCaseFixture fixture)
        {
            mFixture = fixture;
        }

        static bool IsDark(Color c) { return c.R < 90 && c.G < 90 && c.B < 90; }

        static bool IsBlue(Color c) { return c.B > 150 && c.R < 90 && c.G < 90; }

        /// <summary>True when a pixel within tolerance of (x, y) passes the test.</summary>
        static bool Near(Bitmap bmp, float x, float y, Func<Color, bool> test, int tolerance = 2)
        {
            for (int dx = -tolerance; dx <= tolerance; dx++)
                for (int dy = -tolerance; dy <= tolerance; dy++)
                {
                    int px = (int) Math.Round(x) + dx, py = (int) Math.Round(y) + dy;
                    if (px >= 0 && py >= 0 && px < bmp.Width && py < bmp.Height && test(bmp.GetPixel(px, py)))
                        return true;
                }
            return false;
        }

        static bool Any(Bitmap bmp, RectangleF r, Func<Color, bool> test)
        {
            for (int x = (int) r.Left; x < r.Right; x++)
                for (int y = (int) r.Top; y < r.Bottom; y++)
                    if (test(bmp.GetPixel(x, y)))
                        return true;
            return false;
        }

        static bool Differs(Bitmap one, Bitmap two, RectangleF r)
        {
            for (int x = (int) r.Left; x < r.Right; x++)
                for (int y = (int) r.Top; y < r.Bottom; y++)
                    if (one.GetPixel(x, y) != two.GetPixel(x, y))
                        return true;
            return false;
        }

        /// <summary>
        /// Checks the trace at a quarter and three quarters of each second from msec_from to
        /// msec_to, for a strip of msec_start whose grid starts at (x_mm, y_mm).
        /// </summary>
        static void AssertTrace(Bitmap bmp, float px_per_mm, float x_mm, float y_mm, int msec_start, int msec_from, int msec_to)
        {
            for (int msec = msec_from + 250; msec < msec_to; msec += 500)
            {
                float x = (x_mm + (msec - msec_start) / Msec_per_mm) * px_per_mm;
                float y = (y_mm + Baseline_mm - ECGCaseFixture.MilliVoltsAt(msec) * 10) * px_per_mm;
                float y_other = (y_mm + Baseline_mm + ECGCaseFixture.MilliVoltsAt(msec) * 10) * px_per_mm;
                Assert.True(Near(bmp, x, y, IsDark), "trace at " + msec + " msec");
                Assert.False(Near(bmp, x, y_other, IsDark), "no trace opposite at " + msec + " msec");
            }
        }

        /// <summary>Shows the case in form; setup runs before the form is shown.</summary>
        ECGViewControl Show(Form form, Action<ECGViewControl> setup = null)
        {
            ECGViewControl view = ECGRenderer.Display(form, mFixture.Case.ECGDataSegments, mFixture.Case.Events);
            if (setup != null)
                setup(view);
            form.Show();
            Application.DoEvents();
            return view;
        }

        static Bitmap Draw(Control view)
        {
            Bitmap bmp = new Bitmap(view.Width, view.Height);
            view.DrawToBitmap(bmp, new Rectangle(Point.Empty, view.Size));
            return bmp;
        }

        static float PxPerMM(Control view)
        {
            using (Graphics g = view.CreateGraphics())
                return g.DpiX / 25.4f;
        }

        /// <summary>Asserts the scroll area of the view in mm, to the nearest mm.</summary>
        static void AssertScrollSize(ECGViewControl view, float width_mm, float height_mm)
        {
            Assert.Equal(width_mm, view.AutoScrollMinSize.Width / PxPerMM(view), 0);
            Assert.Equal(height_mm, view.AutoScrollMinSize.Height / PxPerMM(view), 0);
        }

        [Fact]
        public void Display_PaintsStripsLabelsAndEventMarks()
        {
            using (Form form = new Form { ClientSize = new Size(1000, 700) })
            {
                ECGViewControl view = Show(form);
                float px = PxPerMM(view);
                using (Bitmap bmp = Draw(view))
                {
                    // Wide enough for one strip per segment: 0-8 s (200 mm) and 12-16 s below it.
                    AssertTrace(bmp, px, StripX_mm, StripY_mm, 0, 0, 8000);
                    AssertTrace(bmp, px, StripX_mm, StripY_mm + StripStep_mm, 12000, 12000, 16000);
                    // Lead label left of the first baseline; the marks at 3 s and 14 s across the grids.
                    Assert.True(Any(bmp, new RectangleF(5 * px, 21 * px, 14 * px, 8 * px), IsDark));
                    Assert.True(Near(bmp, (StripX_mm + 3000 / Msec_per_mm) * px, (StripY_mm + 5) * px, IsBlue));
                    Assert.True(Near(bmp, (StripX_mm + 2000 / Msec_per_mm) * px, (StripY_mm + StripStep_mm + 5) * px, IsBlue));
                }
                // The scroll area covers the case: widest strip with label and margins, two strip steps.
                AssertScrollSize(view, 200 + Margins_mm, StripY_mm + 2 * StripStep_mm);
            }
        }

        /// <summary>
        /// Two ranges printed through a preview on Letter paper with 0.5 inch margins and a 4 inch
        /// high margin box: below the 7 mm header and above the 7 mm footer it holds one strip.
        /// </summary>
        [Fact]
        public void Print_PaginatesStripsWithHeaderAndNumberedFooter()
        {
            using (ECGPrintDocument doc = new ECGPrintDocument())
            {
                doc.DataSegments = mFixture.Case.ECGDataSegments;
                doc.MonitorEvents = mFixture.Case.Events;
                TimeRangeCollection ranges = new TimeRangeCollection();
                ranges.Add(new TimeRange(1000, 7000));
                ranges.Add(new TimeRange(12000, 15000));
                doc.TimeRanges = ranges;
                doc.Header = new HeaderFooter("ECG", null, null);
                doc.Footer = new HeaderFooterPageNumberOnCenter();
                // The paper is set, as the printer's default paper may have been changed by another print.
                doc.DefaultPageSettings.PaperSize = new PaperSize("Letter", 850, 1100);
                doc.DefaultPageSettings.Margins = new Margins(50, 50, 50, 650);
                PreviewPrintController preview = new PreviewPrintController();
                doc.PrintController = preview;
                doc.Print();

                PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
                Assert.Equal(2, pages.Length);
                Assert.Equal(2, doc.CurrentPageNumber);
                Bitmap one = (Bitmap) pages[0].Image, two = (Bitmap) pages[1].Image;
                Assert.Equal(new Size(850, 1100), one.Size);
                // Mono's preview bitmaps report no resolution; the renderer's millimetres follow the graphics dpi.
                float px;
                using (Graphics g = Graphics.FromImage(one))
                    px = g.DpiX / 25.4f;
                const float left = 12.7f, top = 12.7f, bottom = 12.7f + 101.6f;
                // Each range is one strip below the header, from its begin: 150 mm, then 75 mm.
                AssertTrace(one, px, left + StripX_mm, top + 7 + StripY_mm, 1000, 1000, 7000);
                AssertTrace(two, px, left + StripX_mm, top + 7 + StripY_mm, 12000, 12000, 15000);
                RectangleF header = new RectangleF(left * px, top * px, 20 * px, 7 * px);
                RectangleF footer = new RectangleF((left + 80) * px, (bottom - 7) * px, 35 * px, 7 * px);
                Assert.True(Any(one, header, IsDark) && Any(two, header, IsDark));
                Assert.True(Any(one, footer, IsDark) && Any(two, footer, IsDark));
                // The footers differ only in their page numbers.
                Assert.True(Differs(one, two, footer));
                foreach (PreviewPageInfo page in pages)
                    page.Image.Dispose();
            }
        }

        [Theory]
        [InlineData(-1, 200, 2)]   // one strip per segment
        [InlineData(100, 100, 3)]  // fixed 100 mm strips: 0-4 s, 4-8 s, 12-16 s
        [InlineData(250, 200, 2)]  // fixed strips longer than the segments end with them
        public void ViewLayout_StripSizesFollowTheLayoutMode(int strip_length, float widest_mm, int n_strips)
        {
            using (Form form = new Form { ClientSize = new Size(600, 700) })
            {
                ECGViewControl view = Show(form, v => v.LayoutMode = new SeparateSegments(strip_length));
                AssertScrollSize(view, widest_mm + Margins_mm, StripY_mm + n_strips * StripStep_mm);
            }
        }

        [Fact]
        public void ViewLayout_StretchesStripsToTheWidthAndFollowsTimeRanges()
        {
            using (Form form = new Form { ClientSize = new Size(600, 700) })
            {
                ECGViewControl view = Show(form);
                float px = PxPerMM(view);
                // Stretch: the width less margins, label, 5 mm scroll bar reserve and 2 mm, in whole mm.
                float strip_mm = (float) Math.Floor(view.DisplayRectangle.Width / px - Margins_mm - 5 - 2);
                Assert.True(strip_mm < 200);
                AssertScrollSize(view, strip_mm + Margins_mm, StripY_mm + 3 * StripStep_mm);
                using (Bitmap bmp = Draw(view))
                    AssertTrace(bmp, px, StripX_mm, StripY_mm + StripStep_mm, (int) (strip_mm * Msec_per_mm), 6000, 8000);

                // One strip per range and channel, each as long as its range, in begin time order.
                TimeRangeCollection ranges = new TimeRangeCollection();
                ranges.Add(new TimeRange(13000, 15000));
                ranges.Add(new TimeRange(1000, 4000));
                view.TimeRanges = ranges;
                AssertScrollSize(view, 3000 / Msec_per_mm + Margins_mm, StripY_mm + 2 * StripStep_mm);
                using (Bitmap bmp = Draw(view))
                {
                    AssertTrace(bmp, px, StripX_mm, StripY_mm, 1000, 1000, 4000);
                    AssertTrace(bmp, px, StripX_mm, StripY_mm + StripStep_mm, 13000, 13000, 15000);
                }
            }
        }

        /// <summary>
        /// A page 103 mm high below the top margin holds two strips (48 mm apart, each needing 50 mm
        /// with its label and the bottom margin); with 100 mm strips the case takes 3 strips, so 2 pages.
        /// </summary>
        [Theory]
        [InlineData(false, 2)]
        [InlineData(true, 2)]   // spliced: 0-4 s, 4-8 s | 8-12 s (the gap), 12-16 s
        public void PageRenderer_BreaksThePageWhenStripsDoNotFit(bool splice, int n_pages)
        {
            using (ECGPageRenderer renderer = new ECGPageRenderer())
            {
                renderer.DataSegments = mFixture.Case.ECGDataSegments;
                renderer.LayoutMode = splice ? (ECGLayoutMode) new SpliceSegments(-1) : new SeparateSegments(-1);
                Assert.True(renderer.ResetToFirstPage());
                const float px = 100 / 25.4f;
                RectangleF bound = new RectangleF(10, 10, 100 + Margins_mm, 103);
                List<bool> more_pages = new List<bool>();
                bool more = true;
                while (more && more_pages.Count < 5)
                {
                    using (Bitmap bmp = new Bitmap(600, 600))
                    {
                        bmp.SetResolution(100, 100);
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(Color.White);
                            Assert.True(renderer.RenderNextPage(g, bound, out more));
                        }
                        more_pages.Add(more);
                        // Strips after the first start 1 msec past the end of the one before.
                        float x = 10 + StripX_mm, y = 10 + StripY_mm;
                        if (more_pages.Count == 1)
                            AssertTrace(bmp, px, x, y, 0, 0, 3000);
                        else if (!splice)
                            AssertTrace(bmp, px, x, y, 12000, 12000, 15000);
                        else
                            AssertTrace(bmp, px, x, y + StripStep_mm, 12002, 13000, 15000);
                    }
                }
                Assert.Equal(n_pages, more_pages.Count);
                Assert.Equal(n_pages, renderer.CurrentPageNumber);
            }
        }
    }
}
