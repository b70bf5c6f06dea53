using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.ECGRendering {
   /// <summary>
   /// Scrolling view of ECG strips laid out in millimetres; it owns a clone of the assigned data
   /// segments and disposes of them, and of its strips, itself.
   /// </summary>
   public class ECGViewControl : UserControl  {

	  /// <summary>
	  /// This is used to allocating a clipping region of the control that reserve the right-most portion
	  /// of the client area for vertical scroll bar. mm
	  /// </summary>
      private const float vscrollbarWidthReserve_mm = 5f;
      private System.ComponentModel.Container components;
      private ECGDataSegmentCollection mDataSegments = new ECGDataSegmentCollection();
      private 
         MonitorEventCollection mMonitorEvents;
      private ECGStripSegmentCollection mStripSegments;
      private TimeRangeCollection mTimeRanges;
      private ECGLayoutMode mLayoutMode;
      private IRenderingHints mRenderingHints;
      private PointF nextStripLocation;
      private float stripLength;
        
      public ECGViewControl() {

          InitializeComponent();
          BackColor = Color.White;

          // Goes through the setter so a null value becomes the default layout mode; mDataSegments
          // is already an empty collection here, so a first layout runs at once.
          LayoutMode = null;
    }
        
	  /// <summary>
	  /// Clean up any resources being used
	  /// </summary>
	  /// <param name="disposing"></param>
	  protected override void Dispose(bool disposing) {
		  if (disposing) {
              // normally Windows Forms cleans up the components container on user control,
              // however, in order to mange the lifetime of the contents, we need to take over
              // the cleanup of these object which would in turn relieve the Windows Forms of 
              // having to dispose of controls and components added to the container.
              // The actual cleanup is done and finished when we dispose of DataSegments, TimeRanges and Events

              if (mDataSegments != null) {
                  // The cloned segments belong to this control, so they are disposed of here; the
                  // caller's original collection is left alone.
                  mDataSegments.Dispose();
              }

              if (mStripSegments != null) {
                  mStripSegments.Dispose();
                  mStripSegments = null;
              }
              
              if(components != null) {
				  components.Dispose();
			  }
		  }
		  base.Dispose( disposing );
	  }
        
	  // -----------------------------------------------------------------------------
	  #region Component Designer generated code
        
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.SuspendLayout();
            
			// 
			// ECGViewControl
			// 
            this.Name = "ECGViewControl";
            this.Size = new System.Drawing.Size(164, 150);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnLayoutEvent);
            this.ResumeLayout(false);
        
	  }
        #endregion		
        
		#region Properties

	  /// <summary>
	  /// Assign IECGDataSegmentCollection to the view control applying default
	  /// layout mode, or if the layout mode had already been specified then
	  /// remap the rendering based on the currently assigned layout mode.
	  /// </summary>
        public ECGDataSegmentCollection DataSegments {
            set {
                
                // First must preserve the semantic that IECGDataSegmentCollection is disposable, then 
                // get a clone of the collection, and assign the clones to the view ....
                // This is to make sure that both instances of the collection are the owner of
                // the data segments. The clone of the collection is used inside the view control
                // and we do memory management when the view control is no longer used - we dispose of 
                // the memories allocated for from the IECGDataSegmentCollection we created ... 
                // We didn't dispose of original collection in order not to break previous semantic of
                // the IECGDataSegmentCollection. 
                // Original approach would have been that, we'd assume that caller owns the 
                // IECGDataSegmentCollection and all its memory. We'd clone to take reference copy.
                // Changed to: We'd assume this view control owns the collection so that the caller won't 
                // dispose it while we are using it: Changed to clone and dispose. 

                // dispose of the previously cloned segments
                if (this.mDataSegments != null) {
                    // Nulled straight after disposal so that a failing clone below never leaves a
                    // disposed collection in place.
                    this.mDataSegments.Dispose();
                    this.mDataSegments = null;
                }

                if (value != null) {
                    // clone the data segment collection
                    this.mDataSegments = DataSDK.Impl.ECGDataSegment.IntelligentClone(value);
                }
                else {
                    // A null value leaves an empty collection rather than null, so the layout code
                    // always has a collection to walk.
                    this.mDataSegments = new ECGDataSegmentCollection();
                }

                LayoutSetup();
            }
	  }
        
	  /// <summary>
	  /// Assign MonitorEeventCollection to the view control. If the assigned value is null or
	  /// empty, then remove all mMonitorEvents from the view control.
	  /// </summary>
        public MonitorEventCollection MonitorEvents {
            set {
                // A null or empty collection is stored as null; painting then receives null
                // events.
                if (value != null && !(value.Count == 0)) {
                    // A copy is sorted so that sorting never reorders the caller's collection.
                    mMonitorEvents = new MonitorEventCollection(value);
                    mMonitorEvents.Sort();
                }
                else {
                    mMonitorEvents = null;
                }
            }
	  }
        
	  /// <summary>
	  /// Assign TimeRangeCollection to the view control. This would trigger the layout setup.
	  /// This scheme currently doesn't allow user to append more TimeRanges or modify the 
	  /// assigned TimeRangeCollection and re-layout the ECG strips. This is not a big problem because
	  /// the raw data won't be changed any way; laying out the ECG data does no manipulation of the 
	  /// original data.
	  /// A null or empty collection removes whatever TimeRanges the view control had.
	  /// </summary>
        public TimeRangeCollection TimeRanges {
            set {
                if (value != null && !(value.Count == 0)) {
                    mTimeRanges = new TimeRangeCollection(value);
                    // Ranges are laid out in begin-time order, so this sort fixes the
                    // top-to-bottom order of the strips.
                    mTimeRanges.Sort(new TimeRangeBeginTimeComparer());
                }
                else {
                    mTimeRanges = null;
                }
                LayoutSetup();
            }
	  }
        
	  /// <summary>
	  /// Specify the layout mode, either SeparateSegments or SpliceSegments layout mode.
	  /// </summary>
        public ECGLayoutMode LayoutMode {
		set {
                if (value != null) {
                    mLayoutMode = value;
                }
                else {
                    mLayoutMode = ECGLayoutMode.DefaultLayoutMode;
                }

                // do layout setup only if it's being rendered
                if (mDataSegments != null) {
            // Layout depends on the layout mode's margins and strip length, so changing the mode
            // has to rebuild the strips.
            LayoutSetup();
			 }
		  }
	  }
        
	  /// <summary>
	  /// View control level rendering hints override the IRendering hints provided 
	  /// by individual DataSegment.
	  /// </summary>
	  public IRenderingHints RenderingHints {
            set {
                mRenderingHints = value;

                // do layout setup only if it's being rendered
                if (mDataSegments != null) {
            LayoutSetup();
			 }
		  }
	  }
        
	  #endregion		
        
	  /// <summary>
	  /// Use the separate segments layout, which does not splice the segments.
	  /// </summary>
	  private void SetDefaultLayoutMode() {
            // Zero is passed to SeparateSegments.
            mLayoutMode = new SeparateSegments(0);
        }
        
	  /// <summary>
	  /// Set the scrollable size of the control from the laid out strips.
	  /// </summary>
        private void SetControlSize() {
            // width = left label + strip width+ margin
            // height = last strip Y + its height + bottom margin
            // Use mLayoutMode directly.

            float wmm = 0;
            foreach (ECGStripSegment strip in this.mStripSegments) {
                SizeF s = strip.SizeMM;
                if (s.Width > wmm) {
                    wmm = s.Width;
                }
            }
            // Only the widest strip counts, plus the label and both margins; each strip still uses
            // its own width.
            wmm += mLayoutMode.LeftLabelWidth_mm + mLayoutMode.LeftMargin_mm + mLayoutMode.RightMargin_mm;

            // After layout, nextStripLocation.Y lies one strip step below the last strip, so it
            // already holds the total content height including the trailing spacing.
            float hmm = this.nextStripLocation.Y;
            using (Graphics g = this.CreateGraphics()) {
                g.PageUnit = GraphicsUnit.Millimeter;
                using (System.Drawing.Drawing2D.Matrix xformer_mm2px = DrawingUtility.Mm2PixelXformer(g)) {
                    SizeF s = new SizeF(wmm, hmm);
                    DrawingUtility.Xform(xformer_mm2px, ref s);
                    
                    // Rounded up so that the last partial pixel of content stays reachable by
                    // scrolling.
                    Size control_size = new Size((int) Math.Ceiling(s.Width), (int) Math.Ceiling(s.Height));

                    // set scroll size
                    this.SuspendLayout();

                    // compensate the height increment effect when setting autoscroll to true, which observably renders scroll-bars
                    this.AutoScrollMinSize = control_size;
                    this.AutoScroll = true;
                    
                    this.ResumeLayout();
                    // crazy, but when setting autoscroll to true will change the height by 1 pixel. The behavior 
                    // change further down the road by changing the height of the control. We adjust this min height
                    // by 1 (we have seen by manual tests that it is 1, not 2 etc,) and set back the value we want
                    // back in.
                    if (this.AutoScrollMinSize.Height != control_size.Height) {
                        Size min_size = this.AutoScrollMinSize;
                        min_size.Height += 1;
                        this.AutoScrollMinSize = control_size;
                    }
                }
            }
        }

        /// <summary>
        /// Generate rendering layout segments from the data segments using given render hints and
        /// layout mode. 
        /// </summary>
        private void LayoutSetup() {

            // First create a unique data channels collection based on their channel number
            // Render all data segments of each channel using IRenderHints of layout mode
            // A render hints is meant for all data segments of a single channel.
            // NOTE: The cloned data segments are in the cloned data segment collection.

            // dispose of the strip segments created by last LayoutSetup
            if (this.mStripSegments != null) {
                // Strips from the previous layout are disposed of before new ones are built; every
                // layout rebuilds all strips.
                this.mStripSegments.Dispose();
            this.mStripSegments = null;
            }

            // Layout all the data segments into ECGViewControl's context: ECGStripSegmentCollection,
            // scroll region ... per spliceSegments and separateSegments modes.
            this.mStripSegments = new ECGStripSegmentCollection();

            // The strip length must be known before any strip is cut, because LayoutSegment splits
            // time spans by it.
            setStripLength();

            // first strip's upper
     	      nextStripLocation = new PointF(mLayoutMode.RightMargin_mm + mLayoutMode.LeftLabelWidth_mm, mLayoutMode.TopMargin_mm);

            // Segments are grouped per channel, so each range yields one strip run per channel,
            // channels in collection order.
            ECGDataChannelCollection channels = new ECGDataChannelCollection(this.mDataSegments);

            // layout data segments over the available time range if time ranges provided
            if (mTimeRanges != null && !(mTimeRanges.Count == 0)) {
				// for each Time Range
				foreach (TimeRange range in this.mTimeRanges) {
				  
				  // for each channel
				  for (int channel_index = 0; channel_index < channels.Count; channel_index ++) {
					
					// use the segments (sorted per their order in mydataSegmentCollection) for from top to down, starting on TimeRange.BeginMsec for channel 'channelID'
					ECGDataSegmentCollection segments = channels.GetSegments(channel_index);
					
					// find the segmentID for TimeRange.BeginMsec
					int begin_msec = range.BeginMsec;
					
					// view level rendering hints take precedence over those of the segment
					IRenderingHints hints = this.mRenderingHints;
					
					// The segment holding the range start supplies the hints only when the view
					// has none; view-level hints always win.
					foreach (IECGDataSegment segment in segments) {
					  
					  //  if TimeRange.BeginMsec >= IDataSegment.StartTime of current dataSegment and TimeRange.BeginMsec <= EndTime of same current dataSegment					  
					  if (begin_msec >= segment.StartTime && begin_msec < segment.EndTime) {

					    if (hints != null) {
					      break;
					    }
					    
					    hints = segment as IRenderingHints;
					    break;
					  }
					}
					
					// When no segment covers the range start, the first segment that carries hints
					// is used.
					if (hints == null) {
					  foreach (IECGDataSegment segment in segments) {
					    hints = segment as IRenderingHints;
					    if (hints != null) {
					      break;
					    }
					  }
					}
					
					if (hints == null) {
					  // Fallback so that a strip is always laid out, even when neither the view
					  // nor any segment supplies hints.
					  hints = new RenderingHints_20mm();
					}
					
					// generate layouts for the specified time for every channels
					LayoutSegment(channels.GetChannelID(channel_index), range.BeginMsec, range.EndMsec, hints);
				  }
				}
            // display continously if time ranges are not provided
            } else if (!mLayoutMode.Splice){

                for (int channel_index = 0; channel_index < channels.Count; channel_index ++) {
                    ECGDataSegmentCollection segments = channels.GetSegments(channel_index);
                    foreach (IECGDataSegment segment in segments) {
                        // The view-level hints take precedence; the segment's own hints apply only
                        // when the view has none.
                        IRenderingHints hints = this.mRenderingHints ?? segment as IRenderingHints;
                        if (hints == null) {
                            hints = new RenderingHints_20mm();
                        }
                        double unused = hints.Yunit_per_mm;

                        // generate layouts for the entire data segment
                        LayoutSegment(channels.GetChannelID(channel_index), segment.StartTime, segment.EndTime, hints);
                    }
                }
            }

            // update the Epoch of the mStripSegments 
            if (this.mDataSegments != null && mDataSegments.Count != 0) {
              // The epoch of the first data segment is used for every strip, so the segments are
              // expected to share one epoch.
              DateTime epoch = ((DataSDK.Impl.ECGDataSegment)this.mDataSegments[0]).Epoch;
              
              for (int i = 0; i < mStripSegments.Count; i ++) {
                this.mStripSegments[i].Epoch = epoch;
              }
            }

            // update control size
            this.SetControlSize();
            // Layout changes strip positions without a paint request, so a repaint is forced here.
            Invalidate();
        }
        
		/// <summary>
		/// Layout strips for the specified channel, time range with 'hints' rendering hints
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="msec_start"></param>
		/// <param name="msec_end"></param>
        private void LayoutSegment(int channel, int msec_start, int msec_end, IRenderingHints hints) {

            // Milliseconds covered by one strip; with a non-positive strip length the whole span
            // becomes a single strip.
            int span;

            if (stripLength <= 0f) {
                span = msec_end - msec_start;
            }
            else {
                // Strip width in mm times msec per mm, e.g. 200 mm at 40 msec/mm gives 8000 msec
                // per strip.
                span = (int) (stripLength * hints.Xmsec_per_mm);
            }

            // separate two strips by mLayoutMode.InterStripSpace_mm
            float offset_mm = hints.Yheight_mm + mLayoutMode.BottomLabelHeight_mm + mLayoutMode.InterStripSpace_mm;

            // A span of zero or less would loop forever; a positive span always ends the loop,
            // with the last strip cut at msec_end.
            while (msec_start < msec_end) {
                int msec_end_ = msec_start + span;
                if (msec_end_ > msec_end) {
                    msec_end_ = msec_end;
                }

                try {
      				// A strip that fails to build is logged and skipped; time still moves on, so a
      				// gap is left and the following strips keep their places.
      				ECGStripSegment strip = new ECGStripSegment(channel, msec_start, msec_end_, hints);
                    strip.LocationMM = this.nextStripLocation;
                    strip.LayoutMode = mLayoutMode;

				    // update offset
                    this.nextStripLocation.Y += offset_mm;
				    
				    // add this strip to the render layout
                    this.mStripSegments.Add(strip);
                } catch (Exception e) {
                    TraceLog.LogError("LayoutSegment: ECGStripSegment for channel {0} from {1}-{2} msec, skipped due to exception {3}", channel, msec_start, msec_end_, e);
                }
                
                // update strip starting time for next strip
                msec_start += span;

            }
        }

        /// <summary>
        /// Determine the width of the strip in mm.
        /// </summary>
        private void setStripLength() {
            // NO_STRETCH modees?
            if (mLayoutMode.StripLength < 0) {
                // A negative mode length means no splitting: each segment or range becomes one
                // strip.
                stripLength = -1;

                return;
            } else if (mLayoutMode.StripLength > 0) {
                // A fixed length is rounded up to a whole millimetre, so strips never get shorter
                // than asked for.
                stripLength = Common.MathUtil.RoundUpNice((float) mLayoutMode.StripLength, 1f);

                return;
            }
            
            SizeF truewid, s;
            
            // Stretcy mode. Truewid is the display width mm, min with 5/2mm buffer at right, and 5mm for vertical scroll and pad at right.
            Rectangle rect = this.DisplayRectangle;
            // Pixels of the display area, converted to millimetres below.
            truewid = new SizeF(rect.Size.Width, this.DisplayRectangle.Size.Height);


            using (Graphics g = this.CreateGraphics()){
                using (System.Drawing.Drawing2D.Matrix xformer_mm2pixels = DrawingUtility.Pixel2mmXformer(g)){
                    DrawingUtility.Xform(xformer_mm2pixels, ref truewid);
                }

                // truewid is <= display rectangle
                stripLength = truewid.Width - mLayoutMode.RightMargin_mm - mLayoutMode.LeftLabelWidth_mm - mLayoutMode.LeftMargin_mm - vscrollbarWidthReserve_mm - 2;
                
                if (stripLength < 10){
                    // A control too narrow to leave 10 mm gets a fixed 100 mm strip, so it scrolls
                    // horizontally rather than drawing tiny strips.
                    stripLength = 100;
                }

                if (mLayoutMode.MinorGridIncrement_X != 0) {
                    // Rounded down to whole minor grid steps, so each strip ends on a grid line
                    // and still fits the window.
                    stripLength = Common.MathUtil.RoundDownNice(stripLength, this.mLayoutMode.MinorGridIncrement_X);
                }
                else {
                    stripLength = Common.MathUtil.RoundDownNice(stripLength, 1);
                }
            }
        }

		/// <summary>
		///  Refresh the control
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e) {
			if (mStripSegments != null) {
				Graphics g = e.Graphics;
				
				// RectangleF seems to protect against intersects being false
				RectangleF client_rect = e.ClipRectangle;
				// The scroll offset and the clip area go to strips in millimetres, so both are
				// converted with the same pixel-to-mm transform.
				PointF xformed_point = this.AutoScrollPosition;

				using (System.Drawing.Drawing2D.Matrix xformer_mm2pixels = DrawingUtility.Pixel2mmXformer(g)) {
					DrawingUtility.Xform(xformer_mm2pixels, ref xformed_point);
					DrawingUtility.Xform(xformer_mm2pixels, ref client_rect);
				}

				foreach (ECGStripSegment strip in this.mStripSegments) {
					// This routine is written in defensive programming style where it paints
					// the strip if the strip is stable. However, the caller, Windows, enforce
					// the OnPaint being called only when strip is in a sane state. 
					strip.OnPaint(g, client_rect, xformed_point, this.mDataSegments, this.mMonitorEvents);
				}
			}
			base.OnPaint(e);
		}

        /// <summary>
        /// Redo the layout on resize when the strip length stretches
        /// with the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLayoutEvent(object sender, LayoutEventArgs e) {
		// Only the stretch mode (strip length zero) follows the control width, so only it needs a
		// new layout on resize.
		if (mLayoutMode.StripLength == 0) {
			LayoutSetup();
		}
    }
  }
}
