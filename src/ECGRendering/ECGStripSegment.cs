using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
    /// <summary>
    /// One ECG strip: the samples of one channel over a span of time drawn on an ECG grid, with
    /// the lead label on its left, the start time under it and the event marks across it. Everything is
    /// placed in millimetres; LocationMM is the top left corner of the grid.
    /// </summary>
    internal class ECGStripSegment : Disposable
    {
        /// <summary>
        /// Major grid lines are drawn every 5 mm, as on ECG paper.
        /// </summary>
        private const int majorGridIncrement_mm = 5;
        private const float labelFontSize = 8f;
        private const float tracePenWidth_mm = 0.3f;

        private readonly int mChannel;
        private readonly int mStartMsec;
        private readonly int mEndMsec;
        private readonly IRenderingHints mHints;
        private PointF mLocationMM;
        private ECGLayoutMode mLayoutMode;
        private DateTime mEpoch;
        private bool mNoColor;
        private Font mLabelFont;

        /// <summary>
        /// A strip of channel from msec_start to msec_end (both inclusive), scaled by hints.
        /// </summary>
        public ECGStripSegment(int channel, int msec_start, int msec_end, IRenderingHints hints)
        {
            if (hints == null || hints.Xmsec_per_mm <= 0 || hints.Yunit_per_mm <= 0)
            {
                throw new LanmeBexException("ECGStripSegment: rendering hints missing or not positive");
            }
            if (msec_end <= msec_start)
            {
                throw new LanmeBexException("ECGStripSegment: empty time span {0}-{1} msec", msec_start, msec_end);
            }
            mChannel = channel;
            mStartMsec = msec_start;
            mEndMsec = msec_end;
            mHints = hints;
        }

        #region Properties

        /// <summary>
        /// Top left corner of the grid, in mm.
        /// </summary>
        public PointF LocationMM
        {
            get { return mLocationMM; }
            set { mLocationMM = value; }
        }

        /// <summary>
        /// Size of the grid in mm: the time span at Xmsec_per_mm by Yheight_mm.
        /// </summary>
        public SizeF SizeMM
        {
            get { return new SizeF((mEndMsec - mStartMsec) / mHints.Xmsec_per_mm, mHints.Yheight_mm); }
        }

        /// <summary>
        /// Supplies the label areas, the grid step and the font; the default layout mode when not set.
        /// </summary>
        public ECGLayoutMode LayoutMode
        {
            set { mLayoutMode = value; }
        }

        /// <summary>
        /// Clock time of msec 0, used for the start time label.
        /// </summary>
        public DateTime Epoch
        {
            set { mEpoch = value; }
        }

        /// <summary>
        /// Draws the grid and the event marks in grey and black instead of colours.
        /// </summary>
        public bool NoColor
        {
            set { mNoColor = value; }
        }

        #endregion

        #region Painting

        /// <summary>
        /// Paints the strip on a page; bound_rect_mm is the printable area in mm.
        /// </summary>
        public void OnPaint(Graphics gc, RectangleF bound_rect_mm, ECGDataSegmentCollection segments, MonitorEventCollection events)
        {
            OnPaint(gc, bound_rect_mm, PointF.Empty, segments, events);
        }

        /// <summary>
        /// Paints the strip shifted by scroll_mm if it meets clip_rect_mm; the trace comes from the
        /// segments of this strip's channel, the marks from the events inside its time span.
        /// </summary>
        public void OnPaint(Graphics gc, RectangleF clip_rect_mm, PointF scroll_mm, ECGDataSegmentCollection segments, MonitorEventCollection events)
        {
            ECGLayoutMode layout = mLayoutMode ?? ECGLayoutMode.DefaultLayoutMode;
            SizeF size = SizeMM;
            RectangleF grid_rect = new RectangleF(mLocationMM.X + scroll_mm.X, mLocationMM.Y + scroll_mm.Y, size.Width, size.Height);
            RectangleF whole_rect = new RectangleF(grid_rect.X - layout.LeftLabelWidth_mm, grid_rect.Y,
                size.Width + layout.LeftLabelWidth_mm, size.Height + layout.BottomLabelHeight_mm);
            if (!whole_rect.IntersectsWith(clip_rect_mm))
            {
                return;
            }

            GraphicsState gc_state = gc.Save();
            try
            {
                gc.PageUnit = GraphicsUnit.Millimeter;
                if (mLabelFont == null)
                {
                    mLabelFont = new Font(layout.DefaultFontName, labelFontSize, FontStyle.Regular);
                }

                DrawGrid(gc, grid_rect, layout.MinorGridIncrement_X);
                int lead_id = DrawTrace(gc, grid_rect, segments);
                DrawLabels(gc, grid_rect, layout, lead_id);
                DrawEventMarks(gc, grid_rect, events);
            }
            catch (Exception ex)
            {
                TraceLog.LogError("ECGStripSegment.OnPaint: channel {0} from {1}-{2} msec not painted due to exception {3}", mChannel, mStartMsec, mEndMsec, ex);
            }
            finally
            {
                gc.Restore(gc_state);
            }
        }

        /// <summary>
        /// Minor lines every minor_mm (none when zero), major lines every 5 mm; horizontal lines
        /// are counted from the baseline so the baseline is a major line.
        /// </summary>
        private void DrawGrid(Graphics gc, RectangleF grid_rect, int minor_mm)
        {
            using (Pen minor_pen = new Pen(mNoColor ? Color.FromArgb(225, 225, 225) : Color.FromArgb(255, 215, 215), 0f))
            using (Pen major_pen = new Pen(mNoColor ? Color.FromArgb(160, 160, 160) : Color.FromArgb(240, 140, 140), 0f))
            {
                if (minor_mm > 0)
                {
                    DrawGridLines(gc, minor_pen, grid_rect, minor_mm);
                }
                DrawGridLines(gc, major_pen, grid_rect, majorGridIncrement_mm);
            }
        }

        private void DrawGridLines(Graphics gc, Pen pen, RectangleF grid_rect, int step_mm)
        {
            for (float x = grid_rect.Left; x <= grid_rect.Right + 0.001f; x += step_mm)
            {
                gc.DrawLine(pen, x, grid_rect.Top, x, grid_rect.Bottom);
            }
            float baseline = grid_rect.Top + mHints.Ymax_mm;
            float first_y = baseline - (float) Math.Floor(mHints.Ymax_mm / (double) step_mm) * step_mm;
            for (float y = first_y; y <= grid_rect.Bottom + 0.001f; y += step_mm)
            {
                gc.DrawLine(pen, grid_rect.Left, y, grid_rect.Right, y);
            }
        }

        /// <summary>
        /// Draws the samples of the strip's channel falling inside its span, one polyline per
        /// segment, so gaps between segments stay blank. Returns the lead of the first segment drawn, or -1.
        /// </summary>
        private int DrawTrace(Graphics gc, RectangleF grid_rect, ECGDataSegmentCollection segments)
        {
            int lead_id = -1;
            if (segments == null)
            {
                return lead_id;
            }

            float baseline = grid_rect.Top + mHints.Ymax_mm;
            GraphicsState clip_state = gc.Save();
            gc.SetClip(grid_rect, CombineMode.Intersect);
            using (Pen pen = new Pen(Color.Black, tracePenWidth_mm))
            {
                foreach (IECGDataSegment segment in segments)
                {
                    if (segment.ChannelID != mChannel || segment.SampleRate <= 0 ||
                        segment.EndTime <= mStartMsec || segment.StartTime > mEndMsec)
                    {
                        continue;
                    }
                    if (lead_id < 0)
                    {
                        lead_id = segment.LeadID;
                    }

                    long rate = segment.SampleRate;
                    // Samples whose time lies in [mStartMsec, mEndMsec]: the first rounded up, the last rounded down.
                    long first = Math.Max(0L, ((long) (mStartMsec - segment.StartTime) * rate + 999L) / 1000L);
                    long last = Math.Min(segment.NSamples - 1L, (long) (mEndMsec - segment.StartTime) * rate / 1000L);
                    if (last < first)
                    {
                        continue;
                    }

                    int[] data;
                    int n_read = segment.GetData((int) first, (int) (last - first + 1), out data);
                    if (n_read < 2)
                    {
                        continue;
                    }

                    float lsb = (float) segment.LSBUnit;
                    PointF[] points = new PointF[n_read];
                    for (int i = 0; i < n_read; i++)
                    {
                        float msec = segment.StartTime + (first + i) * 1000f / rate;
                        points[i] = new PointF(grid_rect.Left + (msec - mStartMsec) / mHints.Xmsec_per_mm,
                                               baseline - data[i] * lsb / mHints.Yunit_per_mm);
                    }
                    gc.DrawLines(pen, points);
                }
            }
            gc.Restore(clip_state);
            return lead_id;
        }

        /// <summary>
        /// Lead label left of the baseline, start time under the left end of the grid.
        /// </summary>
        private void DrawLabels(Graphics gc, RectangleF grid_rect, ECGLayoutMode layout, int lead_id)
        {
            string lead_label = lead_id >= 0 ? ECGLeadLUT.Lookup(lead_id) : null;
            if (string.IsNullOrEmpty(lead_label))
            {
                lead_label = "Ch " + mChannel;
            }
            float baseline = grid_rect.Top + mHints.Ymax_mm;
            SizeF label_size = DrawingUtility.MeasureStringMM(gc, lead_label, mLabelFont);
            DrawingUtility.DrawString(gc, lead_label, mLabelFont, Brushes.Black,
                new PointF(grid_rect.Left - layout.LeftLabelWidth_mm + 1f, baseline - label_size.Height / 2));

            string time_label = mEpoch.AddMilliseconds(mStartMsec).ToString("HH:mm:ss");
            DrawingUtility.DrawString(gc, time_label, mLabelFont, Brushes.Black, new PointF(grid_rect.Left, grid_rect.Bottom));
        }

        /// <summary>
        /// A vertical line across the grid at the time of each event within the span, captioned at its top.
        /// </summary>
        private void DrawEventMarks(Graphics gc, RectangleF grid_rect, MonitorEventCollection events)
        {
            if (events == null)
            {
                return;
            }

            Color color = mNoColor ? Color.Black : Color.Blue;
            using (Pen pen = new Pen(color, 0f))
            using (Brush brush = new SolidBrush(color))
            {
                foreach (IMonitorEvent ev in events)
                {
                    if (ev.Milliseconds < mStartMsec || ev.Milliseconds > mEndMsec)
                    {
                        continue;
                    }
                    float x = grid_rect.Left + (ev.Milliseconds - mStartMsec) / mHints.Xmsec_per_mm;
                    gc.DrawLine(pen, x, grid_rect.Top, x, grid_rect.Bottom);
                    string caption = ev.Caption;
                    if (string.IsNullOrEmpty(caption))
                    {
                        caption = ev.TypeOfEvent.ToString();
                    }
                    DrawingUtility.DrawString(gc, caption, mLabelFont, brush, new PointF(x + 0.5f, grid_rect.Top));
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && mLabelFont != null)
            {
                mLabelFont.Dispose();
                mLabelFont = null;
            }
        }
    }
}
