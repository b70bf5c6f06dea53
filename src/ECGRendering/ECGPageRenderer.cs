/*
 * Lays ECG data out as strips on printed pages and draws them, one page per RenderNextPage call.
 * Fields such as mCurrentChannelIndex, mTimeRangeIndex, mStart_msec and mEnd_msec act as a cursor
 * that survives between calls, so each page continues where the last one stopped. ResetToFirstPage
 * sets that cursor, and ECGPrintDocument calls it when printing begins. For each page,
 * RenderNextPage first draws the headers and footers and removes their bands from the page area.
 * PageLayoutSetup then chooses the time-range, spliced or separate layout, and each of these
 * stacks strips down the page through LayoutPageStrips. HasMorePages reads the advanced cursor
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;


namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
    /// <summary>
    /// This class handles the rendering of a page of ECG. It understands the layout model.
    /// The main method is RenderNextPage in which, the ECG will be laid out on a page.
    /// </summary>
    internal class ECGPageRenderer : Disposable
    {
        #region internal variables
        // Header footer font
        private Font mHeaderFooterFont;
        /// <summary>
        /// Copy of the caller's segments made by ECGDataSegment.IntelligentClone; this renderer
        /// owns it and disposes it when replaced or disposed, and it feeds strip painting and the
        /// page epoch.
        /// </summary>
        private ECGDataSegmentCollection mDataSegments;
        /// <summary>
        /// Segments grouped by channel, each group sorted by start time; mCurrentChannelIndex
        /// indexes this collection, so its order is the order channels appear on paper.
        /// </summary>
        private ECGDataChannelCollection mChannelledDataSegments;
        /// <summary>
        /// Sorted copy of the events, or null when none or an empty collection was given.
        /// </summary>
        private MonitorEventCollection mMonitorEvents;
        /// <summary>
        /// Copy sorted by begin time, or null when none or an empty collection was given; a
        /// non-null value switches layout to time-range mode.
        /// </summary>
        private TimeRangeCollection mTimeRanges;
        private ECGLayoutMode mLayoutMode;
        private IRenderingHints mRenderingHints;
        private IHeaderFooter[] mHeaders;
        private IHeaderFooter[] mFooters;
        private bool mNoColor;
        /// <summary>
        /// Set to 0 by ResetToFirstPage and incremented at the start of each RenderNextPage, so the
        /// first page is 1; header and footer fields receive it.
        /// </summary>
        private int mCurrentPageNumber;
        /// <summary>
        /// Index of the channel currently being laid out; a channel whose data does not fit
        /// continues on the next page with the same index.
        /// </summary>
        private int mCurrentChannelIndex;
        /// <summary>
        /// Start time, in msec, of the next strip to lay out; LayoutPageStrips advances it by each
        /// strip's span plus one.
        /// </summary>
        private int mStart_msec;
        /// <summary>
        /// End of the current channel's data, set by ResetToFirstPage and on each channel change;
        /// outside time-range mode HasMorePages compares mStart_msec against it.
        /// </summary>
        private int mEnd_msec;
        /// <summary>
        /// Index into the begin-sorted mTimeRanges of the range being laid out; it may reach
        /// mTimeRanges.Count once a channel's ranges are done.
        /// </summary>
        private int mTimeRangeIndex;
        /// <summary>
        /// True when the last strip stopped short of its range or segment end because the page
        /// filled.
        /// </summary>
        private bool mCurrentStripHasDataLeft;
        /// <summary>
        /// Top-left position, in mm, where the next strip goes; reset at the top of each page and
        /// moved down after each strip.
        /// </summary>
        private PointF nextStripLocation;
        /// <summary>
        /// Usable strip width in mm, recomputed for each page by getStripLength.
        /// </summary>
        private float stripLength;

        private Font HeaderFooterFont
        {
            get
            {
                // Created on first use and cached; Dispose releases it.
                if (mHeaderFooterFont == null)
                {
                    mHeaderFooterFont = new Font(LayoutMode.DefaultFontName,
                               LayoutMode.HeaderFooterFontSize, FontStyle.Regular);
                    if (mHeaderFooterFont == null)
                    {
                        mHeaderFooterFont = new Font(FontFamily.GenericSansSerif,
                                   LayoutMode.HeaderFooterFontSize, FontStyle.Regular);
                    }
                }

                return mHeaderFooterFont;
            }
        }

        /// <summary>
        /// Header footer brush.
        /// </summary>
        private Brush HeaderFooterBrush
        {
            // Returns a new brush on every read, so each caller must dispose it, as the using
            // blocks do.
            get { return new SolidBrush(Color.Black); }
        }

        /// <summary>
        /// The ECG DataSegments in the display.
        /// </summary>
        /// <value>The data segments.</value>
        public ECGDataSegmentCollection DataSegments
        {
            set
            {
                // After this setter runs, the grouped collection is never null, only empty when no
                // segments were given, so ResetToFirstPage and RenderNextPage report nothing to
                // print.
                mChannelledDataSegments = null;
                if (mDataSegments != null)
                {
                    mDataSegments.Dispose();
                    mDataSegments = null;
                }
                mChannelledDataSegments = new ECGDataChannelCollection();

                if (value != null)
                {
                    // The grouping below is built from the caller's collection, not from this
                    // clone.
                    mDataSegments = ECGDataSegment.IntelligentClone(value);
                    ECGDataChannelCollection channelledDataSegments = new ECGDataChannelCollection(value);
                    ECGDataSegmentStartTimeComparer comparer = new ECGDataSegmentStartTimeComparer();
                    for (int i = 0; i < channelledDataSegments.Count; i++)
                    {
                        ECGDataSegmentCollection channeledDataSegments = channelledDataSegments.GetSegments(i);
                        // Sorting puts the earliest segment at index 0 and the latest at the end;
                        // ResetToFirstPage and the channel changes read the time bounds from those
                        // positions.
                        channeledDataSegments.Sort(comparer);
                        mChannelledDataSegments.Add(channelledDataSegments.GetChannelID(i), channeledDataSegments);
                    }
                }
            }
        }

        /// <summary>
        /// The monitor events.
        /// </summary>
        /// <value>The monitor events.</value>
        public MonitorEventCollection MonitorEvents
        {
            set
            {
                // Null and empty both collapse to null, so later code only needs a null test.
                if (value == null || value.Count == 0)
                {
                    mMonitorEvents = null;
                }
                else
                {
                    mMonitorEvents = new MonitorEventCollection(value);
                    mMonitorEvents.Sort();
                }
            }
        }

        /// <summary>
        /// The time ranges.
        /// </summary>
        /// <value>The time ranges.</value>
        public TimeRangeCollection TimeRanges
        {
            set
            {
                // Null and empty both collapse to null; ResetToFirstPage and the layout code rely
                // on a non-null value holding at least one range.
                if (value == null || value.Count == 0)
                {
                    mTimeRanges = null;
                }
                else
                {
                    mTimeRanges = new TimeRangeCollection(value);
                    // Begin order lets mTimeRangeIndex walk the ranges from earliest to latest.
                    mTimeRanges.Sort(new TimeRangeBeginTimeComparer());
                }
            }
        }

        /// <summary>
        /// layout mode used by the renderer engine.
        /// </summary>
        /// <remarks>If this is not set, the default layout mode will be used.</remarks>
        /// <value>The layout mode.</value>
        public ECGLayoutMode LayoutMode
        {
            get
            {
                // Falls back to the default layout mode on first read and keeps it, so later reads
                // return the same object.
                if (mLayoutMode == null)
                {
                    mLayoutMode = ECGLayoutMode.DefaultLayoutMode;
                }
                return mLayoutMode;
            }
            set { mLayoutMode = value; }
        }
        
        /// <summary>
        /// rendering hints used by the renderer engine.
        /// </summary>
        /// <remarks>If this is not set, the default hints with 20 mm/second will be used.</remarks>
        /// <value>The rendering hints.</value>
        public IRenderingHints RenderingHints { set { mRenderingHints = value; } }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        /// <value>The header.</value>
        public IHeaderFooter Header
        {
            set
            {
                // Replaces any array set through Headers with a one-element array, or clears
                // headers on null.
                if (value == null)
                {
                    mHeaders = null;
                }
                else
                {
                    mHeaders = new IHeaderFooter[1];
                    mHeaders[0] = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the headers.
        /// </summary>
        /// <value>The headers.</value>
        public IHeaderFooter[] Headers { set { mHeaders = value; } }

        /// <summary>
        /// Gets or sets the footer.
        /// </summary>
        /// <value>The footer.</value>
        public IHeaderFooter Footer
        {
            set
            {
                // Replaces any array set through Footers with a one-element array, or clears
                // footers on null.
                if (value == null)
                {
                    mFooters = null;
                }
                else
                {
                    mFooters = new IHeaderFooter[1];
                    mFooters[0] = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the footers.
        /// </summary>
        /// <value>The footers.</value>
        public IHeaderFooter[] Footers { set { mFooters = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether no color.
        /// </summary>
        /// <remarks>Set to true when printing on a non-color printer.</remarks>
        /// <value><c>true</c> if no color; otherwise, <c>false</c>.</value>
        public bool NoColor { set { mNoColor = value; } }

        /// <summary>
        /// Gets the current page number.
        /// </summary>
        public int CurrentPageNumber { get { return mCurrentPageNumber; } }

        /// <summary>
        /// resets to the first page in case the user wants to reprint.
        /// </summary>
        public bool ResetToFirstPage()
        {
            // False tells the caller there is nothing to print; ECGPrintDocument then cancels the
            // job.
            if (mChannelledDataSegments == null || mChannelledDataSegments.Count == 0)
            {
                return false;
            }

            if (mTimeRanges != null && mTimeRanges.Count == 0)
            {
                return false;
            }

            // Reset the cursor to the first channel; the time window is chosen below.
            mCurrentPageNumber = 0;
            mCurrentChannelIndex = 0;
            mCurrentStripHasDataLeft = false;
            if (mTimeRanges != null)
            {
                // Sorting by end time puts the latest end last, then re-sorting by begin restores
                // layout order. For example, ranges 0-5000, 1000-9000 and 2000-3000 give mEnd_msec
                // 9000 and mStart_msec 0.
                mTimeRanges.Sort(new TimeRangeEndTimeComparer());
                mEnd_msec = mTimeRanges[mTimeRanges.Count - 1].EndMsec;
                mTimeRanges.Sort(new TimeRangeBeginTimeComparer());
                mStart_msec = mTimeRanges[0].BeginMsec;
                mTimeRangeIndex = 0;
            }
            else
            {
                // Without time ranges, the bounds come from the first channel; every later channel
                // loads its own bounds when the cursor moves to it.
                ECGDataSegmentCollection channeledDataSegments = mChannelledDataSegments.GetSegments(0);
                mStart_msec = channeledDataSegments[0].StartTime;
                mEnd_msec = channeledDataSegments[channeledDataSegments.Count - 1].EndTime;
            }

            return true;
        }

        /// <summary>
        /// Renders the next page.
        /// </summary>
        /// <param name="gc">The graphics.</param>
        /// <param name="boundRect_mm">The bound rect_mm.</param>
        /// <param name="hasMorePages">if set to <c>true</c> [has more pages].</param>
        /// <returns></returns>
        public bool RenderNextPage(Graphics gc,
                                   RectangleF bound_rect_mm, out bool has_more_pages)
        {
            // Incremented before headers are drawn so they show the page being printed.
            ++mCurrentPageNumber;

            has_more_pages = false;
            if (mChannelledDataSegments != null && mChannelledDataSegments.Count > 0)
            {
                // bound_rect_mm is passed by ref, so the header and footer bands are removed from
                // it before strips are laid out in what remains.
                printHeaderFooter(gc, ref bound_rect_mm);

                // Layout advances the cursor while building this page's strips; the collection is
                // disposed once they are painted.
                using (ECGStripSegmentCollection segment_collection = PageLayoutSetup(gc, bound_rect_mm))
                {
                    foreach (ECGStripSegment segment in segment_collection)
                    {
                        segment.NoColor = mNoColor;
                        segment.OnPaint(gc, bound_rect_mm, mDataSegments, mMonitorEvents);
                    }
                }

                // Read after layout so it reflects the cursor advanced by this page.
                has_more_pages = HasMorePages;

                return true;
            }

            // No channel data: no page is drawn, and the print document cancels.
            return false;
        }

        /// <summary>
        /// Determines whether this instance has more pages.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance has more pages; otherwise, <c>false</c>.
        /// </returns>
        private bool HasMorePages
        {
            get
            {
                if (mChannelledDataSegments == null)
                {
                    return false;
                }

                // Any channel after the current one means more pages.
                if (mCurrentChannelIndex < mChannelledDataSegments.Count - 1)
                {
                    return true;
                }

                if (mCurrentChannelIndex == mChannelledDataSegments.Count - 1)
                {
                    // On the last channel the answer depends on the mode: time ranges left, or
                    // time left in the channel.
                    if (mTimeRanges != null)
                    {
                        if (mTimeRangeIndex < mTimeRanges.Count - 1)
                        {
                            return true;
                        }

                        // On the last range, a page remains only if the page filled before the
                        // range ended.
                        if (mTimeRangeIndex == mTimeRanges.Count - 1)
                        {
                            return mCurrentStripHasDataLeft;
                        }
                    }
                    else
                    {
                        // Spliced and separate modes continue while the start cursor is still
                        // before the channel end.
                        return mStart_msec < mEnd_msec;
                    }
                }

                // Reached once the cursor is past the last channel, or on the last channel when
                // mTimeRangeIndex has already passed the last range.
                return false;
            }
        }
        
        /// <summary>
        /// Prints the header footer.
        /// </summary>
        /// <param name="gc">The graphics object to use.</param>
        /// <param name="bound_rect_mm">The bound rect_mm.</param>
        private void printHeaderFooter(Graphics gc, ref RectangleF bound_rect)
        {
            // Saves the state and switches to millimetres so the 7-unit bands are 7 mm; the state
            // is restored at the end so strip drawing is unaffected.
            GraphicsState gc_state = gc.Save();
            gc.PageUnit = GraphicsUnit.Millimeter;

            Font header_footer_font = HeaderFooterFont;
            using (Brush brush = HeaderFooterBrush)
            {
                if (mHeaders != null)
                {
                    foreach (IHeaderFooter header in mHeaders)
                    {
                        // Each header takes a 7 mm band at the current top, and the bound then
                        // moves down and shrinks by the same amount.
                        RectangleF rect = new RectangleF(bound_rect.Left, bound_rect.Top, bound_rect.Width, 7);
                        printHeaderFooterLine(gc, rect, header);
                        bound_rect.Y += 7;
                        bound_rect.Height -= 7;
                    }
                }

                if (mFooters != null)
                {
                    // Footers are placed bottom-up in reverse order, so the first footer sits
                    // highest. With two footers and height 100, footer 1 takes 93-100 and footer 0
                    // takes 86-93, leaving height 86.
                    for (int i = mFooters.Length - 1; i >= 0; i--)
                    {
                        bound_rect.Height -= 7;
                        RectangleF rect = new RectangleF(bound_rect.Left, bound_rect.Bottom, bound_rect.Width, 7);
                        printHeaderFooterLine(gc, rect, mFooters[i]);
                    }
                }
            }
            gc.Restore(gc_state);
        }

        /// <summary>
        /// Prints the header footer line.
        /// </summary>
        /// <param name="gc">The graphics to use.</param>
        /// <param name="rect">The rect.</param>
        /// <param name="line">The line.</param>
        private void printHeaderFooterLine(Graphics gc, RectangleF rect, IHeaderFooter line)
        {
            // Null entries in the header or footer arrays are skipped.
            if (line != null)
            {
                using (Brush brush = HeaderFooterBrush)
                {
                    // Each field gets the page number and may return null to leave that position
                    // empty.
                    string left_string = line.LeftField(mCurrentPageNumber);
                    if (left_string != null)
                    {
                        DrawingUtility.DrawString(gc, left_string, HeaderFooterFont, brush, 
                            new PointF(rect.X, rect.Y));
                    }

                    string center_string = line.CenterField(mCurrentPageNumber);
                    if (center_string != null)
                    {
                        SizeF sz = DrawingUtility.MeasureStringMM(gc, center_string, HeaderFooterFont);
                        // Centring subtracts half the measured width from the band midpoint; with
                        // X 10, width 180 and text 20 wide, x is 10 + 90 - 10 = 90.
                        float x = rect.X + rect.Width / 2;
                        x -= sz.Width / 2;
                        DrawingUtility.DrawString(gc, center_string, HeaderFooterFont, brush, new PointF(x, rect.Y));
                    }

                    string right_string = line.RightField(mCurrentPageNumber);
                    if (right_string != null)
                    {
                        SizeF sz = DrawingUtility.MeasureStringMM(gc, right_string, HeaderFooterFont);
                        // Right alignment places the text's right edge at the band's right edge.
                        float x = rect.X + rect.Width - sz.Width;
                        DrawingUtility.DrawString(gc, right_string, HeaderFooterFont, brush, new PointF(x, rect.Y));
                    }
                }
            }
        }

        /// <summary>
        /// page layout setup.
        /// </summary>
        /// <returns></returns>
        private ECGStripSegmentCollection PageLayoutSetup(Graphics gc, RectangleF bound)
        {
            // Setup layout parameters, our boundary is in mm.

            // strip length
            stripLength = getStripLength(bound);

            // Starting point back to left corner of the bounding rect
            nextStripLocation = new PointF(bound.X, bound.Y);
            // Adjust next starting point by margins
            nextStripLocation.X += LayoutMode.RightMargin_mm + LayoutMode.LeftLabelWidth_mm;
            // Only the horizontal margin and label offsets and the top margin apply here; the
            // bottom margin is checked per strip.
            nextStripLocation.Y += LayoutMode.TopMargin_mm;

            // Now layout the channels on the page.
            ECGStripSegmentCollection ret = new ECGStripSegmentCollection();
            // Time ranges take precedence over the Splice setting; separate-segment layout is the
            // remaining case.
            if (mTimeRanges != null)
            {
                ret.Add(LayoutTimeRangePageStrips(bound));
            }
            else if (LayoutMode.Splice)
            {
                ret.Add(LayoutSplicedPageStrips(bound));
            }
            else
            {
                ret.Add(LayoutSeparatePageStrips(bound));
            }

            // The first data segment's epoch is copied into every strip on the page.
            DateTime epoch = ((ECGDataSegment)mDataSegments[0]).Epoch;
            foreach (ECGStripSegment seg in ret)
            {
                seg.Epoch = epoch;
            }

            return ret;
        }

        /// <summary>
        ///  In "Time ranges" layout mode
        /// </summary>
        private ECGStripSegmentCollection LayoutTimeRangePageStrips(RectangleF bound)
        {
            ECGStripSegmentCollection ret = new ECGStripSegmentCollection();
            if (mTimeRanges != null)
            {
                // Outer loop over channels and inner loop over ranges; returning early keeps both
                // indexes for the next page.
                while (mCurrentChannelIndex < mChannelledDataSegments.Count)
                {
                    ECGDataSegmentCollection channeledDataSegment = mChannelledDataSegments.GetSegments(mCurrentChannelIndex);
                    int channel = mChannelledDataSegments.GetChannelID(mCurrentChannelIndex);
                    while (mTimeRangeIndex < mTimeRanges.Count)
                    {
                        // A cursor behind the range start jumps forward to it; a cursor inside the
                        // range, continuing from the last page, is kept.
                        if (mStart_msec < mTimeRanges[mTimeRangeIndex].BeginMsec)
                        {
                            mStart_msec = mTimeRanges[mTimeRangeIndex].BeginMsec;
                        }

                        // Hints are chosen in order: explicitly set hints, the segment containing
                        // mStart_msec, the first segment that provides hints, then
                        // RenderingHints_20mm.
                        IRenderingHints rendering_hints = mRenderingHints;
                        if (rendering_hints == null)
                        {
                            foreach (IECGDataSegment seg in channeledDataSegment)
                            {
                                if (mStart_msec >= seg.StartTime && mStart_msec < seg.EndTime)
                                {
                                    rendering_hints = seg as IRenderingHints;
                                    break;
                                }
                            }
                        }
                        if (rendering_hints == null)
                        {
                            foreach (IECGDataSegment seg in channeledDataSegment)
                            {
                                rendering_hints = seg as IRenderingHints;
                                if (rendering_hints != null)
                                {
                                    break;
                                }
                            }
                        }
                        if (rendering_hints == null)
                        {
                            rendering_hints = new RenderingHints_20mm();
                        }

                        // Fills the page with strips from mStart_msec up to this range's end,
                        // advancing mStart_msec.
                        ret.Add(LayoutPageStrips(channel, bound, mTimeRanges[mTimeRangeIndex].EndMsec, rendering_hints));
                        // Data is left only when the page filled before the range end.
                        mCurrentStripHasDataLeft = mStart_msec < mTimeRanges[mTimeRangeIndex].EndMsec;

                        if (!mCurrentStripHasDataLeft)
                        {
                            // The range is finished, so move to the next one and place the cursor
                            // at its begin; the flag is recomputed so a non-empty next range keeps
                            // the loop going.
                            ++mTimeRangeIndex;
                            if (mTimeRangeIndex < mTimeRanges.Count)
                            {
                                mStart_msec = mTimeRanges[mTimeRangeIndex].BeginMsec;
                                mCurrentStripHasDataLeft = mStart_msec < mTimeRanges[mTimeRangeIndex].EndMsec;
                            }
                        }

                        // Ends the page when the page is full, or when the flag is false: the next
                        // range is empty or all ranges are done. Finishing the last range returns
                        // here, so the next channel starts on a new page.
                        if (!mCurrentStripHasDataLeft || !HaveRoomForMoreStrip(bound, rendering_hints))
                        {
                            return ret;
                        }
                    }
                    // Channel finished: start the next channel from the first range.
                    ++mCurrentChannelIndex;
                    mTimeRangeIndex = 0;
                    mStart_msec = mTimeRanges[0].BeginMsec;
                }
            }
            return ret;
        }

        /// <summary>
        /// In "Splice" layout mode
        /// </summary>
        private ECGStripSegmentCollection LayoutSplicedPageStrips(RectangleF bound)
        {
            ECGStripSegmentCollection ret = new ECGStripSegmentCollection();
            while (mCurrentChannelIndex < mChannelledDataSegments.Count)
            {
                ECGDataSegmentCollection channel_data_segments = mChannelledDataSegments.GetSegments(mCurrentChannelIndex);
                int channel = mChannelledDataSegments.GetChannelID(mCurrentChannelIndex);
                // Each channel is laid out as one continuous span from its first segment's start
                // to its last segment's end, across any gaps.
                IECGDataSegment first_of_channel = channel_data_segments[0];
                IECGDataSegment last_of_channel = channel_data_segments[channel_data_segments.Count - 1];

                // In Splice mode getRenderingHints ignores this argument and uses the first data
                // segment when no hints were set.
                IRenderingHints rendering_hints = getRenderingHints(first_of_channel);

                // Lays strips down the page from mStart_msec up to the channel's last end time,
                // advancing mStart_msec.
                ret.Add(LayoutPageStrips(channel, bound, last_of_channel.EndTime, rendering_hints));

                // When the page is full the channel index is kept, so the next page resumes this
                // channel at mStart_msec.
                if (!HaveRoomForMoreStrip(bound, rendering_hints))
                {
                    return ret;
                }

                // Several channels can share a page; the next channel loads its own time bounds.
                ++mCurrentChannelIndex;
                if (mCurrentChannelIndex < mChannelledDataSegments.Count)
                {
                    ECGDataSegmentCollection channeledDataSegments = mChannelledDataSegments.GetSegments(mCurrentChannelIndex);
                    mStart_msec = channeledDataSegments[0].StartTime;
                    mEnd_msec = channeledDataSegments[channeledDataSegments.Count - 1].EndTime;
                }
            }
            return ret;
        }

        /// <summary>
        /// In "Blocks" layout mode
        /// </summary>
        private ECGStripSegmentCollection LayoutSeparatePageStrips(RectangleF bound)
        {
            ECGStripSegmentCollection ret = new ECGStripSegmentCollection();
            while (mCurrentChannelIndex < mChannelledDataSegments.Count)
            {
                ECGDataSegmentCollection channeledDataSegment = mChannelledDataSegments.GetSegments(mCurrentChannelIndex);
                int channel = mChannelledDataSegments.GetChannelID(mCurrentChannelIndex);
                // Skips segments that end at or before the cursor, so the loop below resumes at
                // the segment holding or following mStart_msec.
                int i = 0;
                for (; i < channeledDataSegment.Count; ++i)
                {
                    IECGDataSegment seg = channeledDataSegment[i];
                    if (mStart_msec < seg.EndTime)
                    {
                        break;
                    }
                }
                for (; i < channeledDataSegment.Count; ++i)
                {
                    IECGDataSegment seg = channeledDataSegment[i];
                    IRenderingHints rendering_hints = getRenderingHints(seg);
                    // Gaps between segments are skipped by jumping the cursor to the segment
                    // start.
                    if (mStart_msec < seg.StartTime)
                    {
                        mStart_msec = seg.StartTime;
                    }

                    // Strips end at this segment's end time, so no strip spans two segments.
                    ret.Add(LayoutPageStrips(channel, bound, seg.EndTime, rendering_hints));
                    mCurrentStripHasDataLeft = mStart_msec < seg.EndTime;
                    // Stops the page when it filled mid-segment or has no room for another strip;
                    // the segment is found again by the skip loop on the next page.
                    if (mCurrentStripHasDataLeft || !HaveRoomForMoreStrip(bound, rendering_hints))
                    {
                        return ret;
                    }
                }

                // All segments of this channel are done; load the next channel's bounds.
                ++mCurrentChannelIndex;
                if (mCurrentChannelIndex < mChannelledDataSegments.Count)
                {
                    ECGDataSegmentCollection channeledDataSegments = mChannelledDataSegments.GetSegments(mCurrentChannelIndex);
                    mStart_msec = channeledDataSegments[0].StartTime;
                    mEnd_msec = channeledDataSegments[channeledDataSegments.Count - 1].EndTime;
                }
            }
            return ret;
        }

        /// <summary>
        /// For one channel, layout strips.
        /// </summary>
        /// <param name="channel">channel id</param>
        /// <param name="bound">the boundary limit</param>
        /// <param name="end_time_msec">the end time</param>
        /// <param name="hints">rendering hints</param>
        /// <returns>a collection of ECGStripSegment objects.</returns>
        private ECGStripSegmentCollection LayoutPageStrips(int channel,
            RectangleF bound, int end_time_msec, IRenderingHints hints)
        {
            ECGStripSegmentCollection ret = new ECGStripSegmentCollection();
            float total_height = hints.Yheight_mm +
                                 LayoutMode.BottomLabelHeight_mm + LayoutMode.BottonMargin_mm;

            // Strips are added while one more fits above the bound's bottom and time remains
            // before end_time_msec.
            while (nextStripLocation.Y + total_height <= bound.Bottom && mStart_msec < end_time_msec)
            {
                int span = end_time_msec - mStart_msec;
                float ms_per_mm = hints.Xmsec_per_mm;
                // The remaining span is converted to mm, capped at stripLength, and converted back
                // with rounding. For example, 25000 msec at 40 msec/mm is 625 mm, capped at 250
                // mm, giving a 10000 msec strip.
                float strip_mm_length = ((float) span)/ms_per_mm;
                if (strip_mm_length > stripLength)
                {
                    strip_mm_length = stripLength;
                }
                span = (int) (strip_mm_length*ms_per_mm + 0.5);

                // If creating a strip throws, it is logged and skipped; the cursor still advances
                // below, so the loop cannot repeat the same strip.
                try
                {
                    ECGStripSegment segment = new ECGStripSegment(channel,
                                                 mStart_msec, mStart_msec + span, hints);
                    segment.LocationMM = nextStripLocation;
                    segment.LayoutMode = LayoutMode;
                    ret.Add(segment);
                    // The next strip goes below this one's plot height, bottom label and
                    // inter-strip space.
                    nextStripLocation.Y += (hints.Ymax_mm - hints.Ymin_mm) + LayoutMode.BottomLabelHeight_mm + LayoutMode.InterStripSpace_mm;
                }
                catch(Exception ex)
                {
                    TraceLog.LogError("LayoutPageStrips: ECGStripSegment for channel {0} from {1}-{2} msec, skipped due to exception {3}",
                        channel, mStart_msec, mStart_msec + span, ex);
                }
                // The next strip begins one msec after this strip's end time; in the example above
                // the second strip starts at 10001.
                mStart_msec += span + 1;
            }

            return ret;
        }

        /// <summary>
        /// Gets the length of the strip.
        /// </summary>
        /// <param name="bound">The bounding rect.</param>
        /// <returns></returns>
        private float getStripLength(RectangleF bound)
        {
            // A configured length that is not positive, or wider than the space left after margins
            // and label, is replaced by that space.
            float length = LayoutMode.StripLength;
            float margin = LayoutMode.LeftMargin_mm + LayoutMode.LeftLabelWidth_mm + LayoutMode.RightMargin_mm;
            // all validations are done inside the setters of LayoutMode
            // so at this point, stripLength is either > 0 or equal to -1
            if (length <= 0 || length > bound.Width - margin)
            {
                length = bound.Width - margin;
            }
            // The length is then rounded down by MathUtil.RoundDownNice against the minor grid
            // increment, or against 1 when no increment is set.
            if (LayoutMode.MinorGridIncrement_X > 0)
            {
                length = MathUtil.RoundDownNice(length, LayoutMode.MinorGridIncrement_X);
            }
            else
            {
                length = MathUtil.RoundDownNice(length, 1);
            }
            return length;
        }

        /// <summary>
        /// Gets the rendering hints.
        /// </summary>
        /// <param name="ds">The ds.</param>
        /// <returns></returns>
        private IRenderingHints getRenderingHints(IECGDataSegment ds)
        {
            // Explicitly set hints win; otherwise Splice mode uses the first data segment and
            // other modes use the given segment, and RenderingHints_20mm is the last fallback.
            IRenderingHints ret = mRenderingHints;
            if (ret == null)
            {
                if (LayoutMode.Splice)
                {
                    ret = mDataSegments[0] as IRenderingHints;
                }
                else
                {
                    ret = ds as IRenderingHints;
                }
            }
            if (ret == null)
            {
                ret = new RenderingHints_20mm();
            }
            return ret;
        }

        /// <summary>
        /// Determines whether [nextRect] [is in bounded rect] [the specified bound].
        /// </summary>
        /// <param name="bound">The bound.</param>
        /// <param name="hints">The hints.</param>
        /// <returns>
        /// 	<c>true</c> if [nextRect] [is in bounded rect] [the specified bound]; otherwise, <c>false</c>.
        /// </returns>
        private bool HaveRoomForMoreStrip(RectangleF bound, IRenderingHints hints)
        {
            // Room is measured from the next strip position: the plot height plus the bottom label
            // and bottom margin must fit above the bound's bottom.
            float needed_height = (hints.Ymax_mm - hints.Ymin_mm) + LayoutMode.BottomLabelHeight_mm + LayoutMode.BottonMargin_mm;

            if (nextStripLocation.Y + needed_height > bound.Bottom)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Releases all managed resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the owned segment copy and the cached font are disposed; the other collections
            // are just dropped.
            if (disposing)
            {
                if (mDataSegments != null)
                {
                    mDataSegments.Dispose();
                    mDataSegments = null;
                }

                if (mHeaderFooterFont != null)
                {
                    mHeaderFooterFont.Dispose();
                    mHeaderFooterFont = null;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Orders data segments by ascending start time, for sorting each channel's segments.
    /// </summary>
    internal class ECGDataSegmentStartTimeComparer : IComparer<IECGDataSegment>
    {
        #region IComparer<IECGDataSegment> Members

        /// <summary>
        /// Compares the specified LHS.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns></returns>
        public int Compare(IECGDataSegment lhs, IECGDataSegment rhs)
        {
            // Negative, zero or positive as lhs starts before, with or after rhs.
            return lhs.StartTime - rhs.StartTime;
        }
        #endregion
    }
}
