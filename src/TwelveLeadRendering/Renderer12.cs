/*
 * Lays out and draws one page of a 12-lead ECG report in millimetres through System.Drawing.
 * PagenateInterp breaks each algorithm's interpretation statements into measured rows and totals
 * the pages. SetCurrentPage turns a 1-based page number into an algorithm index and a row offset,
 * then recomputes the vertical layout. RenderCurrentPage draws the identification lines, header,
 * measurements, footer and interpretation rows, adding the waveforms on the first page of each
 * algorithm. These three methods share mAlgLines, mTotalPages and the current-page fields, so they
 * are called in that order.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Collections;
using Zentevik.LanmeBex.ECG12Rendering;
using Zentevik.LanmeBex.DataSDK.TwelveLead;
using Zentevik.LanmeBex.DataSDK.ECGRendering;

namespace Zentevik.LanmeBex.DataSDK.TwelveLeadRendering
{
    class Renderer12 : BaseRenderer12
    {
        /// <summary>
        /// One printed row of an interpretation. The widths are measured only on the first row of a
        /// statement, where DrawInterp uses them to place the dotted leader; on other rows they
        /// stay 0.
        /// </summary>
        class InterpLine
        {
            public bool IsFirstLineOfAnInterp;
            public string Left;
            public string Right;
            public float LeftLength;
            public float RightLenght;
        }
        class AlgInterpLines
        {
            public IAlg12 Alg;
            public System.Collections.Generic.List<InterpLine> Lines = new System.Collections.Generic.List<InterpLine>();
            public int LinesPerPage = 8;
            /// <summary>
            /// Ceiling division: 17 rows at 8 per page give (17+7)/8 = 3 pages. An algorithm with
            /// no rows still counts as one page.
            /// </summary>
            public int NPages
            {
                get
                {
                    if (Lines.Count == 0 || LinesPerPage == 0)
                        return 1;
                    return (Lines.Count + LinesPerPage - 1) / LinesPerPage;
                }
            }

        }

        public const float DefaultPageWidth_mm = 266.7f;
        public const float DefaultPageHeight_mm = 203.2f;

        private float mPageHeight_mm;
        private float mPageWidth_mm;
        private int mGridHeight = 137;
        /// <summary>
        /// These positions are derived in InitializeOffsets from the grid offset and grid height.
        /// They move whenever SetCurrentPage passes extra height.
        /// </summary>
        private float mGridOffset_Y;
        private float mFooterOffset_Y;
        private float mCustomFooterOffset_Y;
        private float mGeneralInfoOffset_Y;

        private ECG12Rendering.FormFactor mFormFactor;
        private int mTotalPages = 0;
        private int mCurrentPage = 0;
        /// <summary>
        /// Holds one entry per algorithm, in the order of mData12.Algs. Page numbers run through
        /// the entries in that same order.
        /// </summary>
        private System.Collections.Generic.List<AlgInterpLines> mAlgLines = new System.Collections.Generic.List<AlgInterpLines>();
        /// <summary>
        /// The current algorithm index and the first row to draw; SetCurrentPage sets both and
        /// RenderCurrentPage reads them.
        /// </summary>
        private int mCurrentAlgLines = 0;
        private int mCurrentInterpLineOffset = 0;
        private string mErrorText = null;

        private const float DefaultGridOffset_Y = 58;

        public Renderer12(IData12 data12)
            : this(data12, null, Zentevik.LanmeBex.ECG12Rendering.FormFactor.Paged)
        {
        }

        public Renderer12(IData12 data12, CultureInfo rendering_locale, Zentevik.LanmeBex.ECG12Rendering.FormFactor form_factor)
            : base(data12)
        {
            // RM12 supplies the labels in the rendering locale, and the same locale is passed on
            // to the data.
            mRm = new RM12(rendering_locale);
            if (mData12 != null)
                mData12.Locale = rendering_locale;
            SetFormFactor(form_factor);
        }


        public Renderer12(string error_text)
            : this(error_text, null, Zentevik.LanmeBex.ECG12Rendering.FormFactor.Paged)
        {
        }
        /// <summary>
        /// Builds a renderer with no data and keeps the text that DrawErrorMessage shows in
        /// parentheses.
        /// </summary>
        public Renderer12(string error_text, CultureInfo rendering_locale, Zentevik.LanmeBex.ECG12Rendering.FormFactor form_factor)
            : this((IData12)null, rendering_locale, form_factor)
        {
            mErrorText = error_text;
        }


        public override void SetFormFactor(Zentevik.LanmeBex.ECG12Rendering.FormFactor form_factor)
        {
            mFormFactor = form_factor;
            // Resets to the unstretched layout; SetCurrentPage later reruns InitializeOffsets with
            // extra height when a single-page form has many rows.
            InitializeOffsets(0.0f);
        }
        private void InitializeOffsets(float extra_height)
        {
            // Extra height lengthens the page and pushes the grid and everything tied to it down.
            // Paged with no extra height puts the grid at 58, the footer at 195, the custom footer
            // at 198 and the general info at 53. PagedA4 has a 130 mm grid, so its footer sits at
            // 188 on a 197 mm page. A form factor not listed keeps the previous page size and grid
            // height.
            switch (mFormFactor)
            {
                case Zentevik.LanmeBex.ECG12Rendering.FormFactor.Paged:
                case Zentevik.LanmeBex.ECG12Rendering.FormFactor.PagedLetter:
                case Zentevik.LanmeBex.ECG12Rendering.FormFactor.SinglePage:
                    mGridHeight = 137;
                    mPageHeight_mm = DefaultPageHeight_mm + extra_height;
                    mPageWidth_mm = DefaultPageWidth_mm;
                    break;
                case Zentevik.LanmeBex.ECG12Rendering.FormFactor.PagedA4:
                    mGridHeight = 130;
                    mPageHeight_mm = 197f + extra_height;
                    mPageWidth_mm = DefaultPageWidth_mm;
                    break;


                case Zentevik.LanmeBex.ECG12Rendering.FormFactor.PagedHeight80:

                case Zentevik.LanmeBex.ECG12Rendering.FormFactor.SinglePageHeight80:
                    mGridHeight = 137;
                    mPageHeight_mm = DefaultPageHeight_mm + extra_height;
                    mPageWidth_mm = DefaultPageWidth_mm;

                    break;
            }

            mGridOffset_Y = DefaultGridOffset_Y + extra_height;
            mFooterOffset_Y = mGridOffset_Y + mGridHeight;
            mCustomFooterOffset_Y = mFooterOffset_Y + 3;
            mGeneralInfoOffset_Y = mGridOffset_Y - 5;
        }

        public override float Width { get { return mPageWidth_mm; } }
        public override float Height { get { return mPageHeight_mm; } }

        public override int PagenateInterp(Graphics gc)
        {
            // With no data, one page is reported.
            if (mData12 == null)
                mTotalPages = 1;
            else
            {
                // The row lists are rebuilt from scratch, so repeated calls don't accumulate
                // entries.
                mTotalPages = 0;
                mAlgLines.Clear();
                for (int n = 0; n < mData12.Algs.Count; ++n)
                    PagenateAlgInterp(gc, mData12.Algs[n]);
                for (int n = 0; n < mAlgLines.Count; ++n)
                    mTotalPages += (int)mAlgLines[n].NPages;
            }
            return mTotalPages;
        }

        private void PagenateAlgInterp(Graphics gc, IAlg12 alg)
        {
            // Switches the context to millimetres so SplitIntoLines and the width measurements use
            // the same unit as the column limits.
            gc.PageUnit = GraphicsUnit.Millimeter;
            AlgInterpLines lines = new AlgInterpLines();
            lines.Alg = alg;
            foreach (IInterpretation interp in alg.Interpretations)
            {
                bool left_empty = string.IsNullOrEmpty(interp.LeftStatement);
                bool right_empty = string.IsNullOrEmpty(interp.RightStatement);
                // A statement with neither side filled adds no rows.
                if (left_empty == true && right_empty == true)
                    continue;
                ArrayList left_lines = null, right_lines = null;
                int len = 0;
                if (left_empty == false)
                {
                    // Column widths in mm: a left statement on its own may span 178, but beside a
                    // right statement it gets 108 and the right side gets 74.
                    float lenLimit = (right_empty == true ? 178f : 108f);
                    left_lines = SplitIntoLines(interp.LeftStatement, lenLimit, gc, mFontNormal);
                    len = left_lines.Count;
                }
                if (right_empty == false)
                {
                    right_lines = SplitIntoLines(interp.RightStatement, 74f, gc, mFontNormal);
                    // The statement takes as many rows as its longer side; the shorter side leaves
                    // nulls in the extra rows.
                    len = System.Math.Max(len, right_lines.Count);
                }
                for (int n = 0; n < len; ++n)
                {
                    InterpLine line = new InterpLine();
                    if (left_lines != null && left_lines.Count > n)
                        line.Left = (string)left_lines[n];
                    if (right_lines != null && right_lines.Count > n)
                        line.Right = (string)right_lines[n];
                    // Only the first row is marked and measured, because DrawInterp draws the
                    // bullet and the leader line on that row alone.
                    if (n == 0)
                    {
                        line.IsFirstLineOfAnInterp = true;
                        if (line.Left != null)
                            line.LeftLength = DrawingUtility.MeasureStringMM(gc, line.Left, mFontNormal).Width;
                        if (line.Right != null)
                            line.RightLenght = DrawingUtility.MeasureStringMM(gc, line.Right, mFontNormal).Width;
                    }
                    lines.Lines.Add(line);
                }
            }
            // On single-page forms, an algorithm with more than 8 rows puts all of them on one
            // page. SetCurrentPage then adds 4 mm of height for each extra row.
            if (mFormFactor == Zentevik.LanmeBex.ECG12Rendering.FormFactor.SinglePage || mFormFactor == Zentevik.LanmeBex.ECG12Rendering.FormFactor.SinglePageHeight80)
            {
                if (lines.Lines.Count > 8)
                    lines.LinesPerPage = lines.Lines.Count;
            }
            mAlgLines.Add(lines);
        }

        public override void SetCurrentPage(int page_number)
        {
            // Relies on PagenateInterp having filled mTotalPages and mAlgLines. Page numbers are
            // 1-based.
            if (page_number > mTotalPages)
                throw new ArgumentOutOfRangeException("page_nubmer");
            mCurrentPage = page_number;
            if (mData12 != null)
            {
                int n = page_number;
                // Walks the algorithms, subtracting their page counts. With page counts 2 and 3,
                // page 4 passes the first (4 > 2 leaves 2) and lands on page 2 of the second, so
                // the row offset is (2-1)*8 = 8.
                for (int x = 0; x < mAlgLines.Count; ++x)
                {
                    if (n > mAlgLines[x].NPages)
                        n -= mAlgLines[x].NPages;
                    else
                    {
                        mCurrentAlgLines = x;
                        int lines_per_page = mAlgLines[x].LinesPerPage;
                        mCurrentInterpLineOffset = (n - 1) * lines_per_page;
                        // Each row beyond 8 adds 4 mm: 11 rows give 12 mm, a 215.2 mm page and a
                        // grid at 70 mm. Pages with 8 rows per page go back to no extra height.
                        float eh = 0;
                        if (lines_per_page > 8)
                            eh = 4 * (lines_per_page - 8);
                        InitializeOffsets(eh);
                        break;
                    }
                }
            }
        }
        public override void RenderCurrentPage(Graphics gc, Point scroll_position, Rectangle clip_rect)
        {
            // The scroll position arrives in pixels and is converted to mm before the unit switch,
            // so the translation shifts everything drawn afterwards by the right amount.
            PointF scroll = scroll_position;
            System.Drawing.Drawing2D.Matrix pixel2mmXformer = DrawingUtility.Pixel2mmXformer(gc);
            DrawingUtility.Xform(pixel2mmXformer, ref scroll);

            gc.PageUnit = GraphicsUnit.Millimeter;
            gc.TranslateTransform(scroll.X, scroll.Y);

            // The grid is drawn before the data check, so it also appears on pages that show only
            // the error message.
            if (mShowGrid == true)
                DrawGrid(gc);
            if (!this.HasValidData)
            {
                this.DrawErrorMessage(gc);
                return;
            }

            this.DrawIdentificationHeaderFooter(gc, mCurrentPage);
            this.DrawHeader(gc);
            this.DrawAlogorithmicInformation(gc, mAlgLines[mCurrentAlgLines].Alg);
            this.DrawFooter(gc, mAlgLines[mCurrentAlgLines].Alg);
            this.DrawGlobalMeas(gc);
            // Waveforms and the severity and signature line appear only on the first page of each
            // algorithm, where the row offset is 0. Later pages carry only further interpretation
            // rows.
            if (mCurrentInterpLineOffset == 0)
            {
                DrawWaveforms(gc);
                DrawGeneralInfo(gc, mAlgLines[mCurrentAlgLines].Alg);
            }
            DrawInterp(gc, mAlgLines[mCurrentAlgLines], mCurrentInterpLineOffset);
            // A single-page report gets no page number.
            if (mTotalPages > 1)
                DrawPageNumber(gc, mCurrentPage);
        }

        private void DrawIdentificationHeaderFooterLine(Graphics gr, float y, Font font)
        {
            // Serves both the top line and, when there is no custom footer, the bottom line, so
            // the two match. The ID is at x 1, the date at 40, the time at 60 and the name at 92;
            // the institution ends at the right page edge.
            using (Brush brush = TextBrush)
            {
                PointF loc = new PointF(1, y);
                String subject_id = this.PatientID;
                if (!string.IsNullOrEmpty(subject_id))
                    DrawText(gr, subject_id, font, brush, loc);

                String pname = this.PatientName;
                if (!string.IsNullOrEmpty(pname))
                {
                    loc.X = 92;
                    DrawText(gr, pname, font, brush, loc);
                }

                IAcqInfo acqInfo = mData12.AcqInfo;
                loc.X = 40;
                DrawText(gr, acqInfo.AcqDate, font, brush, loc);
                loc.X = 60;
                DrawText(gr, acqInfo.AcqTime, font, brush, loc);
                loc.X = mPageWidth_mm;
                DrawText(gr, acqInfo.Institution, font, brush, loc, StringAlignment.Far);
            }
        }
        
        private void DrawIdentificationHeaderFooter(Graphics gr, int page_number)
        {
            // A custom footer replaces the repeated identification line. Either way, the line sits
            // 3 mm below the footer row.
            float custom_footer_y = mCustomFooterOffset_Y;
            // draw header
            DrawIdentificationHeaderFooterLine(gr, 0, mFontNormalBold);

            // draw footer
            if (mFooter != null)
                DrawCustomFooterLine(gr, custom_footer_y, page_number);
            else
                DrawIdentificationHeaderFooterLine(gr, custom_footer_y, mFontNormalBold);
        }

        private void DrawHeader(Graphics gr)
        {
            // The rule at 16 mm separates the header block from the interpretation rows, which
            // start at 17 mm.
            using (Pen pen = this.LinePen)
                gr.DrawLine(pen, 0f, 16f, mPageWidth_mm, 16f);
            using (Brush brush = this.TextBrush)
            {
                PointF loc = new PointF(1, 4f);

                loc.X = 40;
                DrawText(gr, mData12.Patient.Age, mFontNormal, brush, loc);
                loc.X = 65;
                DrawText(gr, mData12.Patient.Gender, mFontNormal, brush, loc);
                loc.X = 92;
                DrawText(gr, mData12.Patient.BP, mFontNormal, brush, loc);
                loc.X = 120;
                DrawText(gr, mData12.Patient.Height, mFontNormal, brush, loc);
                loc.X = 140;
                DrawText(gr, mData12.Patient.Weight, mFontNormal, brush, loc);
                loc.X = 165;
                DrawText(gr, mData12.Patient.Race, mFontNormal, brush, loc);

                loc = new PointF(238, 4);
                // Department, room and operator stack 4 mm apart at the top right. The
                // requested-by label sits lower, at 35 mm, with its value on the next line
                // indented 5 mm.
                DrawColonAlignedText(gr, mRm.LabelDept, mData12.AcqInfo.DeptId, mFontNormal, brush,
                    loc);
                loc.Y += 4;
                DrawColonAlignedText(gr, mRm.LabelRoom, mData12.AcqInfo.Room, mFontNormal, brush,
                    loc);
                loc.Y += 4;
                DrawColonAlignedText(gr, mRm.LabelOperator, mData12.AcqInfo.Operator, mFontNormal, brush,
                    loc);


                loc.X = 225;
                loc.Y = 35;
                DrawText(gr, mRm.LabelReqBy + ":", mFontNormal, brush, loc);
                loc.X += 5;
                loc.Y += 4;                    
                DrawText(gr, mData12.AcqInfo.OrderedBy, mFontNormal, brush, loc);
            }
        }
        private void DrawAlogorithmicInformation(Graphics gr, IAlg12 alg)
        {
            using (Brush brush = this.TextBrush)
            {
                // Symptoms and history fill the rows at 8 and 12 mm, between the header row and
                // the rule at 16.
                PointF loc = new PointF(1f, 8f);
                DrawText(gr, alg.Symptoms, mFontNormal, brush, loc);
                loc.Y = 12;
                DrawText(gr, alg.MedicalHistories, mFontNormal, brush, loc);
            }
        }
        private void DrawFooter(Graphics gr, IAlg12 alg)
        {
            // The device, speed, gain, filter, version and pace row sits directly under the grid,
            // in the small font.
            PointF loc = new PointF(1, mFooterOffset_Y);
            using (Brush brush = this.TextBrush)
            {
                loc.X = 1;
                DrawText(gr, mData12.AcqInfo.FullDeviceId, mFontSmall, brush, loc);
                loc.X = 40;
                DrawText(gr, mData12.ReportInfo.SpeedAndUnit, mFontSmall, brush, loc);
                loc.X = 66;
                DrawText(gr, mData12.ReportInfo.LeadGainWithLabelAndUnit, mFontSmall, brush, loc);
                loc.X = 92;
                DrawText(gr, mData12.ReportInfo.GroupGainWithLabelAndUnit, mFontSmall, brush, loc);
                using (Pen pen = BoxPen)
                {
                    loc.X = 156;
                    DrawText(gr, mData12.ECGData.Filters, mFontSmall, brush, loc, pen, 2f, 0f);
                }
                loc.X = 220;
                DrawText(gr, alg.BuildCompositeVersion(mData12.Measurements.Version), mFontSmall, brush, loc);
                loc.X = 250;
                DrawText(gr, mData12.Patient.PaceStatus, mFontSmall, brush, loc);
            }
        }
        private void DrawCustomFooterLine(Graphics gr, float y, int page_number)
        {
            // Each field is asked for the given page and skipped when null. The left field starts
            // at x 1, the center field is centred on the page and the right field ends at the
            // right edge.
            if (mFooter != null)
            {
                PointF loc = new PointF(1, y);
                using (Brush brush = this.TextBrush)
                {
                    String text = mFooter.LeftField(page_number);
                    if (text != null)
                    {
                        loc.X = 1;
                        DrawText(gr, text, mFontNormalBold, brush, loc);
                    }
                    text = mFooter.CenterField(page_number);
                    if (text != null)
                    {
                        loc.X = mPageWidth_mm / 2f + 0;
                        DrawText(gr, text, mFontNormalBold, brush, loc, StringAlignment.Center);
                    }
                    text = mFooter.RightField(page_number);
                    if (text != null)
                    {
                        loc.X = mPageWidth_mm;
                        DrawText(gr, text, mFontNormalBold, brush, loc, StringAlignment.Far);
                    }
                }
            }
        }
        private void DrawGeneralInfo(Graphics gr, IAlg12 alg)
        {
            if (alg == null)
                return;
            // Sits 5 mm above the grid, with the severity centred on the page and the signature
            // starting at three quarters of the width.
            PointF loc = new PointF(1f, mGeneralInfoOffset_Y);
            using (Brush brush = this.TextBrush)
            {
                loc.X = mPageWidth_mm / 2f + 0;
                DrawText(gr, alg.Serverity, mFontNormalBold, brush, loc, StringAlignment.Center);

                loc.X = 3 * mPageWidth_mm / 4f + 0;
                DrawText(gr, alg.MdSignature, mFontNormalBold, brush, loc);
            }
        }
        private void DrawPageNumber(Graphics gr, int nPageNum)
        {
            using (Brush brush = this.TextBrush)
            {
                DrawText(gr, mRm.LabelPage + " " + nPageNum.ToString(), mFontNormal, brush,
                    new PointF(1f, 4f));
            }
        }

        private void DrawInterp(Graphics gc, AlgInterpLines alg_lines, int first_line_offset)
        {
            if (alg_lines == null)
                return;
            // The last row index is clamped, so the final page of an algorithm stops at the end of
            // its list.
            int max_line_no = System.Math.Min(first_line_offset + alg_lines.LinesPerPage, alg_lines.Lines.Count);
            // Rows start at 17 mm, just below the header rule, and step down 4 mm each. Left text
            // starts at 32 mm and right text ends at 219 mm.
            PointF left_loc = new PointF(32f, 17f), right_loc = new PointF(219f, 17f);
            using (Pen pen = this.DottedDashPen)
            using (Brush brush = this.TextBrush)
            {
                for (int n = first_line_offset; n < max_line_no; ++n)
                {
                    InterpLine line = alg_lines.Lines[n];
                    if (line.Left != null)
                        DrawText(gc, line.Left, mFontNormal, brush, left_loc);
                    if (line.Right != null)
                        DrawText(gc, line.Right, mFontNormal, brush, right_loc, StringAlignment.Far);
                    if (line.IsFirstLineOfAnInterp == true)
                    {
                        // The bullet is right-aligned at the start of the left column, so it hangs
                        // in the margin before the text.
                        DrawText(gc, "• ", mFontNormal, brush, left_loc, StringAlignment.Far);
                        if (line.Right != null && line.Right.Length > 0)
                        {
                            // The leader runs from 1 mm after the left text to 1 mm before the
                            // right text, 3 mm below the row top. With widths 50 and 40 it spans
                            // 83 to 178 mm; when the texts meet, nothing is drawn.
                            float start_x = left_loc.X + line.LeftLength + 1;
                            float end_x = right_loc.X - line.RightLenght - 1;
                            float y = left_loc.Y + 3;
                            if (start_x < end_x)
                                gc.DrawLine(pen, start_x, y, end_x, y);
                        }
                    }
                    left_loc.Y += 4;
                    right_loc.Y += 4;
                }
                // When rows remain for a later page, the continued label goes on the row after the
                // last one drawn.
                if (max_line_no < alg_lines.Lines.Count)
                    DrawText(gc, mRm.LabelContinued, mFontNormal, brush, left_loc);
            }
        }
        private void DrawGlobalMeas(Graphics gr)
        {
            using (Pen pen = this.LinePen)
                gr.DrawLine(pen, 0, 42.5f, 25, 42.5f);

            // Labels start at x 1 and values end at x 26. The five interval rows run from 17 to 33
            // mm.
            PointF loc = new PointF(1f, 17f);
            PointF val_loc = new PointF(26f, 17f);
            IMeasurement12 meas = mData12.Measurements;
            using (Brush brush = this.TextBrush)
            {
                DrawText(gr, mRm.LabelRate, mFontNormal, brush, loc);
                DrawText(gr, meas.HR, mFontNormal, brush, val_loc, StringAlignment.Far);
                loc.Y += 4;
                val_loc.Y += 4;
                DrawText(gr, mRm.LabelPR, mFontNormal, brush, loc);
                DrawText(gr, meas.PR, mFontNormal, brush, val_loc, StringAlignment.Far);
                loc.Y += 4;
                val_loc.Y += 4;
                DrawText(gr, mRm.LabelQRSd, mFontNormal, brush, loc);
                DrawText(gr, meas.QrsDur, mFontNormal, brush, val_loc, StringAlignment.Far);
                loc.Y += 4;
                val_loc.Y += 4;
                DrawText(gr, mRm.LabelQT, mFontNormal, brush, loc);
                DrawText(gr, meas.Qt, mFontNormal, brush, val_loc, StringAlignment.Far);
                loc.Y += 4;
                val_loc.Y += 4;
                DrawText(gr, mRm.LabelQTc, mFontNormal, brush, loc);
                DrawText(gr, meas.Qtc, mFontNormal, brush, val_loc, StringAlignment.Far);

                DrawText(gr, mRm.LabelAxis, mFontNormal, brush, new PointF(12.5f, 38f), StringAlignment.Center);
                loc.Y = 43;
                val_loc.Y = 43;
                DrawText(gr, mRm.LabelPaxis, mFontNormal, brush, loc);
                DrawText(gr, meas.Paxis, mFontNormal, brush, val_loc, StringAlignment.Far);
                loc.Y += 4;
                val_loc.Y += 4;
                DrawText(gr, mRm.LabelQRSaxis, mFontNormal, brush, loc);
                DrawText(gr, meas.Qaxis, mFontNormal, brush, val_loc, StringAlignment.Far);
                loc.Y += 4;
                val_loc.Y += 4;
                DrawText(gr, mRm.LabelTaxis, mFontNormal, brush, loc);
                DrawText(gr, meas.Taxis, mFontNormal, brush, val_loc, StringAlignment.Far);
            }
        }
        private void DrawGrid(Graphics gr)
        {
            // The rectangle takes whole millimetres, so a 266.7 mm page width becomes 266.
            Rectangle rect = new Rectangle(0, (int)mGridOffset_Y, (int)mPageWidth_mm,
                mGridHeight);
            DrawGrid(gr, rect);
        }
        private void DrawWaveforms(Graphics gr)
        {
            int nRows = mData12.ReportInfo.NRows;
            int nColumns = mData12.ReportInfo.NColumns;
            int nRhythms = mData12.ReportInfo.NRhythms;

            float x = 0;
            int nTotalNumberOfWaveForms = nRows + nRhythms;
            float yInterval, yStart;
            // Height80 forms use fixed spacing by strip count. Four or more strips are 19 mm apart
            // starting 12 mm into the grid, three are 25 mm apart from 15, and fewer are 40 mm
            // apart from 20.
            if (mFormFactor == Zentevik.LanmeBex.ECG12Rendering.FormFactor.PagedHeight80 || mFormFactor == Zentevik.LanmeBex.ECG12Rendering.FormFactor.SinglePageHeight80)
            {
                if (nTotalNumberOfWaveForms >= 4)
                {
                    yStart = 12 + mGridOffset_Y;
                    yInterval = 19f;
                }
                else if (nTotalNumberOfWaveForms == 3)
                {
                    yStart = 15 + mGridOffset_Y;
                    yInterval = 25f;
                }
                else
                {
                    yStart = 20 + mGridOffset_Y;
                    yInterval = 40f;
                }
            }
            else
            {
                // Otherwise the grid is shared evenly using integer division: 4 strips in 137 mm
                // give 34 mm spacing, with the first strip centred 17 mm in.
                yInterval = mGridHeight / nTotalNumberOfWaveForms;
                yStart = yInterval / 2f + mGridOffset_Y;
            }

            // The 250 mm trace width is shared among the columns at 25 mm per second. With 4
            // columns at 500 samples per second, each column is 62.5 mm wide and holds 1250
            // samples, and each sample advances 0.05 mm.
            float xInterval = 250f / nColumns;
            int column_length = (int)(xInterval / 25 * mData12.ECGData.SamplingRate);
            float xWidth = 25f / mData12.ECGData.SamplingRate;

            for (int index_column = 0; index_column < nColumns; ++index_column)
            {
                x = xInterval * index_column + 1;
                // With TimeSequential, each column continues where the previous one ended;
                // otherwise every column starts at sample 0.
                int this_column_start = TimeSequential ? column_length * index_column : 0;
                float y = yStart;
                for (int index_row = 0; index_row < nRows; ++index_row)
                {
                    int channel = mData12.ECGData.TwelveLeadChannel(index_row, index_column);
                    DrawWaveForm(gr, channel, this_column_start, column_length, x, y, xWidth);
                    // The calibration pulse at x 253 is drawn once per row, during the first
                    // column's pass.
                    if (index_column == 0)
                    {
                        using (Pen pen = WavePen)
                            DrawCalPulse(253f, y, pen, gr);
                    }

                    y += yInterval;
                }
            }
            // Rhythm strips follow the lead rows at the same spacing. Each starts at x 1, covers
            // 10 seconds of samples and gets its own calibration pulse.
            float yPosRhythm = yStart + nRows * yInterval;
            for (int index_rhythm = 0; index_rhythm < nRhythms; ++index_rhythm)
            {
                x = 1;
                int channel = mData12.ECGData.RhythmChannel(index_rhythm);
                int maxRhythmTime = 10 * mData12.ECGData.SamplingRate;
                DrawWaveForm(gr, channel, 0, maxRhythmTime, x, yPosRhythm, xWidth);
                using (Pen pen = WavePen)
                    DrawCalPulse(253f, yPosRhythm, pen, gr);
                yPosRhythm += yInterval;
            }
        }

        private void DrawErrorMessage(Graphics gc)
        {
            // The message sits 10 mm into the grid area; the detail goes in parentheses 6 mm lower
            // and 6 mm further in.
            PointF loc = new PointF(10f, mGridOffset_Y + 10);
            DrawingUtility.DrawString(gc, mRm.MessageCouldNotLoad, mFontNormalBold, TextBrush, loc);
            if (mErrorText != null)
            {
                String text = string.Format("({0})", mErrorText);
                loc.Y += 6;
                loc.X += 6;
                DrawingUtility.DrawString(gc, text, mFontNormalBold, TextBrush, loc);
            }
        }

        private static ArrayList SplitIntoLines(string s, float len_limit, Graphics gc, Font font)
        {
            ArrayList result = new ArrayList();
            if (s == null)
                return result;
            // An empty separator array splits on whitespace. Runs of whitespace give empty
            // entries, which the loop skips.
            string[] words = s.Split(new Char[0]);
            string line = null;
            foreach (string w in words)
            {
                if (w.Length == 0)
                    continue;
                if (line == null)
                    line = w + " ";
                else
                {
                    // Greedy wrapping: the current line, trailing space included, is measured
                    // together with the next word in the context's page unit. Reaching the limit
                    // starts a new line. A first word wider than the limit still gets a line of
                    // its own, and null input gives an empty list.
                    SizeF size = DrawingUtility.MeasureStringMM(gc, line, font);
                    if (size.Width + DrawingUtility.MeasureStringMM(gc, w, font).Width >= len_limit)
                    {
                        line = line.Trim();
                        result.Add(line);
                        line = w + " ";
                    }
                    else
                        line = line + w + " ";
                }
            }
            if (line != null)
            {
                line = line.Trim();
                result.Add(line);
            }
            return result;
        }
    }
}
