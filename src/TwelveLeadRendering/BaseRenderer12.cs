/*
 * Abstract base for twelve-lead ECG page renderers: it holds the loaded record, the display
 * options and the client overrides, and supplies the drawing helpers that subclasses use to lay
 * out pages. The time-sequential, patient name and patient ID overrides fall back to the record
 * when unset. With no record loaded, time-sequential reports true and the name and ID report null.
 * Helpers draw lead traces with separators, calibration pulses, the grid, and aligned or boxed
 * text. Subclasses supply page size and paging, and callers run PagenateInterp, then
 * SetCurrentPage, then RenderCurrentPage for each page.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zentevik.LanmeBex.ECG12Rendering;
using Zentevik.LanmeBex.DataSDK.ECGRendering;

namespace Zentevik.LanmeBex.DataSDK.TwelveLeadRendering 
{
    internal abstract class BaseRenderer12
    {
	    protected TwelveLead.RM12 mRm ;
        /// <summary>
        /// Null when the renderer was built without a record; the property getters test for that,
        /// while the drawing helpers dereference it directly.
        /// </summary>
        protected TwelveLead.IData12 mData12 ;
        /// <summary>
        /// When true, DrawGrid draws only every fifth line, so just the major squares remain.
        /// </summary>
        protected bool mNoMinorGrid = false;
        protected IHeaderFooter    mFooter = null ;
        // By default, grids are displayed but can be turned off
        protected bool mShowGrid = true ;
        protected bool mShowCalPulse = true;

        // Padding
        public const float TEXT_LEFT_MARGIN_PADDING = 1.0f ;

        // Time-sequential flag - not read from file but can be specified by client
        // default is from file
        private bool? mTimeSequential = null ; 

        // Custom Patient info (ID and Name)
        private string mPatientName ;
        /// <summary>
        /// A null value here or in mPatientName means the record's own value is reported instead.
        /// </summary>
        private string mPatientId ;

        /// <summary>
        /// Created once per renderer and kept for its lifetime; mFontNormal labels each lead in
        /// DrawWaveForm.
        /// </summary>
        protected Font mFontNormalBold = new Font("Arial Unicode MS", 10, FontStyle.Bold) ;
        protected Font mFontNormal = new Font("Arial Unicode MS", 10, FontStyle.Regular) ;
        protected Font mFontSmall = new Font("Arial Unicode MS", 8, FontStyle.Regular) ;

        /// <summary>
        /// A null record is accepted and leaves HasValidData false.
        /// </summary>
        protected BaseRenderer12(TwelveLead.IData12 data12)
        {
            this.mData12 = data12;
        }

        public abstract float Width
        {
            // Keep this an abstract thing - so it can be over-ridden
            get;
        }

        public abstract float Height
        {
            // Keep this an abstract thing - so it can be over-ridden
            get;
        }

        public bool ShowGrid
        {
            get 
            {
                return mShowGrid ;
            }
            set 
            {
                mShowGrid = value;
            }
        }

        public bool NoMinorGrid
        {
            get { return mNoMinorGrid; }
            set { mNoMinorGrid = value; }
        }

        public bool ShowCalPulse
        {
            get
            {
                return mShowCalPulse;
            }
            set
            {
                mShowCalPulse = value;
            }
        }

        public bool TimeSequential
        {
            get
            {
                // A client setting wins. Otherwise the record's ReportInfo flag is used, and with
                // no record the result is true, so the single-separator layout is assumed.
                if (mTimeSequential != null)
                    return (bool) mTimeSequential ;
                else
                    return (mData12 == null || mData12.ReportInfo.TimeSequential) ;
            }
            set
            {
                mTimeSequential = value ;
            }
        }

        public string PatientName
        {
            get
            {
                // Any non-null override, including an empty string, replaces the record's name.
                return mPatientName != null ? mPatientName :
                    (mData12 != null ? mData12.Patient.PatientName : null) ;
            }
            set
            {
                mPatientName = value ;
            }
        }

        public string PatientID
        {
            get
            {
                return mPatientId != null ? mPatientId :
                    (mData12 != null ? mData12.Patient.PatientID : null) ;
            }
            set
            {
                mPatientId = value ;
            }
        }

        public IHeaderFooter Footer
        {
            get { return mFooter; }
            set { mFooter = value; }
        }

        public bool HasValidData
        {
            get
            {
                return mData12 != null ;
            }
        }

        /// <summary>
        /// Each pen and brush getter builds a new GDI+ object per call, so callers must dispose it,
        /// as DrawWaveForm does with using blocks; CalPulsePen likewise returns a fresh WavePen.
        /// </summary>
        protected Pen WavePen
        {
            get { return new Pen(Color.Black, 0.1f); }
        }

        protected Pen WaveSepPen
        {
            get { return new Pen(Color.Black, 0.2f); }
        }

        protected Pen DashPen
        {
            get { return new Pen(Color.Black, 0.2f) { DashStyle = DashStyle.Custom, DashPattern = new float[] { 4, 4 } }; }
        }
        protected Pen DottedDashPen
        {
            get { return new Pen(Color.Black, 0.2f) { DashStyle = DashStyle.Dot }; }
        }
        protected Pen ThickGridPen
        {
            // Both grid pens use the same colour; only the width (0.5 against 0.2) tells major
            // from minor lines.
            get { return new Pen(Color.FromArgb(unchecked((int)0xffffdcdc)), 0.5f); }
        }
        protected Pen ThinGridPen
        {
            get { return new Pen(Color.FromArgb(unchecked((int)0xffffdcdc)), 0.2f); }
        }
        protected Pen CalPulsePen
        {
            get { return WavePen; }
        }
        protected Pen BoxPen
        {
            get { return new Pen(Color.Gray, 0.2f); }
        }
        protected Pen LinePen
        {
            get { return new Pen(Color.Black, 0.2f); }
        }
        protected Brush TextBrush
        {
            get { return new SolidBrush(Color.Black); }
        }

        /// <summary>
        /// Writes the lead name 12 units above the baseline y0, then plots samples left to right. Y
        /// is negated because screen y grows downward: with x0 = 10, x_inc = 0.5 and y0 = 50, a
        /// scaled value of 4 at i = 3 lands at (11.5, 46).
        /// </summary>
        protected void DrawWaveForm(Graphics gc, int channel_idx, int sample_start, int n_samples,
            float x0, float y0, float x_inc)
        {
            string chan_name = mData12.ECGData.LeadName(channel_idx);

            using(Brush brush = TextBrush)
            {
                PointF loc = new PointF(x0 + TEXT_LEFT_MARGIN_PADDING, (y0 - 12));
                DrawText(gc, chan_name, mFontNormal, brush, loc);
            }

            TwelveLead.IChannelData channel_data = mData12.ECGData.ChannelData(channel_idx);

            // If the requested span fails validation, a dashed line at the baseline covers the
            // full n_samples width instead of the trace.
            if (channel_data.AreDataValid(sample_start, n_samples) == true)
            {
                // Channel has valid data, so plot the channel data as usua
                float[] scaled_data = channel_data.GetScaledData(sample_start, n_samples);

                // A channel shorter than n_samples gives fewer points; only those are drawn.
                PointF[] points = new PointF[scaled_data.Length];
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = new PointF(i * x_inc + x0, -scaled_data[i] + y0);
                }

                // Graphics.DrawLines rejects fewer than two points, so a one-sample or empty
                // result draws nothing.
                if (points.Length >= 2)
                {
                    using(Pen wavePen = WavePen)
                    {
                        gc.DrawLines(wavePen, points);
                    }
                }
            }
            else
            {
                // Channel has no valid data - so just draw a dashed line across
                using(Pen dashPen = DashPen)
                {
                    gc.DrawLine(dashPen, x0, y0, x0 + x_inc * n_samples, y0);
                }
            }

            // Separator ticks sit at the end of the segment, spanning 2 to 7 units above and below
            // the baseline and leaving a gap around the trace. In non-sequential mode a second
            // pair is drawn 1 unit further left, giving a double mark.
            float x_sep = x0 + x_inc * n_samples;
            using (Pen sepPen = WaveSepPen)
            {
                gc.DrawLine(sepPen, x_sep, y0 + 7, x_sep, y0 + 2);
                gc.DrawLine(sepPen, x_sep, y0 - 7, x_sep, y0 - 2);
                if (!TimeSequential)
                {
                    x_sep -= 1;
                    gc.DrawLine(sepPen, x_sep, y0 + 7, x_sep, y0 + 2);
                    gc.DrawLine(sepPen, x_sep, y0 - 7, x_sep, y0 - 2);
                }
            }
        }

        protected void DrawCalPulse(float x, float y, Pen penWave, Graphics gr)
        {
            // Builds a 10-unit-wide step shape in 2.5-unit stages: baseline, up by lead gain, then
            // to group-gain height, then back to baseline. For example, leadGain 10 and groupGain
            // 5 at (0, 100) rise to y = 90 between x = 2.5 and 5, sit at y = 95 from 5 to 7.5,
            // then return to 100.
            float leadGain = (float)mData12.ECGData.LeadGain;
            float groupGain = (float)mData12.ECGData.GroupGain;
            PointF[] points = new PointF[] 
			{	// calpulse
				new PointF(x, y),
				new PointF(x + 2.5f, y),
				new PointF(x + 2.5f, y - leadGain),
				new PointF(x + 5.0f, y - leadGain),
				new PointF(x + 5.0f, y - groupGain),
				new PointF(x + 7.5f, y - groupGain),
				new PointF(x + 7.5f, y),
				new PointF(x + 10.0f, y)
			};
            gr.DrawLines(penWave, points);
        }

        // This grid routine will show them as singly spaced lines - no line thickening.
        // 5mm major grids
        // 1mm minor grids
        // Color: pink
        // 0.2mm normal line
        // 0.5mm major line.
        // Minor grids can be turned off
        protected void DrawGrid(Graphics gr, Rectangle rect)
        {
            // One line is drawn per unit from Top to Bottom and from Left to Right, both
            // inclusive. count restarts for each axis, so the first line on each edge is major.
            // For Top 0 and Bottom 12, majors fall at 0, 5 and 10, and the rest are minors unless
            // mNoMinorGrid is set.
            using (Pen majorPen = ThickGridPen)
            using (Pen minorPen = ThinGridPen)
            {
                int count = 0;

                // draw horizontal line
                for (int y = rect.Top; y <= rect.Bottom; y++, count++)
                {
                    if (count % 5 == 0)
                        gr.DrawLine(majorPen, rect.Left, y, rect.Right, y);
                    else if (!mNoMinorGrid)
                        gr.DrawLine(minorPen, rect.Left, y, rect.Right, y);
                }

                // draw vertical line
                count = 0;
                for (int x = rect.Left; x <= rect.Right; x++, count++)
                {
                    if (count % 5 == 0)
                        gr.DrawLine(majorPen, x, rect.Top, x, rect.Bottom);
                    else if (!mNoMinorGrid)
                        gr.DrawLine(minorPen, x, rect.Top, x, rect.Bottom);
                }
            }
        }

        /// <summary>
        /// Null or empty text draws nothing. The string is measured only when an alignment other
        /// than Near is requested. Far moves the anchor by the full size, so location becomes the
        /// right or bottom edge: a 20-wide string with Far at X = 100 starts at 80. Center moves it
        /// by half the size.
        /// </summary>
        protected static void DrawText(Graphics gc, string text, Font font, Brush brush, PointF location, StringAlignment h_alignment, StringAlignment v_alignment)
        {
            if (!string.IsNullOrEmpty(text))
            {
                if (h_alignment != StringAlignment.Near || v_alignment != StringAlignment.Near)
                {
                    SizeF size = DrawingUtility.MeasureStringMM(gc, text, font);

                    switch (h_alignment)
                    {
                        case StringAlignment.Center:
                            location.X -= size.Width / 2.0f;
                            break;
                        case StringAlignment.Far:
                            location.X -= size.Width;
                            break;
                        default:
                            break;
                    }
                    switch (v_alignment)
                    {
                        case StringAlignment.Far:
                            location.Y -= size.Height;
                            break;
                        case StringAlignment.Center:
                            location.Y -= size.Height / 2.0f;
                            break;
                        default:
                            break;
                    }
                }

                DrawingUtility.DrawString(gc, text, font, brush, location);
            }
        }

        protected static void DrawText(Graphics gc, string text, Font font, Brush brush, PointF location, StringAlignment h_alignment)
        {
            DrawText(gc, text, font, brush, location, h_alignment, StringAlignment.Near);
        }

        protected static void DrawText(Graphics gc, string text, Font font, Brush brush, PointF location)
        {
            DrawText(gc, text, font, brush, location, StringAlignment.Near, StringAlignment.Near);
        }

        /// <summary>
        /// Unlike the unboxed version, this one has no empty-text check and always measures. The
        /// box grows by the padding on every side: a 20 by 4 string with padding 1 and 0.5 gets a
        /// 22 by 5 rectangle starting at (x - 1, y - 0.5).
        /// </summary>
        protected static void DrawText(Graphics gc, string text, Font font, Brush brush, PointF location, StringAlignment h_alignment, StringAlignment v_alignment, Pen box_pen, float x_padding, float y_padding)
        {
            SizeF size = DrawingUtility.MeasureStringMM(gc, text, font);

            switch (h_alignment)
            {
                case StringAlignment.Center:
                    location.X -= size.Width / 2.0f;
                    break;
                case StringAlignment.Far:
                    location.X -= size.Width;
                    break;
                default:
                    break;
            }
            switch (v_alignment)
            {
                case StringAlignment.Far:
                    location.Y -= size.Height;
                    break;
                case StringAlignment.Center:
                    location.Y -= size.Height / 2.0f;
                    break;
                default:
                    break;
            }

            DrawingUtility.DrawString(gc, text, font, brush, location);

            gc.DrawRectangle(box_pen, location.X - x_padding, location.Y - y_padding,
                size.Width + 2.0f * x_padding, size.Height + 2.0f * y_padding);
        }

        protected static void DrawText(Graphics gc, string text, Font font, Brush brush, PointF location, StringAlignment h_alignment, Pen box_pen, float x_padding, float y_padding)
        {
            DrawText(gc, text, font, brush, location, h_alignment, StringAlignment.Near, box_pen, x_padding, y_padding);
        }

        protected static void DrawText(Graphics gc, string text, Font font, Brush brush, PointF location, Pen box_pen, float x_padding, float y_padding)
        {
            DrawText(gc, text, font, brush, location, StringAlignment.Near, StringAlignment.Near, box_pen, x_padding, y_padding);
        }

        /// <summary>
        /// The label plus a colon is right-aligned, so the colon ends exactly at location, and
        /// stacked pairs line up on their colons. A null left_text still draws a lone colon,
        /// because null concatenates as an empty string.
        /// </summary>
        protected static void DrawColonAlignedText(Graphics gc, string left_text, string right_text, Font font, Brush brush, PointF location)
        {
            // Draw colon right aligned at the $location
            DrawText(gc, left_text + ":", font, brush, location, StringAlignment.Far);

            if (!string.IsNullOrEmpty(right_text))
            {
                // Draw the text immediately after the colon with minimal separation
                location.X += 2;  // we allow a tiny gap of 2 pixels after the colon
                DrawText(gc, right_text, font, brush, location, StringAlignment.Near);
            }
        }


        /// <summary>
        /// Renders with no scroll offset by passing the origin to the three-argument overload.
        /// </summary>
        public virtual void RenderCurrentPage(Graphics gc, Rectangle clip_rect) 
        {
            RenderCurrentPage(gc,  new Point(0, 0), clip_rect );
        }

        public abstract void SetFormFactor(Zentevik.LanmeBex.ECG12Rendering.FormFactor form_factor);

        public abstract void SetCurrentPage(int page_number);

        /// <summary>
        /// Returns the page count for the given Graphics. Both ECG12LeadControl and ECG12LeadImage
        /// then call SetCurrentPage with 1-based numbers, from 1 up to this count, before
        /// rendering.
        /// </summary>
        public abstract int PagenateInterp(Graphics gc);

        public abstract void RenderCurrentPage(Graphics gc, Point scroll_position, Rectangle clip_rect);

    }
}
