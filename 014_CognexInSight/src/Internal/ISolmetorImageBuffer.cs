/*
 * Declares the contract for an image buffer that callers read and write a pixel at a time, in
 * runs, through a raw pointer or a stream, and draw on with lines, arcs, shapes, text and other
 * images. Pixel transfer members take a SolmetorPixelFormat describing the caller's data, apart
 * from the buffer's own read-only PixelFormat. Clip, DrawMode, Transform and the fonts are
 * settable properties rather than arguments to each drawing call. GetMemoryPtr, GetGraphics and
 * GetNativeStorage each have a matching Release member, and the buffer itself is IDisposable.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Describes an image buffer that can be read, written and drawn on.
    /// </summary>
    [ComVisible(false)]
    public interface ISolmetorImageBuffer : IDisposable
    {
        /// <summary>
        /// The font used by the DrawString overloads that take no SolmetorFont.
        /// </summary>
        SolmetorFont DefaultFont
        {
            get;
            set;
        }
        float FontScale
        {
            get;
            set;
        }
        /// <summary>
        /// No setter is declared here or on PixelFormat, so this interface gives no way to resize
        /// the buffer or change its native format.
        /// </summary>
        Size Size
        {
            get;
        }
        SolmetorPixelFormat PixelFormat
        {
            get;
        }
        /// <summary>
        /// None of the draw methods take a clipping region, draw mode or matrix, so these three
        /// properties are the only way to clip, invert or transform drawing through this interface.
        /// </summary>
        SolmetorClippingRegion Clip
        {
            get;
            set;
        }
        SolmetorDrawMode DrawMode
        {
            get;
            set;
        }
        Matrix Transform
        {
            get;
            set;
        }
        bool PrintBuffer
        {
            get;
            set;
        }

        Color GetPixel(int x, int y);
        void SetPixel(int x, int y, Color color);
        /// <summary>
        /// The Array overloads take a startIndex into the caller's array; rawPixelFormat describes
        /// how the caller's elements are laid out, and pixelCount bounds the transfer.
        /// </summary>
        void ReadPixels(Array pixels, int startIndex, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount);
        void WritePixels(Array pixels, int startIndex, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount);
        /// <summary>
        /// The IntPtr overloads have no startIndex, so the caller offsets the pointer itself; these
        /// and the other members marked here are hidden from COM.
        /// </summary>
        [ComVisible(false)]
        void ReadPixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount);
        [ComVisible(false)]
        void WritePixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount);
        /// <summary>
        /// One member serves both directions, chosen by readFromStream, and covers a Rectangle
        /// region instead of a run of pixelCount pixels.
        /// </summary>
        [ComVisible(false)]
        void StreamPixels(Stream stream, bool readFromStream, SolmetorPixelFormat rawPixelFormat, Rectangle region);
        object GetNativeStorage();
        void ReleaseNativeStorage(object storage);
        /// <summary>
        /// Stride and the native format come back through out parameters, so rows should be stepped
        /// by stride rather than by width times bytes per pixel; ReleaseMemoryPtr takes no
        /// argument, unlike ReleaseNativeStorage.
        /// </summary>
        IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat);
        void ReleaseMemoryPtr();
        Array GetPixels(int dimensions);
        Graphics GetGraphics();
        void ReleaseGraphics();
        void ReplacePixels(Rectangle rect, Color colorMatch, Color colorReplace);
        void ReplaceGrayValues(Rectangle rect, Color[] colors);
        Bitmap ToBitmap();
        Bitmap CreateBitmap();
        /// <summary>
        /// Only a source Point is given, so the size of the copied area comes from destination on
        /// the device context named by hdc.
        /// </summary>
        void CopyTo(IntPtr hdc, Rectangle destination, Point source);
        /// <summary>
        /// Because the stream is passed by ref, the implementation may assign a different Stream
        /// back to the caller's variable.
        /// </summary>
        [ComVisible(false)]
        void WriteBitmap(ref Stream stm, SolmetorPixelFormat format);
        /// <summary>
        /// The result is itself an IDisposable buffer; turning by 90 or 270 degrees swaps the
        /// sides, so 640 by 480 becomes 480 by 640.
        /// </summary>
        ISolmetorImageBuffer Transpose(SolmetorImageOrientation orientation);
        /// <summary>
        /// Each drawing family adds arguments overload by overload, first lineWidth, then a
        /// SolmetorDashStyles value such as Dash or SmallDash.
        /// </summary>
        void DrawLine(Color color, int x1, int y1, int x2, int y2);
        void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth);
        void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth, SolmetorDashStyles dashStyle);
        void DrawLines(Color color, Point[] points, int lineWidth);
        void DrawLines(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle);
        /// <summary>
        /// The arc takes a centre and one radius, so it is always circular, unlike DrawEllipse,
        /// which takes a bounding box.
        /// </summary>
        void DrawArc(Color color, float cx, float cy, float radius, float startAngle, float sweepAngle);
        void DrawArc(Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth);
        void DrawArc(Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth, SolmetorDashStyles dashStyle);
        void DrawRectangle(Color color, Rectangle rect);
        void DrawRectangle(Color color, int x, int y, int width, int height);
        void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth);
        void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth, SolmetorDashStyles dashStyle);
        /// <summary>
        /// The overloads go from no colours, to a fill colour, to fill plus four shading colours.
        /// </summary>
        void Draw3DRectangle(Rectangle rect);
        void Draw3DRectangle(Color fillColor, Rectangle rect);
        void Draw3DRectangle(Color fillColor, Color lightColor, Color lightLightColor, Color darkColor, Color darkDarkColor, Rectangle rect);
        void FillRectangle(Color color, Rectangle rect);
        void DrawEllipse(Color color, float x, float y, float width, float height);
        void DrawEllipse(Color color, float x, float y, float width, float height, int lineWidth);
        void FillEllipse(Color color, float x, float y, float width, float height);
        SizeF MeasureString(string s);
        SizeF MeasureString(string s, SolmetorFont font);
        SizeF MeasureString(string s, SolmetorFont font, bool symbols);
        SizeF MeasureInSightString(string s, SolmetorFont font);
        /// <summary>
        /// Text goes either at a point or into a rectangle; where a SolmetorTextFormat is taken it
        /// is a flags value, so Center | VCenter | SingleLine is 0x25.
        /// </summary>
        void DrawString(string s, Color foreColor, int x, int y);
        void DrawString(string s, Color foreColor, Rectangle rect);
        void DrawString(string s, Color foreColor, Color backColor, Rectangle rect);
        /// <summary>
        /// Draws text laid out with the given SolmetorTextFormat.
        /// </summary>
        void DrawString(string s, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format);
        void DrawString(string s, SolmetorFont font, Color foreColor, Rectangle rect);
        void DrawString(string s, SolmetorFont font, Color foreColor, int x, int y);
        void DrawString(string s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format);
        void DrawRtf(string rtf, Rectangle rect);
        void DrawImage(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect);
        /// <summary>
        /// Copies sourceRect of a SolmetorImage into destRect.
        /// </summary>
        void DrawImage(SolmetorImage image, Rectangle destRect, Rectangle sourceRect);
        void DrawArrow(Color color, int x, int y, double angle, bool large);
        void DrawPolygon(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle);
        void DrawPolygon(Color color, Point[] points, int lineWidth);
        void DrawPolygon(Color color, Point[] points);
    }
}
