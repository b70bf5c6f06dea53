using System;
using System.Collections.Generic;
using Ionic.Zip;
using System.IO;

using System.Windows.Forms;

using Zentevik.LanmeBex.ECG12Rendering;
using System.Drawing.Printing;
using Zentevik.LanmeBex.DataSDK.ECGRendering;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead {
  /// <summary>
  /// Display, image and print support for 12-lead data.
  /// </summary>
  public static class TwelveLeadECGRenderer {

    // -----------------------------------------------------------------------------
    // --- On screen display
    /// <summary>
    /// Simple display of data
    /// </summary>
    /// <param name="data">data to display</param>
    public static Control Display(ITwelveLeadData data) {
      return Display(null, data, null, false);
    }

    /// <summary>
    /// Displays 12-lead content on control, does not show automatically ... parent may need tweaking after call.
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="data"></param>
    /// <param name="show"></param>
    /// <returns></returns>
    public static Control Display(Control parent, ITwelveLeadData data, bool show) {
        return Display(parent, data, null, show);
      }

    /// <summary>
    /// Displays 12-lead content on control. Does not automatically make ECG12LeadControl visible. If parent control
    /// shown automatically then returned control needs setting visible.
    /// </summary>
    /// <param name="parent">may be null, attaches resulting control to parent</param>
    /// <param name="data">payload</param>
    /// <param name="footer">if supplied, customized footer</param>
    /// <exception cref="ArgumentNullException"> data must not be null</exception>
    /// <returns>visual object containing the 12-lead</returns>
    public static Control Display(Control parent, ITwelveLeadData data, IHeaderFooter footer, bool show) {
      ECG12LeadControl ecgControl = null;

      // Only a null data object throws; a missing stream is logged and returns null instead.
      if (data == null) {
        ArgumentNullException x = new ArgumentNullException("data", "ITwelveLeadECG is null");
        TraceLog.LogException(x);
        throw x;
      }

      try {
        // The stream is disposed of when this block exits, so Set12LeadSource has to read whatever
        // it needs before the return.
        using (Stream s = data.DataStream) {
          if (s == null) {
            TraceLog.LogWarning("12-Lead data display, there is no data stream");
            return null;
          }

          ecgControl = new ECG12LeadControl();
          if (parent != null) {
            // The control is attached before loading, so on failure it has to be detached from the
            // parent as well as disposed of.
            parent.Controls.Add(ecgControl);
            ecgControl.Dock = DockStyle.Fill;
          }
          ecgControl.Set12LeadSource(s);
          if (footer != null) {
            ecgControl.Footer = new Footer(footer);
          }

          return ecgControl;
        }
      } catch (Exception x) {
        TraceLog.LogError("12-lead data display rendering, exception: {0}", (object)x);
        if (ecgControl != null) {
            if (ecgControl.Parent != null) {
                ecgControl.Parent.Controls.Remove(ecgControl);
            }
            ecgControl.Dispose();
            ecgControl = null;
        }
        
        // The exception is rethrown after cleanup, so callers see failures that the Print
        // overloads would swallow.
        throw;
      }

    }

    // -----------------------------------------------------------------------------
    // --- To image

    /// <summary>
    /// Writes a presentation to file with the default header footer
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool CreateImage(string filename, ITwelveLeadData data) {
        return CreateImage(filename, data, null, System.Drawing.Imaging.ImageFormat.Jpeg);
    }

    /// <summary>
    /// Writes a presentation to file with the default header footer
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="data"></param>
    /// <param name="footer"></param>
    /// <returns></returns>
    public static bool CreateImage(string filename, ITwelveLeadData data, IHeaderFooter footer) {
      return CreateImage(filename, data, footer, System.Drawing.Imaging.ImageFormat.Jpeg);
    }

    /// <summary>
    /// Writes a presentation to file with the supplied header footer
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="data"></param>
    /// <param name="footer"></param>
    /// <returns></returns>
    public static bool CreateImage(string filename, ITwelveLeadData data, IHeaderFooter footer, System.Drawing.Imaging.ImageFormat fmt) {
        return CreateImage(filename, data, footer, 300, fmt);
    }

    /// <summary>
    /// Writes a presentation to file with the supplied header footer
    /// </summary>
    public static bool CreateImage(string filename, ITwelveLeadData data, IHeaderFooter footer, int dpi, System.Drawing.Imaging.ImageFormat fmt) {
      if (filename == null)
        throw new ArgumentNullException("filename");

      // The null check comes first, so a null name raises ArgumentNullException and an empty one
      // ArgumentException.
      if (string.IsNullOrEmpty(filename))
        throw new ArgumentException("filename");

      if (data == null)
        throw new ArgumentNullException("data");

      if (dpi <= 0)
        throw new ArgumentOutOfRangeException("dpi <= 0");

      ECG12LeadImage ecg = new ECG12LeadImage();

           if (footer != null) {
        ecg.Footer = new Footer(footer);
      }

           ecg.FormatOfImage = fmt;
           ecg.Dpi = dpi;

      using (Stream s = data.DataStream) {
        ecg.Set12LeadSource(s);

        int pages = ecg.RenderPages(filename);

        // Any non-zero page count counts as success; zero rendered pages returns false instead of
        // throwing.
        return (pages != 0);
      }
    }

    /// <summary>
    /// Simplist use
    /// </summary>
    /// <param name="data"></param>
    /// <param name="footer"></param>
    /// <param name="printer"></param>
    public static void Print(ITwelveLeadData data, IHeaderFooter footer, string printer) {
      try {
        // A failed CreatePrintDocument returns null; the NullReferenceException from Print is
        // caught and logged, so printing fails without an error reaching the caller.
        PrintDocument doc = CreatePrintDocument(data, footer, printer);
        doc.Print();

      } catch (Exception x) {
        TraceLog.LogError("TwelveLeadECGRenderer.Print exception: {0}", (object)x);
      }
    }

    /// <summary>
    /// Uses default footer
    /// </summary>
    /// <param name="data"></param>
    /// <param name="printer"></param>
    public static void Print(ITwelveLeadData data, string printer) {
      try {
        PrintDocument doc = CreatePrintDocument(data, printer);
        doc.Print();

      } catch (Exception x) {
        TraceLog.LogError("TwelveLeadECGRenderer.Print exception: {0}", (object)x);
      }
    }

    /// <summary>
    /// Simplest use
    /// </summary>
    /// <param name="data"></param>
    public static void Print(ITwelveLeadData data) {
      try {
        PrintDocument doc = CreatePrintDocument(data, (string) null);
        doc.Print();

      } catch (Exception x) {
        TraceLog.LogError("TwelveLeadECGRenderer.Print exception: {0}", (object)x);
      }
    }

    /// <summary>
    /// Create a System.Drawing.Printing.printdocument with default footer
    /// </summary>
    /// <param name="data">twelvelead data</param>
    /// <param name="printer">printer name or null for default printer</param>
    public static System.Drawing.Printing.PrintDocument CreatePrintDocument(ITwelveLeadData data, string printer) {
      return CreatePrintDocument(data, null, printer);
    }

    /// <summary>
    /// Create a System.Drawing.Printing.printdocument
    /// </summary>
    /// <param name="data">twelvelead data</param>
    /// <param name="footer">supplied footer or null for default footer</param>
    /// <param name="printer">printer name or null for default printer</param>
    public static System.Drawing.Printing.PrintDocument CreatePrintDocument(ITwelveLeadData data, IHeaderFooter footer, string printer) {
      try {
        // The data stream is disposed of before the document prints, so the source has to be read
        // fully in Set12LeadSource.
        using (Stream s = data.DataStream) {
          ECG12LeadPrintDocument doc = new ECG12LeadPrintDocument();
          doc.Set12LeadSource(s);

          if (footer != null) {
           doc.Footer = new Footer(footer);
          }

          // A null or empty printer name keeps the default printer of PrinterSettings.
          if (printer != null && printer.Length != 0) {
            doc.PrinterSettings.PrinterName = printer;
          }

          return doc;
        }
      } catch (Exception x) {
        TraceLog.LogError("TwelveLeadECGRenderer.CreatePrintDocument exception: {0}", (object)x);
      }
      // Every failure, a null data object included, is logged and ends up as a null result.
      return null;
    }

    /// <summary>
    /// Create a System.Drawing.Printing.printdocument
    /// </summary>
    /// <param name="data">twelvelead data</param>
    public static System.Drawing.Printing.PrintDocument CreatePrintDocument(ITwelveLeadData data) {
      return CreatePrintDocument(data, null, null);
    }

    // -----------------------------------------------------------------------------
    // --- TwelveLeadECG provider

    /// <summary>
    /// Makes a provider of matching interface to erxm caseset 12-lead wrappers
    /// </summary>
    /// <param name="stream_of_xml12">actual content to present</param>
    /// <returns>application type that fits the content</returns>
    public static ITwelveLeadData CreateTwelveLeadData(Stream stream_of_xml12) {
      if (stream_of_xml12 == null) {
        throw new ArgumentNullException("stream_of_xml12");
      }

      // The wrapper keeps the caller's stream as it is, and every rendering call that reads it
      // disposes of it, so each such instance serves one rendering only.
      return new TwelveLeadData(stream_of_xml12);
    }

    #region internal TwelveLeadData class

    /// <summary>
    /// Wraps a supplied 12-lead stream as ITwelveLeadData.
    /// </summary>
    internal class TwelveLeadData : ITwelveLeadData {
      private Stream mStream;

      public TwelveLeadData(Stream s) {
        mStream = s;
      }

      public Stream DataStream {
        get { return mStream; }
      }

      public string DataName {
        get { return string.Empty; }
      }
    }

    #endregion
    
    #region internal footer
    /// <summary>
    /// Wraps the caller's header/footer so that a null inner object yields null fields instead of
    /// throwing.
    /// </summary>
    internal class Footer : IHeaderFooter {
      IHeaderFooter mFooter;

      public Footer(IHeaderFooter footer) {
        mFooter = footer;
      }

	  /// <summary>
	  /// Implementation of IHeaderFooter interface
	  /// </summary>
	  /// <param name="current_page_number"></param>
	  /// <returns></returns>
      public string LeftField(int current_page_number) {
        if (mFooter != null){
            return mFooter.LeftField(current_page_number);
        }

        return null;
      }
      public string RightField(int current_page_number) {
        if (mFooter != null) {
            return mFooter.RightField(current_page_number);
        }

        return null;
      }
      public string CenterField(int current_page_number) {
        if (mFooter != null) {
            return mFooter.CenterField(current_page_number);
        }

        return null;
      }
    }
    #endregion
  }
}
