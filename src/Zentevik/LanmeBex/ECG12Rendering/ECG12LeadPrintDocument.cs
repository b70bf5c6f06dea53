using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Zentevik.LanmeBex.DataSDK.TwelveLead;
using Zentevik.LanmeBex.DataSDK.ECGRendering;

namespace Zentevik.LanmeBex.ECG12Rendering
{
    /// <summary>
    /// Print document for a 12 lead ECG.
    /// </summary>
    public sealed class ECG12LeadPrintDocument : PrintDocument
    {
		// private variables.
        private bool mNoMinorGrid = false;
		private FormFactor mFormFactor;
		private IHeaderFooter mFooter;
		private bool mPrintGrid = true;
        private bool? mTimeSequential = null;
		private string mPatientName;
		private string mPatientId;
        private int nPageNumber;			// current page number
        private Zentevik.LanmeBex.DataSDK.TwelveLeadRendering.BaseRenderer12 mRenderer;
        private int nPages;

		/// <summary>
		/// Construct default. Most common usage is to let the renderer
		/// determined paged A4, or otherwise US stays One Page.
		/// </summary>
		public ECG12LeadPrintDocument()
		:this(FormFactor.Paged)
		{
		}

		public ECG12LeadPrintDocument(FormFactor form_factor)
		{
			this.DefaultPageSettings.Landscape = true;
		    mFormFactor = form_factor;
		}

		protected override void Dispose(bool disposing)
		{
			// this document is allocated by the UI, not by this DLL, and one would
			// presume that the App handles disposing it. We may use it more than
			// one, so we don't automatically dispose it.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Render with or without the grid (Threshold considerations may override).
		/// </summary>
		public bool WithGrid
		{
			get
			{
				return mPrintGrid;
			}
			set 
			{
				mPrintGrid = value;
				if (mRenderer != null) 
				{
					mRenderer.ShowGrid = value;
				}
			}
		}

		public bool NoMinorGrid
		{
			get
			{
				return mNoMinorGrid;
			}
			set 
			{
				mNoMinorGrid = value;
				if (mRenderer != null) 
				{
					mRenderer.NoMinorGrid = value;
				}
			}
		}

        public bool TimeSequential
        {
            get
            {
                // Once set, the local value wins; before that, the renderer's value is used, or
                // true when no renderer exists yet.
                if (mTimeSequential.HasValue) return mTimeSequential.Value;


                // if it hasn't been set yet, return the renderer's value if it exists
                if (mRenderer == null)
                    return true; // default

                return mRenderer.TimeSequential;
            }
            set
            {
                mTimeSequential = value;
                if (mRenderer != null)
                {
                    mRenderer.TimeSequential = value;
                }
            }
        }

        // Note: now we have the ability to set the patient name before a renderer
        // has been created.
		public string PatientName 
		{
			get
			{
				// A locally set name overrides the one from the loaded data; null falls through to
				// the renderer.
				return mPatientName == null ? mRenderer == null ? null : mRenderer.PatientName : mPatientName;
			}
			set 
			{
				mPatientName = value;
				if (mRenderer != null) 
				{
					mRenderer.PatientName = value;
				}
			}
		}

		public string PatientID
		{
			get
			{
				// Same rule as PatientName: the local ID wins, otherwise the renderer's, otherwise
				// null.
				return mPatientId == null ? mRenderer == null ? null : mRenderer.PatientID : mPatientId;
			}
			set 
			{
				mPatientId = value;
				if (mRenderer != null) 
				{
					mRenderer.PatientID = value;
				}
			}
		}
		/// <summary>
		/// The renderer is valid (has succesfully loaded from XML)
		/// </summary>
		public bool HasValidData
		{
			get
			{
				return mRenderer != null && mRenderer.HasValidData;
			}
		}
		/// <summary>
		/// Return the width of the printout (US: 10.5 inches)
		/// </summary>
		public float Width_mm
		{
			get
			{
				if (mRenderer != null)
					return mRenderer.Width;
				// Default when nothing is loaded: 10.5 inches × 25.4 = 266.7 mm.
				return (float)(10.5 * 25.4);
			}
		}
		/// <summary>
		/// Return the height of the printout (US 8 inches)
		/// </summary>
		public float Height_mm
		{
			get
			{
				if (mRenderer != null)
					return mRenderer.Height;
				// Default when nothing is loaded: 8 inches × 25.4 = 203.2 mm.
				return (float)(8.0 * 25.4);
			}
		}
		/// <summary>
		/// Return the width of the printout (US: 10.5 inches)
		/// </summary>
		public float Width_inch
		{
			get
			{
				return Width_mm / 25.4f;
			}
		}
		/// <summary>
		/// Return the height of the printout (US 8 inches)
		/// </summary>
		public float Height_inch
		{
			get
			{
				return Height_mm / 25.4f;
			}
		}
        public IHeaderFooter Footer
        {
            get
            {
                return mFooter;
            }
            set
            {
                mFooter = value;
                if (mRenderer != null)
                {
                    mRenderer.Footer = value;
                }
            }
		}

        /// <summary>
        /// Number of pages
        /// </summary>
        public int Pages
        {
            get
            {
                return nPages;
            }
        }

        /// <summary>
        /// load the 12 lead from an xml file
        /// </summary>
        public void Set12LeadSource(string xml_file, System.Globalization.CultureInfo rendering_locale)
        {
            // The file is closed as soon as loading returns, whether it succeeds or throws.
            using (Stream xml_stream = new FileStream(xml_file, FileMode.Open, FileAccess.Read))
            {
                Set12LeadSource(xml_stream, rendering_locale);
            }
        }

        /// <summary>
        /// load the 12 lead from an xml file using the culture of the rendering system
        /// </summary>
        public void Set12LeadSource(string xml_file)
        {
            Set12LeadSource(xml_file, null);
        }

    	/// <summary>
		/// load the 12 lead from an xml stream
		/// </summary>
        public void Set12LeadSource(Stream xml_stream, System.Globalization.CultureInfo rendering_locale)
        {
        	Zentevik.LanmeBex.DataSDK.TwelveLead.IData12 data = Zentevik.LanmeBex.DataSDK.TwelveLead.Reader12.Load(xml_stream, rendering_locale);
        	// Paged, PagedLetter and SinglePage all start as Paged; the actual Letter or A4 layout
        	// is picked at print time from the paper size.
        	switch (mFormFactor) {
        		case FormFactor.Paged:
        		case FormFactor.PagedLetter:
        		case FormFactor.SinglePage:
        			// If loading fails, the renderer is still built from the load error, so
        			// mRenderer is never null after this call, though HasValidData may be false.
        			mRenderer = data == null ? 
        				new Zentevik.LanmeBex.DataSDK.TwelveLeadRendering.Renderer12(Zentevik.LanmeBex.DataSDK.TwelveLead.Reader12.LastLoadError, rendering_locale, FormFactor.Paged) :
        				new Zentevik.LanmeBex.DataSDK.TwelveLeadRendering.Renderer12(data, data.Locale, FormFactor.Paged); // undefined because we don't know where it will go
        			break;

        		case FormFactor.PagedA4:
        			mRenderer = data == null ? 
        				new Zentevik.LanmeBex.DataSDK.TwelveLeadRendering.Renderer12(Zentevik.LanmeBex.DataSDK.TwelveLead.Reader12.LastLoadError, rendering_locale, FormFactor.PagedA4) :
        				new Zentevik.LanmeBex.DataSDK.TwelveLeadRendering.Renderer12(data, data.Locale, FormFactor.PagedA4); // undefined because we don't know where it will go
        			break;

        		case FormFactor.SinglePageHeight80:
        		default:
        			mRenderer = data == null ? 
        				new Zentevik.LanmeBex.DataSDK.TwelveLeadRendering.Renderer12(Zentevik.LanmeBex.DataSDK.TwelveLead.Reader12.LastLoadError, rendering_locale, mFormFactor) :
        				new Zentevik.LanmeBex.DataSDK.TwelveLeadRendering.Renderer12(data, data.Locale, mFormFactor);
        			break;
        	}
            // Settings made before a source was loaded are copied onto the new renderer here,
            // which replaces any earlier one.
            mRenderer.ShowGrid = mPrintGrid;
			mRenderer.NoMinorGrid = mNoMinorGrid;
			mRenderer.Footer = mFooter;
            // Time-sequential, name and ID are copied only when set, so otherwise the renderer
            // keeps the values read from the data.
            if (mTimeSequential != null)
            {
                mRenderer.TimeSequential = mTimeSequential.Value;
            }
			if (mPatientName != null) 
			{
				mRenderer.PatientName = mPatientName;
			}
			if (mPatientId != null) 
			{
				mRenderer.PatientID = mPatientId;
			}
        }

        public void Set12LeadSource(Stream xml_stream)
        {
            Set12LeadSource(xml_stream, null);
        }

        /// <summary>
        /// now paginated
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Without a loaded source there is nothing to print, so the job is cancelled before
            // any page is requested.
            if(mRenderer == null)
            {
                e.Cancel = true;
            }
            else
            {
                this.nPageNumber = 0;
                this.nPages = 0;
            }
            base.OnBeginPrint(e);
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
        }

        /// <summary>
        /// Print 
        /// </summary>
        /// <param name="e"></param>
        protected override void  OnPrintPage(PrintPageEventArgs e)
        {
            // This covers a print started without OnBeginPrint having cancelled it.
            if(mRenderer == null)
            {
                e.Cancel = true;
                base.OnPrintPage(e);
                return;
            }

            // find out how many pages... In this case we have a fixed form factor, so we only
            // need to do this once per print job
            if (nPages == 0)
            {
                // Only Letter paper gets the Letter layout; every other paper kind falls back to
                // A4.
                switch (e.PageSettings.PaperSize.Kind)
                {
                    case PaperKind.Letter:
                        mRenderer.SetFormFactor(FormFactor.PagedLetter);
                        break;
                    default:
                        mRenderer.SetFormFactor(FormFactor.PagedA4);
                        break;
                }

                // Pagination needs the printer graphics, so it can only happen here and not in
                // OnBeginPrint.
                nPages = mRenderer.PagenateInterp(e.Graphics);
            }
            // A zero count after pagination means nothing can be drawn, so the job is cancelled.
            if (nPages == 0)
            {
                e.Cancel = true;
            }
            else
            {
                // Pages are numbered from 1, because OnBeginPrint resets the counter to 0 before
                // the first page.
                nPageNumber++;
                mRenderer.SetCurrentPage(nPageNumber);
                Graphics g = e.Graphics;

                RectangleF b = e.PageBounds;
                // Renderer height is in millimetres; dividing by 0.254 gives hundredths of an
                // inch, the unit of PageBounds. Example: 203.2 mm / 0.254 = 800, so an 8 inch tall
                // page.
                float centerHeight = this.mRenderer.Height / 0.254f; // 0.1 inches
                float centerWidth = this.mRenderer.Width / 0.254f; // 0.1 inches
                float hardxOffset = 0;
                float hardyOffset = 0;
                // In preview the graphics origin is the paper corner, but on a real printer it
                // sits at the hard margin, so the offset is only subtracted when printing.
                if (!this.PrintController.IsPreview)
                {
                    hardxOffset = e.PageSettings.HardMarginX;
                    hardyOffset = e.PageSettings.HardMarginY;
                }

                // Centres the drawing on the paper, then shifts it back by the hard margin.
                // Example: 1100 wide paper, 1050 wide drawing and a 25 hard margin give x = 25 -
                // 25 = 0.
                float x = ((b.Width - centerWidth) / 2) - hardxOffset;
                float y = ((b.Height - centerHeight) / 2) - hardyOffset;
                // A drawing wider or taller than the page is pinned to the top left corner rather
                // than given a negative offset.
                if (x < 0) x = 0;
                if (y < 0) y = 0;
                PointF pt = new PointF(x, y);
                // The offset is in hundredths of an inch and is converted to device pixels before
                // the renderer uses it.
                Matrix matrix = DrawingUtility.Inch100th2PixelXformer(g);
                DrawingUtility.Xform(matrix, ref pt);
                Point pt1 = new Point((int)pt.X, (int)pt.Y);

                mRenderer.RenderCurrentPage(g, pt1, e.PageBounds);
                // Printing goes on until the last numbered page has been rendered.
                e.HasMorePages = (nPageNumber) < nPages;
            }
            base.OnPrintPage(e);
        }
    }
}
