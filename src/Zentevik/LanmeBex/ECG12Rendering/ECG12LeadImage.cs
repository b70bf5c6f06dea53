using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Globalization;

using Zentevik.LanmeBex.ECG12Rendering;
using Zentevik.LanmeBex.DataSDK.ECGRendering;
using Zentevik.LanmeBex.DataSDK.TwelveLead;
using Zentevik.LanmeBex.DataSDK.TwelveLeadRendering;

namespace Zentevik.LanmeBex.ECG12Rendering
{
    /// <summary>
    /// Renders every page to image files at a chosen DPI, without a window; options are applied to
    /// the renderer only when RenderPages runs.
    /// </summary>
    public class ECG12LeadImage
    {
        // This is the implementation object which handles all the rendering
        private BaseRenderer12 mRenderer; 


   	    private  bool                             mNoMinorGrid   = false;
        private  FormFactor                       mFormFactor    ;
        private  IHeaderFooter                    mFooter        = null ;
        private string mPatientName ;
        private string mPatientId ;

        // Time-sequential flag - not read from file but can be specified by client
        // default is from file
        private bool? mTimeSequential = null ; 


        public ECG12LeadImage()
            : this(FormFactor.SinglePage)
        {
        }

        public ECG12LeadImage(FormFactor form_factor)
        {
            mFormFactor = form_factor;
        }

        #region Public Properties

        /// <summary>
        /// Set dpi. Must be > 0
        /// Set this property before rendering to image file
        /// </summary>
        private int mDpi = 300 ;
        public int Dpi
        {
            get { return mDpi; }
            set 
            { 
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("Dpi", value, "dpi must > 0");

                mDpi = value;
            }
        }

        /// <summary>
        /// Set whether to render grids
        /// Set this property before rendering to image file
        /// </summary>
        private bool mShowGrid = true ;
        public bool WithGrid
        {
            get { return mShowGrid; }
            set { mShowGrid = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether only the major grids are drawn.
        /// The grid lines forms boxes and squares. 
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [no minor grid]; otherwise, <c>false</c>.
        /// </value>
        public bool NoMinorGrid
        {
            get { return mNoMinorGrid; }
            set { mNoMinorGrid = value; }
        }

        public bool TimeSequential
        {
            get
            {
                if (mTimeSequential != null)
                    return (bool) mTimeSequential ;
                else
                    return (mRenderer == null || mRenderer.TimeSequential);
            }
            set
            {
                mTimeSequential = value ;
            }
        }

        #endregion Public Properties

        /// <summary>
        /// Patient Name that is to be displayed
        /// If control is to use Patient Name from the 12-Lead XML file, use the 
        /// default value which is null.
        /// Set this flag before render file.
        /// </summary>
        public string PatientName
        {
            get
            {
                return mPatientName != null ? mPatientName :
                    (mRenderer != null ? mRenderer.PatientName : null) ;
            }
            set
            {
                mPatientName = value ;
            }
        }

        /// <summary>
        /// Patient Medical Record ID that is to be displayed
        /// If control is to use PatientID from the 12-Lead XML file, use the 
        /// default value which is null.
        /// Set this flag before render file.
        /// </summary>
        public string PatientID
        {
            get
            {
                return mPatientId != null ? mPatientId :
                    (mRenderer != null ? mRenderer.PatientID : null) ;
            }
            set
            {
                mPatientId = value ;
            }
        }

        public bool HasValidData
        {
            get
            {
                return mRenderer != null && mRenderer.HasValidData ;
            }
        }

        /// <summary>
        /// Get/set IHeaderFooter
        /// Set this flag before setting 12-Lead source.
        /// </summary>
        public IHeaderFooter Footer
        {
            get {return mFooter ;}
            set {mFooter = value ;}
        }


        #region Public Readonly Properties

        /// <summary>
        /// Width of the rendering (for 3X4, this is 4 inch x 3 = 12 inch)
        /// </summary>
        public float Width_mm
        {
            get
            {
                if (mRenderer != null)
                    return mRenderer.Width ;
                else
                    return 266.7f; // 10.5" x 25.4
            }
        }

        /// <summary>
        /// Height of the rendering (for 3X4, this is 3 inch x 4 = 12 inch)
        /// </summary>
        public float Height_mm
        {
            get
            {
                if (mRenderer != null)
                    return mRenderer.Height ;
                else
                    return 203.2f; // 8" x 25.4
            }
        }

        public float Width_inch
        {
            get
            {
                return Width_mm / 25.4f ;
            }
        }

        public float Height_inch
        {
            get
            {
                return Height_mm / 25.4f ;
            }
        }

        public int Width_pixel
        {
            get
            {
                return (int) (this.Dpi * Width_inch);
            }
        }

        public int Height_pixel
        {
            get
            {
                return (int) (this.Dpi * Height_inch);
            }
        }

        #endregion Public Readonly Properties

        /// <summary>
        /// Set the source of 12-Lead rendering to be that of an 12-Lead XML file
        /// </summary>
        /// <param name="xml_file"></param>
        public void Set12LeadSource(string xml_file, System.Globalization.CultureInfo rendering_locale)
        {
            using (Stream xml_stream = new FileStream(xml_file, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                Set12LeadSource(xml_stream, rendering_locale) ;
            }
        }

        public void Set12LeadSource(string xml_file)
        {
            Set12LeadSource(xml_file, null) ;
        }

        /// <summary>
        /// Set the source of 12-Lead rendering to be that of an 12-Lead XML string from a stream object
        /// </summary>
        /// <param name="xml_stream"></param>
        public void Set12LeadSource(Stream xml_stream, System.Globalization.CultureInfo rendering_locale)
        {
            // As in the control, a failed load makes a renderer that shows the load error, so
            // RenderPages still writes pages.
            IData12 data12 = Reader12.Load(xml_stream, rendering_locale);
            if (data12 != null)
            {
                mRenderer = new Renderer12(data12, data12.Locale, mFormFactor);
            }
            else
            {
                mRenderer = new Renderer12(Reader12.LastLoadError, rendering_locale, mFormFactor);
            }
        }

        public void Set12LeadSource(Stream xml_stream)
        {
            Set12LeadSource(xml_stream, null) ;
        }

        /// <summary>
        /// The template goes through string.Format with the 1-based page number, e.g. "page{0}.png"
        /// gives page1.png, page2.png. Returns the number of pages written, or 0 if no source was
        /// set.
        /// </summary>
        public int RenderPages(string page_file_name_template)
        {
            if (mRenderer == null)
            {
                return 0;
            }

            // Options are pushed here, not in the setters, so changes made after loading still
            // apply to the next render.
            mRenderer.ShowGrid = mShowGrid ;
            mRenderer.NoMinorGrid  = mNoMinorGrid;
            if (mTimeSequential != null)
                mRenderer.TimeSequential = (bool) mTimeSequential;
            if (mPatientName != null)
                mRenderer.PatientName = mPatientName ;
            if (mPatientId != null)
                mRenderer.PatientID = mPatientId ;

            mRenderer.Footer       = mFooter ;

            // Get in en effective rendering pixel size, and
            // create a 32-bit graphics for rendering
            float effective_w = mRenderer.Width;
            float effective_h = mRenderer.Height;
            // Converts mm to pixels at mDpi with truncation: 266.7 mm at 300 DPI gives 3150
            // pixels.
            int pixelW = (int) (effective_w * mDpi / 25.4 );
            int pixelH = (int) (effective_h * mDpi / 25.4 );
            Bitmap bitmap = null ;
            Graphics graph = null ;
            try
            {
                bitmap = new System.Drawing.Bitmap(pixelW, pixelH) ;
                bitmap.SetResolution(mDpi, mDpi) ;

                graph = Graphics.FromImage(bitmap);

                // Pagination measures with the bitmap's Graphics, so text sizes match the output
                // DPI.
                int pages = mRenderer.PagenateInterp(graph) ;

                //
                // For each page, clear to white, and render each page to standard rendering area
                //
                for (int p = 1; p <= pages; p++) 
                {
                    // Page size can differ from page to page, so it is checked again after each
                    // SetCurrentPage and the bitmap rebuilt if needed.
                    mRenderer.SetCurrentPage(p) ;

                    // While rendering one page at a time, it is possible for a single page
                    // can be of different dimension from others. Therefore, 
                    // check if width/height has changed.
                    if (mRenderer.Width != effective_w || mRenderer.Height != effective_h)
                    {
                        // The old Graphics and bitmap are set to null after disposal so the
                        // finally block never disposes them twice if a new allocation fails.
                        graph.Dispose() ;
                        graph = null ;

                        bitmap.Dispose() ;
                        bitmap = null ;

                        // Re-calculate pixel size
                        effective_w = mRenderer.Width  ;
                        effective_h = mRenderer.Height ;
                        pixelW = (int) (effective_w * mDpi / 25.4 );
                        pixelH = (int) (effective_h * mDpi / 25.4 );

                        bitmap = new System.Drawing.Bitmap(pixelW, pixelH) ;
                        bitmap.SetResolution(mDpi, mDpi) ;
                        graph = Graphics.FromImage(bitmap);
                    }

                    Rectangle rect = new Rectangle( 0, 0, pixelW, pixelH );

                    // The one bitmap is reused for each page, so it is cleared to white before
                    // every page.
                    graph.Clear( Color.White );
                    mRenderer.RenderCurrentPage( graph, rect );

                    // Construct rendering file name and save file to disk in the specified image format
                    string file_name = string.Format(page_file_name_template, p);
                    bitmap.Save(file_name, mImageFormat);
                }

                return pages ;
            }
            finally 
            {
                if (graph != null)
                    graph.Dispose() ;

                if (bitmap != null)
                    bitmap.Dispose() ;
            }
        }

        /// <summary>
        /// Files are saved as JPEG unless the format is changed, whatever extension the template
        /// has.
        /// </summary>
        private ImageFormat mImageFormat = ImageFormat.Jpeg;
        public ImageFormat FormatOfImage
        {
            get { return mImageFormat; }
            set { mImageFormat = value; }
        }
    }
}
