using System.Drawing.Printing;
using System.Drawing;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
    /// <summary>
    /// This class provides a convenient way to print an ECG.
    /// </summary>
    public sealed class ECGPrintDocument : PrintDocument
    {
        #region users set/methods

        private ECGPageRenderer mPageRenderer = new ECGPageRenderer();
    
        /// <summary>
        /// Initializes a new instance of the <see cref="ECGPrintDocument"/> class.
        /// </summary>
        public ECGPrintDocument()
        {
        }

        /// <summary>
        /// The data set to be printed.
        /// </summary>
        /// <value>The data segments.</value>
        public ECGDataSegmentCollection DataSegments { set { mPageRenderer.DataSegments = value; } }

        /// <summary>
        /// The monitor events associated with the data set, if applicable.
        /// </summary>
        /// <value>The monitor events.</value>
        public MonitorEventCollection MonitorEvents { set { mPageRenderer.MonitorEvents = value; } }

        /// <summary>
        /// The time ranges when specific time ranges are to be printed.
        /// </summary>
        /// <value>The time ranges.</value>
        public TimeRangeCollection TimeRanges { set { mPageRenderer.TimeRanges = value; } }
        
        /// <summary>
        /// The layout mode to be used during printing.
        /// </summary>
        /// <remarks>If this is not specified, the default layout mode will be used.</remarks>
        /// <value>The layout mode.</value>
        public ECGLayoutMode LayoutMode { get { return mPageRenderer.LayoutMode; } set { mPageRenderer.LayoutMode = value; } }

        /// <summary>
        /// The rendering hints if they are different from the data segments to be printed.
        /// This allows to change how the ECG data is displayed on the page.
        /// </summary>
        /// <value>The rendering hints.</value>
        public IRenderingHints RenderingHints { set { mPageRenderer.RenderingHints = value; } }

        /// <summary>
        /// The page header.
        /// </summary>
        /// <value>The header.</value>
        public IHeaderFooter Header { set { mPageRenderer.Header = value; } }

        /// <summary>
        /// The page headers.
        /// </summary>
        /// <value>The headers.</value>
        public IHeaderFooter[] Headers { set { mPageRenderer.Headers = value; } }

        /// <summary>
        /// The page footer.
        /// </summary>
        /// <value>The footer.</value>
        public IHeaderFooter Footer { set { mPageRenderer.Footer = value; } }

        /// <summary>
        /// The page footers.
        /// </summary>
        /// <value>The footers.</value>
        public IHeaderFooter[] Footers { set { mPageRenderer.Footers = value; } }

        /// <summary>
        /// The index of the current page being rendered.
        /// </summary>
        /// <value>The index of the current page.</value>
        public int CurrentPageNumber { get { return mPageRenderer.CurrentPageNumber; } }
        #endregion

        #region override methods

        /// <summary>
        /// Prepares the renderer at the start of printing.
        /// </summary>
        /// <param name="e">The <see cref="System.Drawing.Printing.PrintEventArgs"/> instance containing the event data.</param>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Printing is cancelled for an invalid printer or when the renderer has no data or
            // empty ranges.
            if (!PrinterSettings.IsValid)
            {
                e.Cancel = true;
            }
            else
            {
                // Starting every print job from page one lets the same document be printed again.
                e.Cancel = !mPageRenderer.ResetToFirstPage();
            }
            base.OnBeginPrint(e);
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // Bail if the event is cancelled.
            if (e.Cancel == false)
            {
                // Placing the clip area in the middle
                RectangleF rect = e.MarginBounds;
                // MarginBounds come in hundredths of an inch; the renderer lays out in
                // millimetres.
                using (System.Drawing.Drawing2D.Matrix mx = DrawingUtility.Inch100th2mmXformer())
                {
                    DrawingUtility.Xform(mx, ref rect);
                }

                // Set on every page from the printer, so monochrome printers get strips drawn
                // without colour.
                mPageRenderer.NoColor = !PrinterSettings.SupportsColor;
                bool hasMorePages;
                bool handled = mPageRenderer.RenderNextPage(e.Graphics, rect, out hasMorePages);
                if (handled)
                {
                    e.HasMorePages = hasMorePages;
                }
                else
                {
                    // When nothing could be rendered the job is stopped instead of producing blank
                    // pages.
                    e.HasMorePages = false;
                    e.Cancel = true;
                }
            }
        }
      
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && mPageRenderer != null)
            {
                mPageRenderer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
