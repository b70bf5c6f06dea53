using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
    /// <summary>
    /// Unit conversions between millimetres, hundredths of an inch and device pixels, as scaling matrices.
    /// </summary>
    internal static class DrawingUtility
    {
        private const float mm_per_inch = 25.4f;

        /// <summary>
        /// Scales hundredths of an inch (printer margin units) to millimetres.
        /// </summary>
        public static Matrix Inch100th2mmXformer()
        {
            return new Matrix(mm_per_inch / 100f, 0f, 0f, mm_per_inch / 100f, 0f, 0f);
        }

        /// <summary>
        /// Scales millimetres to pixels at the resolution of the graphics.
        /// </summary>
        public static Matrix Mm2PixelXformer(Graphics gc)
        {
            return new Matrix(gc.DpiX / mm_per_inch, 0f, 0f, gc.DpiY / mm_per_inch, 0f, 0f);
        }

        /// <summary>
        /// Scales pixels at the resolution of the graphics to millimetres.
        /// </summary>
        public static Matrix Pixel2mmXformer(Graphics gc)
        {
            return new Matrix(mm_per_inch / gc.DpiX, 0f, 0f, mm_per_inch / gc.DpiY, 0f, 0f);
        }

        /// <summary>
        /// Scales hundredths of an inch to pixels at the resolution of the graphics.
        /// </summary>
        public static Matrix Inch100th2PixelXformer(Graphics gc)
        {
            return new Matrix(gc.DpiX / 100f, 0f, 0f, gc.DpiY / 100f, 0f, 0f);
        }

        /// <summary>
        /// Transforms a point.
        /// </summary>
        public static void Xform(Matrix xformer, ref PointF point)
        {
            PointF[] points = { point };
            xformer.TransformPoints(points);
            point = points[0];
        }

        /// <summary>
        /// Transforms a size as a vector, without the translation.
        /// </summary>
        public static void Xform(Matrix xformer, ref SizeF size)
        {
            PointF[] vectors = { new PointF(size.Width, size.Height) };
            xformer.TransformVectors(vectors);
            size = new SizeF(vectors[0].X, vectors[0].Y);
        }

        /// <summary>
        /// Transforms the location of a rectangle as a point and its size as a vector.
        /// </summary>
        public static void Xform(Matrix xformer, ref RectangleF rect)
        {
            PointF location = rect.Location;
            SizeF size = rect.Size;
            Xform(xformer, ref location);
            Xform(xformer, ref size);
            rect = new RectangleF(location, size);
        }

        /// <summary>
        /// Draws text at a location in page units by translating to it, as libgdiplus ignores the
        /// page unit for the location given to DrawString.
        /// </summary>
        public static void DrawString(Graphics gc, string text, Font font, Brush brush, PointF location)
        {
            GraphicsState gc_state = gc.Save();
            gc.TranslateTransform(location.X, location.Y);
            gc.DrawString(text, font, brush, 0f, 0f);
            gc.Restore(gc_state);
        }

        /// <summary>
        /// Size of text in mm, measured in pixels as libgdiplus measures in pixels whatever the page unit.
        /// </summary>
        public static SizeF MeasureStringMM(Graphics gc, string text, Font font)
        {
            GraphicsState gc_state = gc.Save();
            gc.ResetTransform();
            gc.PageUnit = GraphicsUnit.Pixel;
            SizeF size = gc.MeasureString(text, font);
            gc.Restore(gc_state);
            return new SizeF(size.Width * mm_per_inch / gc.DpiX, size.Height * mm_per_inch / gc.DpiY);
        }
    }
}
