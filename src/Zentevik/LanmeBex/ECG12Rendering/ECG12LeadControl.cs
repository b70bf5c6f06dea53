using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.TwelveLead;
using Zentevik.LanmeBex.DataSDK.TwelveLeadRendering;
using Zentevik.LanmeBex.DataSDK.ECGRendering;

namespace Zentevik.LanmeBex.ECG12Rendering
{
    /// <summary>
    /// WinForms control that shows one page at a time from a cached bitmap, with Previous/Next
    /// buttons placed over the bottom of the visible area.
    /// </summary>
    public sealed class ECG12LeadControl : System.Windows.Forms.UserControl
    {

        private System.ComponentModel.Container components = null;

        // This is the implementation object which handles all the rendering
        private BaseRenderer12 mRenderer;

        /// <summary>
        /// 0 means no pages have been worked out yet; OnPaint draws nothing until a source sets
        /// this.
        /// </summary>
        private int mPages = 0;  // use a mem var to cache the value once IData12 is available
        private int mCurrentPage = 1; // This must be 1-based

        private System.Windows.Forms.Button NextPage;
        private System.Windows.Forms.Button PreviousPage;

        private Bitmap mPageBitmap = null;
        private bool mNoMinorGrid = false;
        private FormFactor mFormFactor;
        private IHeaderFooter mFooter = null;
        // By default, grids are displayed but can be turned off
        private bool mShowGrid = true;

        // Time-sequential flag - not read from file but can be specified by client
        // default is from file
        private bool? mTimeSequential = null;
        /// <summary>
        /// Option values are held here as well as in the renderer, so values set before a source is
        /// loaded are applied to the renderer created later.
        /// </summary>
        private string mPatientName ;
        private string mPatientId ;

        #region Public methods for this ECG12LeadControl UserControl

        /// <summary>
        /// With no argument, the control uses the SinglePage form factor.
        /// </summary>
        public ECG12LeadControl()
            : this(FormFactor.SinglePage)
        {
        }

        public ECG12LeadControl(FormFactor form_factor)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            BackColor = Color.White;
            mFormFactor = form_factor;

            // The button captions come from the resource class, replacing the designer's default
            // text.
            RM12 rm = new RM12();
            PreviousPage.Text = rm.LabelPrevios;
            NextPage.Text = rm.LabelNext;
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The page bitmap is released on both dispose paths, including finalization.
            DiscardBackingBitmap();

            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Public methods for this ECG12LeadControl UserControl

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.NextPage = new System.Windows.Forms.Button();
            this.PreviousPage = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // NextPage
            // 
            this.NextPage.BackColor = System.Drawing.SystemColors.Control;
            this.NextPage.Enabled = false;
            this.NextPage.Location = new System.Drawing.Point(176, 280);
            this.NextPage.Name = "NextPage";
            this.NextPage.TabIndex = 1;
            this.NextPage.Text = "Next";
            this.NextPage.Visible = false;
            this.NextPage.Click += new System.EventHandler(this.OnNextPage);
            // 
            // PreviousPage
            // 
            this.PreviousPage.BackColor = System.Drawing.SystemColors.Control;
            this.PreviousPage.Enabled = false;
            this.PreviousPage.Location = new System.Drawing.Point(88, 280);
            this.PreviousPage.Name = "PreviousPage";
            this.PreviousPage.TabIndex = 0;
            this.PreviousPage.Text = "Previous";
            this.PreviousPage.Visible = false;
            this.PreviousPage.Click += new System.EventHandler(this.OnPreviousPage);
            // 
            // ECG12LeadControl
            // 
            this.Controls.Add(this.PreviousPage);
            this.Controls.Add(this.NextPage);
            this.Name = "ECG12LeadControl";
            this.Size = new System.Drawing.Size(344, 320);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        #region Public Properties
        /// <summary>
        /// Get/set whether to render grids.
        /// Set this flag before setting 12-Lead source. If it's
        /// changed afterwards, just call Invalidate() method to ask for repaint.
        /// </summary>
        [CategoryAttribute( "Appearance" ), 
        DefaultValue( true ), 
        DescriptionAttribute("With Grids or no Grids")] 
        public bool WithGrid
        {
            get
            {
                return mShowGrid ;
            }
            set
            {
                mShowGrid = value;
                // Each option setter updates the live renderer if there is one, then drops the
                // cached page so the next paint renders it again with the new setting.
                if (mRenderer != null)
                    mRenderer.ShowGrid = value ;

                DiscardBackingBitmap() ;
                Invalidate() ;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether only the major grids are drawn.
        /// The grid lines forms boxes and squares. 
        /// </summary>
        /// <value>
        /// 	<c>true</c> major grids are drawn. 
        /// </value>
        [CategoryAttribute( "Appearance" ), 
        DefaultValue( false ), 
        DescriptionAttribute("Grid lines are formed boxes and squares")] 
        public bool NoMinorGrid
        {
            get { return mNoMinorGrid; }
            set 
            { 
                mNoMinorGrid = value;

                if (mRenderer != null)
                    mRenderer.NoMinorGrid = value;

                DiscardBackingBitmap() ;
                Invalidate() ;
            }
        }

        /// <summary>
        /// Time-Sequential presentation of 12-Lead signals, or Non-Sequential.
        /// </summary>
        [CategoryAttribute( "Appearance" ), 
        DefaultValue( null ), 
        DescriptionAttribute("Time-Sequential or Non-Sequential for the display of 12-Lead signals")] 
        public bool TimeSequential
        {
            get
            {
                // Same precedence as in the renderer: the client value, then the loaded report,
                // then true.
                if (mTimeSequential != null)
                    return (bool) mTimeSequential;
                else
                    return (mRenderer == null || mRenderer.TimeSequential);
            }
            set
            {
                mTimeSequential = value;
                if (mRenderer != null)
                    mRenderer.TimeSequential = value;

                DiscardBackingBitmap();
                Invalidate() ;
            }
        }


        /// <summary>
        /// Patient Name that is to be displayed
        /// If control is to use Patient Name from the 12-Lead XML file, use the 
        /// default value which is null.
        /// Set this flag before setting 12-Lead source. If it's
        /// changed afterwards, just call Invalidate() method to ask for repaint.
        /// </summary>
        [CategoryAttribute( "Appearance" ), 
        DefaultValue( null ), 
        DescriptionAttribute("Patient Name that is to be displayed")] 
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
                if (mRenderer != null)
                    mRenderer.PatientName = value;

                DiscardBackingBitmap();
                Invalidate() ;
            }
        }

        /// <summary>
        /// Patient Medical Record ID that is to be displayed
        /// If control is to use PatientID from the 12-Lead XML file, use the 
        /// default value which is null.
        /// Set this flag before setting 12-Lead source. If it's
        /// changed afterwards, just call Invalidate() method to ask for repaint.
        /// </summary>
        [CategoryAttribute( "Appearance" ), 
        DefaultValue( null ), 
        DescriptionAttribute("PatientID that is to be displayed")] 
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
                if (mRenderer != null)
                    mRenderer.PatientID = value;

                DiscardBackingBitmap();
                Invalidate() ;
            }
        }

        /// <summary>
        /// Get/set IHeaderFooter
        /// Set this flag before setting 12-Lead source. If it's
        /// changed afterwards, just call Invalidate() method to ask for repaint.
        /// </summary>
        [CategoryAttribute( "Appearance" ), 
        DefaultValue( null ), 
        DescriptionAttribute("Customize header and footer text")] 
        public IHeaderFooter Footer
        {
            get {return mFooter ;}
            set 
            {
                mFooter = value ;
                if (mRenderer != null)
                    mRenderer.Footer = value ;

                DiscardBackingBitmap() ;
                Invalidate() ;
            }
        }


        #endregion Public Properties

        #region Public Readonly Properties

        public bool HasValidData
        {
            get
            {
                return mRenderer != null && mRenderer.HasValidData ;
            }
        }

        /// <summary>
        /// Width of the rendering (for 3X4, this is 4 inch x 3 = 12 inch)
        /// </summary>
        public float Width_mm
        {
            get
            {
                // With no source loaded, the size defaults to 266.7 x 203.2 mm, which is 10.5 x 8
                // inches.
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
                // Pixel size depends on the screen DPI, so a Graphics object is created on every
                // read.
                using (Graphics graph = CreateGraphics())
                {
                    return (int) (graph.DpiX * Width_inch);
                }
            }
        }

        public int Height_pixel
        {
            get
            {
                using (Graphics graph = CreateGraphics()) 
                {
                    return (int) (graph.DpiY * Height_inch);
                }
            }
        }

        #endregion Public Readonly Properties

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

        public void Set12LeadSource(Stream xml_stream, System.Globalization.CultureInfo rendering_locale)
        {
            // A failed load still makes a renderer, built from the load error, so mRenderer is
            // never null after this call and the error is what gets shown.
            IData12 data12 = Reader12.Load(xml_stream, rendering_locale);
            if (data12 != null)
            {
                mRenderer = new Renderer12(data12, data12.Locale, mFormFactor);
            }
            else
            {
                mRenderer = new Renderer12(Reader12.LastLoadError, rendering_locale, mFormFactor);
            }


            // All stored options are copied onto the new renderer before paginating, since page
            // count and size can depend on them.
            mRenderer.ShowGrid     = mShowGrid ;
            mRenderer.NoMinorGrid  = mNoMinorGrid;
            mRenderer.Footer       = mFooter ;
            if (mTimeSequential != null)
                mRenderer.TimeSequential = (bool) mTimeSequential ;
            if (mPatientName != null)
                mRenderer.PatientName = mPatientName ;
            if (mPatientId != null)
                mRenderer.PatientID = mPatientId ;

            // Go back to the first page and drop the previous file's bitmap before paginating the
            // new one.
            mCurrentPage = 1;

            DiscardBackingBitmap();

            // Pagination and scroll size are worked out with the control's own screen Graphics, so
            // measurements match the DPI used when painting.
            using (Graphics graph = CreateGraphics())
            {
                mPages = mRenderer.PagenateInterp(graph) ;
                SetSize(graph) ;
            }

            Invalidate() ; // Cause repaint to update new size and everything.
        }

        public void Set12LeadSource(Stream xml_stream)
        {
            Set12LeadSource(xml_stream, null) ;
        }

        /// <summary>
        /// Receive Graphics that we are going to render into, and set AutoScrollMinSize
        /// in device pixels.
        /// </summary>
        private void SetSize(Graphics gc)
        {
            // Renderer sizes are in mm; at 96 DPI a 266.7 mm width gives ceil(266.7 * 96 / 25.4) =
            // 1008 pixels.
            float w = mRenderer.Width ;
            float h = mRenderer.Height ;

            // 1. convert to device pixel
            int mPageWidth = (int) Math.Ceiling(w * gc.DpiX / 25.4);
            int mPageHeight = (int) Math.Ceiling(h * gc.DpiY / 25.4);
            Size autoscrminsize = new Size(mPageWidth, mPageHeight);

            AutoScrollMinSize = autoscrminsize;
            AutoScroll = true ;
        }



        protected override void OnPaint(PaintEventArgs e)
        {
            if (mPages == 0 || mRenderer == null) 
                return ;

            Graphics gc = e.Graphics ;

            // The page is rendered once into a bitmap at screen DPI, and later paints just copy
            // from it; any setting or page change must call DiscardBackingBitmap.
            if( mPageBitmap == null )
            {
                mRenderer.SetCurrentPage(mCurrentPage) ;

                RectangleF phys_clip = new RectangleF(0, 0,
                    mRenderer.Width, mRenderer.Height) ;

                using( Matrix xform = DrawingUtility.Mm2PixelXformer( gc ) )
                {
                    // Converts the page size from mm to device pixels to size the bitmap.
                    DrawingUtility.Xform( xform, ref phys_clip );
                }

                Rectangle margined = new Rectangle( 0, 0, (int)(phys_clip.Width), (int)(phys_clip.Height) );

                mPageBitmap = new System.Drawing.Bitmap( margined.Width, margined.Height );
                mPageBitmap.SetResolution( gc.DpiX, gc.DpiY );

                using( Graphics gf = Graphics.FromImage( mPageBitmap ) )
                {
                    gf.Clear( Color.White );
                    mRenderer.RenderCurrentPage( gf, margined );
                }

                // This overwrites the size set in SetSize with the truncated bitmap size, which
                // can be one pixel smaller.
                AutoScrollMinSize = margined.Size;
            }

            Point scroll_position = this.AutoScrollPosition;

            // e.ClipRectangle is in device pixels
            Rectangle srcRect = e.ClipRectangle ;


            Rectangle dstRect = srcRect ;
            // The clip rectangle is in client coordinates; taking away the (negative) scroll
            // position maps it onto the matching part of the bitmap.
            dstRect.Offset( -scroll_position.X , -scroll_position.Y );

            gc.DrawImage( mPageBitmap, srcRect, dstRect, GraphicsUnit.Pixel ) ;

            // Take care of page forward/back button guranteed to show at the bottom 
            // of the ClientSize (control visible portion) region
            bool previousPageVisible = mPages != 0 && mCurrentPage > 1 ;
            bool nextPageVisible = mPages != 0 && mCurrentPage < mPages ;

            PreviousPage.Enabled = previousPageVisible;
            PreviousPage.Visible = previousPageVisible;
            NextPage.Enabled = nextPageVisible ;
            NextPage.Visible = nextPageVisible;

            // The buttons are moved on every paint so they stay centered at the bottom of the
            // visible area whatever the scroll or resize.
            int y = ClientSize.Height - Math.Max(PreviousPage.Height, NextPage.Height);
            int horiz_center = ClientSize.Width / 2;
            PreviousPage.Location = new Point(horiz_center - PreviousPage.Width - 1, y);
            NextPage.Location = new Point(horiz_center + 1, y);

            // Make sure the guys behind us (e.g. user controls) gets a chance to paint
            base.OnPaint(e) ;

        }


        private void OnPreviousPage(object sender, EventArgs e)
        {
            // Paging stops at 1 and at mPages; the cached bitmap is only dropped when the page
            // really changes.
            if (mCurrentPage > 1)
            {
                mCurrentPage-- ;
                DiscardBackingBitmap() ;
            }

            Invalidate() ;
        }

        private void OnNextPage(object sender, EventArgs e)
        {
            if (mCurrentPage < mPages)
            {
                mCurrentPage++ ;
                DiscardBackingBitmap() ;
            }

            Invalidate() ;
        }

        /// <summary>
        /// Call this when something changes that affects the rendering appearance,
        /// so we throw away the back buffer bitmap.
        /// </summary>
        private void DiscardBackingBitmap()
        {
            if ( mPageBitmap != null )
            {
                mPageBitmap.Dispose();
                mPageBitmap = null;
            }
        }


    }
}
