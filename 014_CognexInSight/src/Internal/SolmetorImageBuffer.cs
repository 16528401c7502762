/*
 * Provides drawing surfaces that render lines, shapes, text mixed with symbol runs and images, and
 * that copy raw pixels in and out with format conversion. A shared abstract base lays out
 * multi-line and symbol-mixed text and forwards its many overloads to a small set of abstract
 * primitives. It moves pixels by bracketing each copy between GetMemoryPtr and ReleaseMemoryPtr. A
 * GDI-based subclass acquires its device context lazily, caches the selected pen, brush, font,
 * colors and background mode, reapplies clip, raster mode and world transform on each acquisition,
 * and restores the original objects when the context is released on dispose. A DIB-backed sealed
 * class supplies that context and pixel memory, while a second subclass draws through an existing
 * Graphics object without pixel access, and the outer static class picks the DIB-backed type for
 * every create, copy and bitmap request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Threading;
using Cognex.InSight.Internal.Resources;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Implementation;
using System.IO;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Internal;
using System.Reflection;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public sealed partial class SolmetorImageBuffer
    {
        /// <summary>
        /// Clients (ie. SolmetorFile, SolmetorPicture, etc.) should call 
        /// <see cref="CreateNew"/> instead of this constructor.
        /// </summary>
        SolmetorImageBuffer() { }

        /// <summary>
        /// Threshold shared by all GDI-based buffers: once more than this many have been
        /// constructed since the last forced collection, the next constructor calls GC.Collect.
        /// With the value 20, the 21st construction triggers the collection and resets the count to
        /// zero. It is a mutable static, so changing it affects all later constructions.
        /// </summary>
        internal static int AllocateGcCount = 20;
        [ComVisible(false)]
        private abstract partial class SolmetorImageBufferBase : TelvarenReferenceCountBase, ITelvarenImageBuffer
        {
            /// <summary>
            /// Current clip region. The GDI-based subclass selects it into its device context
            /// whenever one is acquired, and the Graphics-wrapping subclass turns its bounds into
            /// the Graphics clip. Null means no clip region beyond the buffer itself.
            /// </summary>
            protected SolmetorClippingRegion mClip;
            /// <summary>
            /// Pixel dimensions; not readonly because the GDI-based Dispose sets it to Size.Empty.
            /// </summary>
            protected Size mSize;

            /// <summary>
            /// Format fixed at construction. It decides the element type of the arrays GetPixels
            /// returns, and the DIB-backed subclass reports it as its native format.
            /// </summary>
            protected readonly SolmetorPixelFormat mPixelFormat;
            protected SolmetorFont mDefaultFont = null;
            protected SolmetorDrawMode mDrawMode = SolmetorDrawMode.Normal;
            private byte[] mLineBuffer = null;
            private float mFontScale = 1.0f;
            /// <summary>
            /// Backing field for PrintBuffer; the Graphics-wrapping subclass skips symbol runs
            /// while it is true.
            /// </summary>
            private bool mPrintBuffer;

            protected SolmetorImageBufferBase(Size size, SolmetorPixelFormat format)
            {
                mSize = size;
                mPixelFormat = format;
            }

            /// <summary>
            /// Used by the DrawString and MeasureString overloads that take no font. The getter
            /// builds a 9-point regular font on first read, and assigning null makes the next read
            /// build a fresh one.
            /// </summary>
            public SolmetorFont DefaultFont
            {
                get
                {
                    if (mDefaultFont == null)
                    {
                        mDefaultFont = new SolmetorFont(new Font(Strings.NL("Arial"), 9, FontStyle.Regular));
                    }
                    return mDefaultFont;
                }
                set { mDefaultFont = value; }
            }

            /// <summary>
            /// The scale must be positive and is passed to SolmetorFont when native font handles are
            /// chosen.
            /// </summary>
            public float FontScale
            {
                get { return mFontScale; }
                set
                {
                    if (value <= 0)
                        throw new ArgumentOutOfRangeException("FontScale");
                    mFontScale = value;
                }
            }

            public Size Size
            {
                get { return mSize; }
            }

            public SolmetorPixelFormat PixelFormat
            {
                get { return mPixelFormat; }
            }
            public abstract SizeF MeasureString(String s, SolmetorFont font, bool symbols);

            public abstract void DrawImage(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect);
            public abstract void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth, SolmetorDashStyles dashStyle);
            public abstract void DrawLines(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle);
            public abstract void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth, SolmetorDashStyles dashStyle);
            public abstract void DrawEllipse(Color color, float x, float y, float width, float height);
            public abstract void DrawEllipse(Color color, float x, float y, float width, float height, int lineWidth);
            public abstract void DrawArc(System.Drawing.Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth);
            public abstract void DrawArc(System.Drawing.Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth, SolmetorDashStyles dashStyle);
            public abstract void FillEllipse(System.Drawing.Color color, float x, float y, float width, float height);
            /// <summary>
            /// Text entry point that every other DrawString overload here reaches. When the format
            /// carries the symbol-drawing flag, the text goes through the symbol layout below.
            /// Otherwise the whole string is handed to the subclass in one plain-text call. The
            /// whole call is timed by the draw-string performance counter.
            /// </summary>
            public void DrawString(String s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format)
            {
                using (((TelvarenPerformanceCounter)SolmetorGraphicsCounters.GraphicsDrawString).Timing())
                {
                    if ((format & SolmetorTextFormat.DrawInSightSymbols) != 0)
                    {
                        DrawStringWithSymbols(s, font, foreColor, backColor, rect, format);
                    }
                    else
                    {
                        DrawStringInternal(s, font, foreColor, backColor, rect, format, false);
                    }
                }
            }

            /// <summary>
            /// Subclass primitive that draws one run of text inside rect. The symbols argument
            /// selects the font's symbol face instead of its text face. Layout across runs and
            /// lines is done by the callers in this class.
            /// </summary>
            protected abstract void DrawStringInternal(String s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format, bool symbols);

            /// <summary>
            /// Lays out multi-line text by splitting on '\n' and drawing each line in its own band
            /// of font.LineSpacing height. Vertical alignment is resolved here against the height
            /// of the whole block. With SingleLine set, the string is passed whole to the per-line
            /// routine without splitting.
            /// </summary>
            private void DrawStringWithSymbols(String s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format)
            {
                if ((format & SolmetorTextFormat.SingleLine) != 0)
                {
                    DrawLineWithSymbols(s, font, foreColor, backColor, rect, format);
                    return;
                }

                String[] lines = s.Split('\n');

                Rectangle r = rect;
                r.Height = font.LineSpacing;

                // The block is one full font height for the first line plus one line spacing per
                // extra line. Example: 3 lines with MaxFontHeight 16 and LineSpacing 14 give 16 +
                // 28 = 44. With VCenter in a rect at Top 10 and Height 100, the first band starts
                // at 10 + (100 - 44) / 2 = 38.
                int totalHeight = font.MaxFontHeight + font.LineSpacing * (lines.Length - 1);
                if ((format & SolmetorTextFormat.VCenter) != 0)
                {
                    r.Y = rect.Top + ((rect.Height - totalHeight) / 2);
                }
                else if ((format & SolmetorTextFormat.Bottom) != 0)
                {
                    r.Y = rect.Bottom - totalHeight;
                }

                // VCenter and Bottom are cleared because the block position is already in r.Y, so
                // each band is drawn from its top rather than aligned again within its own small
                // height.
                SolmetorTextFormat newFormat = format & ~(SolmetorTextFormat.VCenter | SolmetorTextFormat.Bottom);

                for (int i = 0; i < lines.Length; i++)
                {
                    DrawLineWithSymbols(lines[i], font, foreColor, backColor, r, newFormat);
                    r.Y += font.LineSpacing;
                }
            }

            /// <summary>
            /// Draws one line made of alternating runs returned by SolmetorSymbols.SplitString.
            /// Every run is measured first so that horizontal alignment applies to the whole line.
            /// The runs are then drawn left to right, each in a rectangle exactly as wide as its
            /// rounded-up measured width.
            /// </summary>
            private void DrawLineWithSymbols(String s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format)
            {
                String[] pieces = SolmetorSymbols.SplitString(s);
                // A split into exactly two pieces with an empty first piece is drawn as a single
                // plain-text call on the whole original string, skipping the measuring pass.
                if (pieces.Length == 2 && pieces[0].Length == 0)
                {
                    DrawStringInternal(s, font, foreColor, backColor, rect, format | SolmetorTextFormat.SingleLine, false);
                    return;
                }

                int[] pieceWidths = new int[pieces.Length];
                int totalWidth = 0;
                // This flag is passed as the symbols argument. Pieces at even indexes (0, 2, ...)
                // are therefore measured and drawn with the symbol face, and odd ones with the
                // text face. Both loops toggle it the same way, which keeps widths in step with
                // the faces used to draw.
                bool needsText = true;

                for (int i = 0; i < pieces.Length; i++)
                {
                    String p = pieces[i];
                    // Empty pieces keep width 0 and are not drawn, but the flag still toggles, so
                    // the alternation stays tied to the piece index.
                    if (p.Length > 0)
                    {
                        SizeF size = MeasureString(p, font, needsText);
                        // Widths are rounded up so each run's rectangle is at least as wide as its
                        // measured text.
                        int w = (int)Math.Ceiling(size.Width);
                        pieceWidths[i] = w;
                        totalWidth += w;
                    }
                    needsText = !needsText;
                }
                Rectangle r = rect;

                // Example: a rect at X 0 with Width 200 and runs 30, 12 and 40 wide gives a total
                // of 82. Right starts the line at 200 - 82 = 118, and Center starts it at 0 + (200
                // - 82) / 2 = 59. With neither flag, the line starts at rect.X.
                if ((format & SolmetorTextFormat.Right) != 0)
                {
                    r.X = rect.Right - totalWidth;
                }
                else if ((format & SolmetorTextFormat.Center) != 0)
                {
                    r.X = rect.X + (rect.Width - totalWidth) / 2;
                }

                // The alignment already lives in r.X, so Right and Center are removed to keep each
                // run left-aligned in its own rectangle. SingleLine is forced so a run cannot wrap
                // inside a rectangle sized to its width.
                SolmetorTextFormat newFormat = format & ~(SolmetorTextFormat.Right | SolmetorTextFormat.Center) | (SolmetorTextFormat.SingleLine);

                needsText = true;
                for (int i = 0; i < pieces.Length; i++)
                {
                    String p = pieces[i];
                    if (p.Length > 0)
                    {
                        int w = pieceWidths[i];
                        r.Width = w;
                        DrawStringInternal(p, font, foreColor, backColor, r, newFormat, needsText);
                        r.X += w;
                    }
                    needsText = !needsText;
                }
            }

            /// <summary>
            /// Measures symbol-mixed text without drawing it. The height is always
            /// font.MaxFontHeight. The width sums the plain segments, measured with the text face,
            /// and the symbol runs, measured with the symbol face. Each symbol run spans from
            /// FindNextSymbol to the index FindLastSymbol returns, and the loop advances only if
            /// that index lies past symbolStart. An empty string gives width 0.
            /// </summary>
            public SizeF MeasureInSightString(String s, SolmetorFont font)
            {
                int index = 0;
                int symbolStart = -1;
                SizeF sz = new SizeF(0, 0);
                sz.Height = font.MaxFontHeight;
                while (index < s.Length)
                {
                    symbolStart = SolmetorSymbols.FindNextSymbol(s, index);
                    if (symbolStart < 0)
                    {
                        sz.Width += MeasureString(s.Substring(index), font).Width;
                        index = s.Length;
                    }
                    else
                    {
                        if (symbolStart > index)
                        {
                            sz.Width += MeasureString(s.Substring(index, symbolStart - index), font).Width;
                        }
                        index = SolmetorSymbols.FindLastSymbol(s, symbolStart);
                        sz.Width += MeasureString(s.Substring(symbolStart, index - symbolStart), font, true).Width;
                    }
                }
                return sz;
            }

            /// <summary>
            /// Convenience overload that draws the buffer held by a SolmetorImage.
            /// </summary>
            public void DrawImage(SolmetorImage image, Rectangle destRect, Rectangle sourceRect)
            {
                DrawImage(image.Buffer, destRect, sourceRect);
            }

            /// <summary>
            /// Copies the bitmap pixel by pixel into a temporary DIB-backed buffer in this buffer's
            /// format. It draws all of that copy at dest at its own size and disposes the temporary
            /// afterwards. On the GDI-based subclass this ends in a StretchBlt with equal source
            /// and destination sizes.
            /// </summary>
            public void DrawImage(Bitmap bmp, Point dest)
            {
                using (SolmetorImageBufferTelvaren cfi = new SolmetorImageBufferTelvaren(bmp, PixelFormat))
                    DrawImage(cfi, new Rectangle(dest.X, dest.Y, cfi.Size.Width, cfi.Size.Height),
                        new Rectangle(0, 0, cfi.Size.Width, cfi.Size.Height));
            }

            public SizeF MeasureString(String s)
            {
                return MeasureString(s, DefaultFont);
            }

            public SizeF MeasureString(String s, SolmetorFont font)
            {
                return MeasureString(s, font, false);
            }

            /// <summary>
            /// These overloads fill in a line width of 1 and a solid dash style before reaching the
            /// abstract primitives.
            /// </summary>
            public void DrawLine(Color color, int x1, int y1, int x2, int y2)
            {
                DrawLine(color, x1, y1, x2, y2, 1);
            }

            public virtual void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth)
            {
                DrawLine(color, x1, y1, x2, y2, lineWidth, SolmetorDashStyles.Solid);
            }

            public virtual void DrawLines(Color color, Point[] points, int lineWidth)
            {
                DrawLines(color, points, lineWidth, SolmetorDashStyles.Solid);
            }

            public void DrawRectangle(Color color, Rectangle rect)
            {
                DrawRectangle(color, rect.X, rect.Y, rect.Width, rect.Height, 1, SolmetorDashStyles.Solid);
            }

            public void DrawRectangle(Color color, int x, int y, int width, int height)
            {
                DrawRectangle(color, x, y, width, height, 1, SolmetorDashStyles.Solid);
            }

            public void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth)
            {
                DrawRectangle(color, x, y, width, height, lineWidth, SolmetorDashStyles.Solid);
            }

            /// <summary>
            /// Default bevel using the system control colors; the six-argument overload below does
            /// the drawing.
            /// </summary>
            public void Draw3DRectangle(Rectangle rect)
            {
                Draw3DRectangle(SystemColors.Control, SystemColors.ControlLight, SystemColors.ControlLightLight, SystemColors.ControlDark, SystemColors.ControlDarkDark, rect);
            }

            public void Draw3DRectangle(Color fillColor, Rectangle rect)
            {
                Draw3DRectangle(fillColor, SystemColors.ControlLight, SystemColors.ControlLightLight, SystemColors.ControlDark, SystemColors.ControlDarkDark, rect);
            }

            /// <summary>
            /// Draws a two-pixel bevel. The outer ring has lightColor on the top and left and
            /// darkDarkColor on the bottom and right. The inner ring, one pixel in, has
            /// lightLightColor on the top and left and darkColor on the bottom and right. The fill
            /// covers the area inside both rings and is skipped for Color.Empty. Example: rect (0,
            /// 0, 10, 10) fills (2, 2, 6, 6), its outer left edge is column 0 and its outer right
            /// edge is column 9.
            /// </summary>
            public void Draw3DRectangle(Color fillColor, Color lightColor, Color lightLightColor, Color darkColor, Color darkDarkColor, Rectangle rect)
            {
                using (((TelvarenPerformanceCounter)SolmetorGraphicsCounters.GraphicsDrawRectangle).Timing())
                {
                    if (fillColor != Color.Empty)
                    {
                        FillRectangle(fillColor, new Rectangle(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 4));
                    }

                    DrawLine(lightLightColor, rect.X + 1, rect.Bottom - 3, rect.X + 1, rect.Y + 1);
                    DrawLine(lightLightColor, rect.X + 1, rect.Y + 1, rect.Right - 1, rect.Y + 1);

                    DrawLine(darkColor, rect.X + 1, rect.Bottom - 2, rect.Right - 2, rect.Bottom - 2);
                    DrawLine(darkColor, rect.Right - 2, rect.Bottom - 2, rect.Right - 2, rect.Y);

                    DrawLine(lightColor, rect.X, rect.Bottom - 2, rect.X, rect.Y);
                    DrawLine(lightColor, rect.X, rect.Y, rect.Right - 1, rect.Y);

                    DrawLine(darkDarkColor, rect.X, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                    DrawLine(darkDarkColor, rect.Right - 1, rect.Bottom - 1, rect.Right - 1, rect.Y + 1);
                }
            }

            public void DrawArc(System.Drawing.Color color, float cx, float cy, float radius, float startAngle, float sweepAngle)
            {
                DrawArc(color, cx, cy, radius, startAngle, sweepAngle, 1);
            }

            /// <summary>
            /// Text placed at (x, y) gets a rectangle reaching the buffer's right and bottom edges.
            /// A Color.Empty background means nothing is filled behind the text.
            /// </summary>
            public void DrawString(String s, System.Drawing.Color foreColor, int x, int y)
            {
                DrawString(s, DefaultFont, foreColor, Color.Empty, new Rectangle(x, y, Size.Width - x, Size.Height - y), SolmetorTextFormat.Top);
            }

            public void DrawString(String s, System.Drawing.Color foreColor, Rectangle rect)
            {
                DrawString(s, DefaultFont, foreColor, Color.Empty, rect, SolmetorTextFormat.Top);
            }

            public void DrawString(String s, System.Drawing.Color foreColor, Color backColor, Rectangle rect)
            {
                DrawString(s, DefaultFont, foreColor, backColor, rect, SolmetorTextFormat.Top);
            }

            public void DrawString(String s, System.Drawing.Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format)
            {
                DrawString(s, DefaultFont, foreColor, backColor, rect, format);
            }

            public void DrawString(String s, SolmetorFont font, System.Drawing.Color foreColor, Rectangle rect)
            {
                DrawString(s, font, foreColor, Color.Empty, rect, SolmetorTextFormat.Top);
            }

            public void DrawString(String s, SolmetorFont font, System.Drawing.Color foreColor, int x, int y)
            {
                DrawString(s, font, foreColor, Color.Empty, new Rectangle(x, y, Size.Width - x, Size.Height - y), SolmetorTextFormat.Top);
            }

            public void DrawPolygon(Color color, Point[] points, int lineWidth)
            {
                DrawPolygon(color, points, lineWidth, SolmetorDashStyles.Solid);
            }

            public void DrawPolygon(Color color, Point[] points)
            {
                DrawPolygon(color, points, 1, SolmetorDashStyles.Solid);
            }

            public abstract void FillRectangle(Color color, Rectangle rect);
            public abstract void DrawPolygon(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle);

            /// <summary>
            /// Small arrowhead spans, one row per base direction and one pair per column or row of
            /// the head. Each pair gives the start and end offsets of a single segment along that
            /// column or row. DrawArrow picks a row and then swaps or negates axes for the other
            /// directions.
            /// </summary>
            static readonly int[,,] sSmallArrows =
            {
                { {-3, 4}, {-2, 3}, {-2, 3}, {-1, 2}, {-1, 2}, { 0, 1} },
                { {-3, 0}, {-2, 4}, {-2, 3}, {-1, 3}, {-1, 2}, { 0, 1} },
                { {-3, 0}, {-3, 4}, {-2, 3}, {-2, 2}, {-1, 1}, {-1, 0} },
                { {-2, 1}, {-2, 4}, {-2, 3}, {-1, 2}, {-1, 1}, {-1, 0} }
            };
            /// <summary>
            /// Same layout as sSmallArrows, with nine segments per direction for large arrowheads.
            /// </summary>
            static readonly int[,,] sLargeArrows =
            {
                { {-4, 5}, {-4, 5}, {-3, 4}, {-3, 4}, {-2, 3}, {-2, 3}, {-1, 2}, {-1, 2}, { 0, 1} },
                { {-4, 1}, {-4, 5}, {-3, 5}, {-3, 4}, {-2, 4}, {-2, 3}, {-1, 3}, {-1, 2}, { 0, 1} },
                { {-4, 1}, {-4, 5}, {-4, 5}, {-3, 4}, {-3, 3}, {-2, 2}, {-2, 2}, {-1, 1}, {-1, 0} },
                { {-3, 2}, {-3, 5}, {-3, 5}, {-3, 5}, {-2, 4}, {-2, 3}, {-1, 2}, {-1, 1}, {-1, 0} },
            };

            /// <summary>
            /// Draws an arrowhead at (x, y) pointing along angle, as short lines taken from the
            /// tables. Small heads use 6 segments at offsets -2 to 3, and large heads use 9
            /// segments at offsets -3 to 5. Only four table rows exist, so each 15-degree step maps
            /// to a row plus up to three transformations: swapping the axes, negating the x
            /// coordinates and negating the y coordinates.
            /// </summary>
            public virtual void DrawArrow(Color color, int x, int y, double angle, bool large)
            {
                // The angle is normalized into [0,360) and taken in 15 degree steps, so index
                // values run from 0 to 24.
                angle = SolmetorMath.NormalizeDegrees(angle);

                // Example: 100 degrees rounds to index 7. Order is false (7 < 13), mirror is true
                // (7 lies in 7..18), and 7 % 12 = 7 makes turn true (7 lies in 4..9). Then 7 % 6 =
                // 1 selects row 1. For 359 degrees the index rounds to 24, giving order true,
                // mirror false, no turn and row 0.
                int arrowIndex = (int)Math.Round(angle / 15);
                bool order = arrowIndex >= 13;
                bool mirror = arrowIndex >= 7 && arrowIndex <= 18;
                arrowIndex %= 12;
                bool turn = arrowIndex >= 4 && arrowIndex <= 9;
                arrowIndex %= 6;
                // Remainders 4 and 5 fold back onto rows 2 and 1, so only rows 0 to 3 are ever
                // used.
                arrowIndex = arrowIndex > 3 ? 6 - arrowIndex : arrowIndex;

                int start = large ? -3 : -2;
                int arrowLength = large ? 9 : 6;
                for (int i = 0; i < arrowLength; i++)
                {
                    int ptr = start + i;
                    int p0, p1;
                    if (large)
                    {
                        p0 = sLargeArrows[arrowIndex, i, 0];
                        p1 = sLargeArrows[arrowIndex, i, 1];
                    }
                    else
                    {
                        p0 = sSmallArrows[arrowIndex, i, 0];
                        p1 = sSmallArrows[arrowIndex, i, 1];
                    }

                    // Without turn, each entry becomes a vertical segment at column ptr running
                    // from p0 to p1; with turn, it becomes a horizontal segment at row ptr. The
                    // call below passes x0 and y0 as the two x coordinates and x1 and y1 as the
                    // two y coordinates. Mirror therefore negates the x coordinates, and order
                    // negates the y coordinates.
                    int x0 = turn ? p0 : ptr;
                    int y0 = turn ? p1 : ptr;
                    int x1 = turn ? ptr : p0;
                    int y1 = turn ? ptr : p1;
                    if (mirror)
                    {
                        x0 = -x0;
                        y0 = -y0;
                    }
                    if (order)
                    {
                        x1 = -x1;
                        y1 = -y1;
                    }
                    DrawLine(color, x + x0, y + x1, x + y0, y + y1);
                }

            }

            #region ISolmetorImageBuffer members
            /// <summary>
            /// Maps the buffer's format to the element type GetPixels allocates: 8 bits to byte, 16
            /// to short and 32 to int. The 24-bit format has no matching type and throws here.
            /// </summary>
            protected Type PixelArrayElementType
            {
                get
                {
                    switch (GetPixelFormatSize(PixelFormat))
                    {
                        case 8:
                            return typeof(byte);
                        case 16:
                            return typeof(short);
                        case 32:
                            return typeof(int);
                        default:
                            throw new ApplicationException(Strings.NL("Unsupported pixel format ") + PixelFormat);
                    }
                }
            }

            /// <summary>
            /// Returns a new array holding every pixel in the buffer's own format, read from (0, 0)
            /// in row order. The two-dimensional form is allocated as [Width, Height]. A 24-bit
            /// buffer throws before allocation, and the Graphics-wrapping subclass throws later
            /// from GetMemoryPtr.
            /// </summary>
            public Array GetPixels(int dimensions)
            {
                if (dimensions != 1 && dimensions != 2)
                    throw new ArgumentException(Strings.NL("GetPixels only supports 1- or 2-dimensional arrays."), Strings.NL("dimensions"));
                Array arr;
                if (PixelArrayElementType == typeof(byte))
                {
                    if (dimensions == 1)
                        arr = new byte[Size.Width * Size.Height];
                    else
                        arr = new byte[Size.Width, Size.Height];
                }
                else if (PixelArrayElementType == typeof(short))
                {
                    if (dimensions == 1)
                        arr = new short[Size.Width * Size.Height];
                    else
                        arr = new short[Size.Width, Size.Height];
                }
                else
                {
                    if (dimensions == 1)
                        arr = new int[Size.Width * Size.Height];
                    else
                        arr = new int[Size.Width, Size.Height];
                }

                ReadPixels(arr, 0, mPixelFormat, new Point(0, 0), Size.Width * Size.Height);
                return arr;
            }

            /// <summary>
            /// Copies pixel values from a portion of this buffer into an 
            /// array in managed memory.
            /// </summary>
            /// <param name="pixels">
            /// An array that receives the pixel values. Array.Rank must be 1.
            /// </param>
            /// <param name="startIndex">
            /// Index in the <i>pixels</i> array where the first 
            /// pixel value should be stored. 
            /// </param>
            /// <param name="rawPixelFormat">
            /// Format of the copied data. The pixel values will be converted 
            /// as needed to match the type of the specified array.
            /// </param>
            /// <param name="location">The coordinates of the first pixel to read.</param>
            /// <param name="pixelCount">The number of pixels to read or write.</param>
            /// <remarks>
            /// Reads pixel values from this image buffer into the specified 
            /// one-dimensional array. The pixel values are copied in row 
            /// order.
            /// </remarks>
            [ComVisible(false)]
            public virtual void ReadPixels(Array pixels, int startIndex,
                SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                CopyPixels(pixels, startIndex, rawPixelFormat, location, pixelCount, false);
            }
            #endregion

            /// <summary>
            /// Counterpart of ReadPixels: it converts from the array's raw format into the buffer,
            /// through the same CopyPixels paths.
            /// </summary>
            [ComVisible(false)]
            public virtual void WritePixels(Array pixels, int startIndex,
                SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                CopyPixels(pixels, startIndex, rawPixelFormat, location, pixelCount, true);
            }

            [ComVisible(false)]
            public virtual void ReadPixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                CopyPixels(pixels, rawPixelFormat, location, pixelCount, false);
            }

            [ComVisible(false)]
            public virtual void WritePixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                CopyPixels(pixels, rawPixelFormat, location, pixelCount, true);
            }

            /// <summary>
            /// Pins a managed array and forwards to the pointer overload. pixelSize is in bytes of
            /// the raw format and elementSize in bytes of one array element, so the capacity check
            /// compares bytes, not counts. Example: an int[100] with startIndex 10 offers 90 * 4 =
            /// 360 bytes. That holds 100 pixels at 24 bits (300 bytes) but not 100 at 32 bits (400
            /// bytes).
            /// </summary>
            protected void CopyPixels(Array pixels, int startIndex, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount, bool write)
            {
                int pixelSize = GetPixelFormatSize(rawPixelFormat) / 8;
                int elementSize;
                // Element types other than byte, short and int are rejected before anything is
                // pinned.
                Type elementType = pixels.GetType().GetElementType();
                if (elementType == typeof(byte))
                    elementSize = 1;
                else if (elementType == typeof(short))
                    elementSize = 2;
                else if (elementType == typeof(int))
                    elementSize = 4;
                else
                    throw new ArgumentException(Strings.NL("Unsupported array type for reading or writing pixels"), Strings.NL("pixels"));
                if ((pixels.Length - startIndex) * elementSize < pixelCount * pixelSize)
                    throw new ArgumentException(Strings.NL("Insufficient array size for reading or writing pixels"), Strings.NL("pixels"));

                // Pinning stops the garbage collector from moving the array while native code uses
                // its raw address. Freeing in finally releases the pin even if the conversion
                // throws.
                GCHandle handle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
                try
                {
                    IntPtr address = new IntPtr(handle.AddrOfPinnedObject().ToInt32() + startIndex * elementSize);
                    CopyPixels(address, rawPixelFormat, location, pixelCount, write);
                }
                finally
                {
                    handle.Free();
                }
            }

            /// <summary>
            /// Copies pixelCount pixels starting at location, converting between rawPixelFormat on
            /// the caller's side and the buffer's native format. The pointer from GetMemoryPtr is
            /// held only for the copy and is released in finally. Location and count are not
            /// clamped, so callers must keep them inside the buffer.
            /// </summary>
            protected void CopyPixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount, bool write)
            {
                int pixelSize = GetPixelFormatSize(rawPixelFormat) / 8;

                int pitch;
                SolmetorPixelFormat nativeFormat;
                IntPtr bitsMem = GetMemoryPtr(write, out pitch, out nativeFormat);
                try
                {
                    int nativePixelSize = GetPixelFormatSize(nativeFormat) / 8;

                    int xNative = location.X;
                    int yNative = location.Y;
                    // When the stride equals the packed row size, rows follow each other with no
                    // padding, so the whole range converts in one call even across row ends.
                    if (pitch == Size.Width * nativePixelSize)
                    {
                        // Single block
                        IntPtr memPtr = new IntPtr(bitsMem.ToInt32() + (xNative * nativePixelSize + yNative * pitch));
                        if (write)
                            ConvertPixels(memPtr, nativeFormat, pixels, rawPixelFormat, pixelCount);
                        else
                            ConvertPixels(pixels, rawPixelFormat, memPtr, nativeFormat, pixelCount);
                    }
                    else
                    {
                        // Padded rows are walked one at a time: the first chunk runs from
                        // location.X to the end of its row, and later chunks start at column 0 of
                        // the next row. Example: width 640, location (600, 2) and 100 pixels copy
                        // 40 pixels from row 2, then 60 from row 3. The caller's pointer advances
                        // by the raw pixel size, while the buffer address is recomputed from row
                        // and column each pass.
                        while (pixelCount > 0)
                        {
                            IntPtr memPtr = new IntPtr(bitsMem.ToInt32() + (xNative * nativePixelSize + yNative * pitch));
                            int count = Math.Min(Size.Width - xNative, pixelCount);
                            if (write)
                                ConvertPixels(memPtr, nativeFormat, pixels, rawPixelFormat, count);
                            else
                                ConvertPixels(pixels, rawPixelFormat, memPtr, nativeFormat, count);

                            pixels = new IntPtr(pixels.ToInt32() + count * pixelSize);
                            pixelCount -= count;

                            xNative = 0;
                            yNative++;
                        }
                    }
                }
                finally
                {
                    ReleaseMemoryPtr();
                }
            }

            /// <summary>
            /// Called by derived classes to copy data from another image buffer.
            /// </summary>
            protected void CopyFrom(ISolmetorImageBuffer other)
            {
                // Sizes must match exactly, but formats may differ, because each row goes through
                // ConvertPixels.
                if (Size != other.Size)
                {
                    throw new InvalidOperationException(Strings.NL("Unable to copy SolmetorImageBuffers of different size"));
                }

                int pitch, otherPitch;
                SolmetorPixelFormat format, otherFormat;
                // This buffer is locked for writing before the source is locked for reading. The
                // nested finally blocks release them in the opposite order.
                IntPtr dest = GetMemoryPtr(true, out pitch, out format);

                try
                {
                    // Requires other to derive from SolmetorImageBufferBase; any other ISolmetorImageBuffer
                    // makes this cast throw.
                    IntPtr src = ((SolmetorImageBufferBase)other).GetMemoryPtr(false, out otherPitch, out otherFormat);
                    try
                    {
                        // Each row converts Width pixels, then each pointer advances by its own
                        // stride, so different row padding in the two buffers is handled.
                        for (int y = 0; y < Size.Height; y++)
                        {
                            ConvertPixels(dest, format, src, otherFormat, Size.Width);
                            dest = new IntPtr(dest.ToInt32() + pitch);
                            src = new IntPtr(src.ToInt32() + otherPitch);
                        }

                    }
                    finally
                    {
                        ((SolmetorImageBufferBase)other).ReleaseMemoryPtr();
                    }
                }
                finally
                {
                    ReleaseMemoryPtr();
                }
            }

            /// <summary>
            /// Default for buffers without addressable pixels: a zero pointer, a zero stride and
            /// the 8-bit format. Every caller in this class pairs it with ReleaseMemoryPtr.
            /// </summary>
            public virtual IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat)
            {
                stride = 0;
                nativePixelFormat = SolmetorPixelFormat.Format8bppGrayscale;
                return IntPtr.Zero;
            }

            /// <summary>
            /// Called after each GetMemoryPtr in this class; the default has nothing to release.
            /// </summary>
            public virtual void ReleaseMemoryPtr()
            {

            }

            public virtual void WriteBitmap(Stream stm)
            {

            }

            public virtual void WriteBitmapHeader(Stream stm, int height)
            {

            }

            public virtual void WriteBitmapBody(Stream stm)
            {

            }

            /// <summary>
            /// Bits per pixel for each supported format; any other value throws ArgumentException.
            /// Callers divide by 8 to get bytes, so 24 bits becomes 3 bytes per pixel.
            /// </summary>
            protected static int GetPixelFormatSize(SolmetorPixelFormat format)
            {
                switch (format)
                {
                    case SolmetorPixelFormat.Format8bppGrayscale:
                        return 8;
                    case SolmetorPixelFormat.Format16bppRgb565:
                        return 16;
                    case SolmetorPixelFormat.Format24bppRgb:
                        return 24;
                    case SolmetorPixelFormat.Format32bppRgb:
                        return 32;
                    default:
                        throw new ArgumentException(Strings.NL("Unknown pixel format passed to GetPixelFormatSize"), Strings.NL("format"));
                }
            }

            /// <summary>
            /// The interface sees no palette: reads return null and writes are ignored.
            /// </summary>
            int[] ITelvarenImageBuffer.Palette
            {
                get { return null; }
                set
                {
                }
            }

            TelvarenPixelFormat ITelvarenImageBuffer.PixelFormat
            {
                get { return mPixelFormat; }
            }

            /// <summary>
            /// When true, the Graphics-wrapping subclass leaves symbol runs undrawn; the GDI-based
            /// classes here do not read it.
            /// </summary>
            public bool PrintBuffer
            {
                get { return mPrintBuffer; }
                set
                {
                    mPrintBuffer = value;
                }
            }

            /// <summary>
            /// False by default; the DIB-backed subclass asks its underlying buffer instead.
            /// </summary>
            public virtual bool IsDeviceDependent
            {
                get { return false; }
            }

            TelvarenVector2 ITelvarenImageBuffer.Size
            {
                get { return new TelvarenVector2(Size.Width, Size.Height); }
            }

            /// <summary>
            /// LockBits and UnlockBits are routed to internal virtuals so the DIB-backed subclass
            /// can lock its underlying buffer directly.
            /// </summary>
            ITelvarenImageData ITelvarenImageBuffer.LockBits(TelvarenRectangle bounds, TelvarenImageLockMode lockMode)
            {
                return InternalLockBits(bounds, lockMode);
            }

            void ITelvarenImageBuffer.UnlockBits(ITelvarenImageData data)
            {
                InternalUnlockBits(data);
            }

            /// <summary>
            /// The default unlock only releases the memory pointer; the DIB-backed subclass
            /// overrides it to unlock its underlying buffer.
            /// </summary>
            internal virtual void InternalUnlockBits(ITelvarenImageData data)
            {
                ((ISolmetorImageBuffer)this).ReleaseMemoryPtr();
            }

            Object ITelvarenImageBuffer.GetNativeStorage()
            {
                return ((ISolmetorImageBuffer)this).GetNativeStorage();
            }

            void ITelvarenImageBuffer.ReleaseNativeStorage(object storage)
            {
                ((ISolmetorImageBuffer)this).ReleaseNativeStorage(storage);
            }

            /// <summary>
            /// Location components are cast to int, which truncates toward zero. Colors cross
            /// between the two color types as ARGB integers, and SetPixel below does the same.
            /// </summary>
            TelvarenColor ITelvarenImageBuffer.GetPixel(TelvarenVector2 location)
            {
                return new TelvarenColor(((ISolmetorImageBuffer)this).GetPixel((int)location.X, (int)location.Y).ToArgb());
            }

            void ITelvarenImageBuffer.SetPixel(TelvarenVector2 location, TelvarenColor color)
            {
                ((ISolmetorImageBuffer)this).SetPixel((int)location.X, (int)location.Y, Color.FromArgb(color.Argb));
            }
        }

        [ComVisible(false)]
        private abstract partial class SolmetorImageBufferBaseHdc : SolmetorImageBufferBase, ISolmetorImageBuffer
        {
            /// <summary>
            /// Scale for fractional mode: coordinates are multiplied by 100 before the integer GDI
            /// calls, and the world transform is divided by 100, so positions keep two decimal
            /// places. Example: x = 10.25 becomes 1025, and with an identity matrix the scaled eM11
            /// of 0.01 maps it back to 10.25.
            /// </summary>
            private const int Fraction = 100;
            /// <summary>
            /// Set by the finalizer so cleanup can skip disposing managed objects that may already
            /// be finalized.
            /// </summary>
            private bool mIsFinalizing = false;

            /// <summary>
            /// Device context obtained lazily by GetDc and cleared by ReleaseDc; zero means none is
            /// held.
            /// </summary>
            private IntPtr mHdc;
            /// <summary>
            /// Blend DC and bitmap handles. Dispose selects the saved original bitmap back before
            /// deleting the DC, then deletes the bitmap.
            /// </summary>
            private IntPtr mHdcBlend = IntPtr.Zero, mHbmpBlend = IntPtr.Zero, mHbmpBlendOld = IntPtr.Zero;
            /// <summary>
            /// GetDcCore and ReleaseDcCore are the subclass hooks behind GetDc and ReleaseDc.
            /// </summary>
            protected abstract IntPtr GetDcCore();
            protected abstract void ReleaseDcCore(IntPtr hdc);
            public abstract Graphics GetGraphics();
            public abstract void ReleaseGraphics();
            public abstract Bitmap ToBitmap();
            public abstract Bitmap CreateBitmap();

            internal abstract IntPtr GetNewHBitmap();

            /// <summary>
            /// Static count of constructions across all GDI-based buffers since the last forced
            /// collection, compared with AllocateGcCount in the constructor.
            /// </summary>
            static int mAllocatedSinceGC;
            /// <summary>
            /// Starts as the identity matrix and is pushed to the DC by SetWorldTransform.
            /// </summary>
            Matrix mTransform = new Matrix();
            /// <summary>
            /// True only between BeginFractionalMode and EndFractionalMode, which DrawEllipse
            /// brackets around its GDI call.
            /// </summary>
            bool mFractionalMode = false;

            protected SolmetorImageBufferBaseHdc(Size size, SolmetorPixelFormat format)
                : base(size, format)
            {
                // Each construction counts toward the forced-collection threshold. ResetGraphics
                // then empties the caches so the first pen, text color and background requests
                // reach GDI.
                Interlocked.Increment(ref mAllocatedSinceGC);
                if (mAllocatedSinceGC > AllocateGcCount)
                {
                    mAllocatedSinceGC = 0;
                    GC.Collect();
                }

                ResetGraphics();
            }

            /// <summary>
            /// Cached GDI state. mhPen is the pen this object created and selected, and
            /// mhPenToRestore is what the DC held before the first pen. The color, width and dash
            /// fields record what was last sent, so repeated requests skip GDI calls.
            /// </summary>
            IntPtr mhPen = System.IntPtr.Zero, mhPenToRestore = System.IntPtr.Zero;
            Color mpenColor;
            int mpenWidth;
            SolmetorDashStyles mpenDashStyle;
            /// <summary>
            /// Brush made by SetBrush. It is never selected into the DC here, only returned, and it
            /// is deleted when replaced or when the DC is released.
            /// </summary>
            IntPtr mhBrush = System.IntPtr.Zero;
            Color mbrushColor;
            /// <summary>
            /// Font last selected, and the DC's original font saved by the first SetFont so
            /// ReleaseDc can select it back.
            /// </summary>
            IntPtr mhCurrentFont = IntPtr.Zero, mhFontToRestore = IntPtr.Zero;
            Color mtextColor;
            /// <summary>
            /// Background mode last set; ResetGraphics stores -1 in place of a real mode.
            /// </summary>
            TelvarenNativeMethods.BkMode mbkMode;
            Color mbkColor;
            private byte[] mBlendLut = null;
            private int mBlendColor;

            /// <summary>
            /// Forgets cached colors and background mode, at construction and whenever the DC is
            /// released, since the next DC may start with different settings.
            /// </summary>
            private void ResetGraphics()
            {
                mpenColor = mbrushColor = mtextColor = mbkColor = Color.Empty;
                mbkMode = (TelvarenNativeMethods.BkMode)(-1);
            }

            /// <summary>
            /// Sequential-layout description of a bitmap handle, with the structure's own byte size
            /// in its first field, picture type 1 and no palette.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            class PICTDESCbmp
            {
                internal int cbSizeOfStruct = Marshal.SizeOf(typeof(PICTDESCbmp));
                internal int picType = 1; // PICTYPE_BITMAP
                internal IntPtr hbitmap;
                internal IntPtr hpalette = IntPtr.Zero;
                internal int unused = 0;

                public PICTDESCbmp(IntPtr hBitmap)
                {
                    this.hbitmap = hBitmap;
                }
            }

            /// <summary>
            /// Frees the blend DC and bitmap, releases the main DC with its cached objects, then
            /// lets the base class finish. It runs from both Dispose and the finalizer, and only
            /// the explicit path suppresses finalization. Size becomes empty first.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                mSize = Size.Empty;

                if (mHdcBlend != IntPtr.Zero)
                {
                    // The original bitmap is selected back before DeleteDC so the blend bitmap is
                    // no longer selected when it is deleted below.
                    if (mHbmpBlendOld != IntPtr.Zero)
                    {
                        TelvarenNativeMethods.SelectObject(mHdcBlend, mHbmpBlendOld);
                        mHbmpBlendOld = IntPtr.Zero;
                    }
                    TelvarenNativeMethods.DeleteDC(mHdcBlend);
                    mHdcBlend = IntPtr.Zero;
                }

                if (mHbmpBlend != IntPtr.Zero)
                {
                    TelvarenNativeMethods.DeleteBitmap(mHbmpBlend);
                    mHbmpBlend = IntPtr.Zero;
                }

                ReleaseDc();
                base.Dispose(disposing);
                if (disposing)
                    GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Finalizer path: marks finalization so the DIB-backed ReleaseGraphics leaves its
            /// managed Graphics alone.
            /// </summary>
            ~SolmetorImageBufferBaseHdc()
            {
                mIsFinalizing = true;
                Dispose(false);
            }

            protected bool HaveDc
            {
                get { return mHdc != IntPtr.Zero; }
            }

            /// <summary>
            /// Returns the cached DC, acquiring it from the subclass on first use. Each acquisition
            /// reapplies state kept in fields: the raster mode from DrawMode, the world transform
            /// when fractional mode is on, and the clip region. Drawing methods call this instead
            /// of reading mHdc, so they work whether or not a DC is currently held.
            /// </summary>
            protected IntPtr GetDc()
            {
                if (mHdc == IntPtr.Zero)
                {
                    using (((TelvarenPerformanceCounter)SolmetorGraphicsCounters.GraphicsGetDc).Timing())
                    {
                        mHdc = GetDcCore();
                        TelvarenNativeMethods.SetROP2(mHdc, mDrawMode);
                        if (mFractionalMode)
                            SetWorldTransform();
                        UpdateClipRegion();
                    }
                }
                return mHdc;
            }

            /// <summary>
            /// Selects the DC's original pen and font back before deleting this object's pen, so
            /// the deleted pen is no longer selected. Brushes are never selected and are only
            /// deleted, and fonts are never deleted here. The caches are then reset and the DC goes
            /// back through ReleaseDcCore. Nothing happens when no DC is held.
            /// </summary>
            protected void ReleaseDc()
            {
                if (mHdc != IntPtr.Zero)
                {
                    if (mhPen != System.IntPtr.Zero)
                    {
                        TelvarenNativeMethods.SelectObject(GetDc(), mhPenToRestore);
                        TelvarenNativeMethods.DeletePen(mhPen);
                        mhPen = mhPenToRestore = System.IntPtr.Zero;
                    }
                    if (mhBrush != System.IntPtr.Zero)
                    {
                        TelvarenNativeMethods.DeleteBrush(mhBrush);
                        mhBrush = System.IntPtr.Zero;
                    }
                    if (mhFontToRestore != IntPtr.Zero)
                    {
                        TelvarenNativeMethods.SelectObject(mHdc, mhFontToRestore);
                        mhFontToRestore = mhCurrentFont = IntPtr.Zero;
                    }
                    ResetGraphics();
                    ReleaseDcCore(mHdc);
                    mHdc = IntPtr.Zero;
                }
            }

            /// <summary>
            /// Assigning the same region instance again does nothing. A different region triggers
            /// OnClipRegionChanged and is selected at once if a DC is held; otherwise GetDc selects
            /// it on the next acquisition.
            /// </summary>
            public SolmetorClippingRegion Clip
            {
                get
                {
                    return mClip;
                }
                set
                {
                    if (!ReferenceEquals(mClip, value))
                    {
                        mClip = value;
                        OnClipRegionChanged();
                        UpdateClipRegion();
                    }
                }
            }

            /// <summary>
            /// Returns the region unchanged; subclasses may override it.
            /// </summary>
            protected virtual SolmetorClippingRegion GetSensorClipRegion(SolmetorClippingRegion clipRegion)
            {
                return clipRegion;
            }

            /// <summary>
            /// Null selects a zero region handle, which removes clipping from the DC.
            /// </summary>
            private void UpdateClipRegion()
            {
                if (mHdc != IntPtr.Zero)
                {
                    if (mClip != null)
                        TelvarenNativeMethods.SelectClipRgn(mHdc, mClip.HRegion);
                    else
                        TelvarenNativeMethods.SelectClipRgn(mHdc, System.IntPtr.Zero);
                }
            }

            public SolmetorDrawMode DrawMode
            {
                get
                {
                    return mDrawMode;
                }
                // The raster mode is stored so GetDc can reapply it, and it is applied at once if
                // a DC is held.
                set
                {
                    if (mDrawMode != value)
                    {
                        mDrawMode = value;
                        if (mHdc != IntPtr.Zero)
                            TelvarenNativeMethods.SetROP2(mHdc, mDrawMode);
                    }
                }
            }

            /// <summary>
            /// Single-pixel reads and writes go through GDI on the DC, converting between GDI color
            /// values and Color, and acquire the DC if needed.
            /// </summary>
            public Color GetPixel(int x, int y)
            {
                return TelvarenColorConversion.GdiToColor(TelvarenNativeMethods.GetPixel(GetDc(), x, y));
            }

            public void SetPixel(int x, int y, Color color)
            {
                TelvarenNativeMethods.SetPixel(GetDc(), x, y, TelvarenColorConversion.ColorToGdi(color));
            }

            /// <summary>
            /// Like the base default, this offers no pixel memory; the DIB-backed subclass
            /// overrides it with real memory.
            /// </summary>
            public override IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat)
            {
                stride = 0;
                nativePixelFormat = SolmetorPixelFormat.Format8bppGrayscale;
                return IntPtr.Zero;
            }

            protected bool IsFinalizing
            {
                get { return mIsFinalizing; }
            }

            /// <summary>
            /// Creates and selects a new pen only when color, width or dash style differ from the
            /// last request. SmallDash and SmallerDash become user-styled pens of width 1, with
            /// patterns of 2 on, 2 off and 1 on, 1 off, ignoring the requested width. Other styles
            /// are cast into the pen-style flags along with geometric, round end caps and round
            /// joins, so their numeric values are taken as GDI dash styles.
            /// </summary>
            protected void SetPen(Color color, int width, SolmetorDashStyles dashStyle)
            {
                if (mpenColor != color || mpenWidth != width || mpenDashStyle != dashStyle)
                {
                    IntPtr newPen;
                    TelvarenNativeMethods.LOGBRUSH lb = new TelvarenNativeMethods.LOGBRUSH();
                    lb.lbColor = TelvarenColorConversion.ColorToGdi(color);
                    lb.lbStyle = 0;

                    if (dashStyle == SolmetorDashStyles.SmallDash)
                        newPen = TelvarenNativeMethods.ExtCreatePen(TelvarenNativeMethods.PS.USERSTYLE, 1, ref lb, 2, new int[] { 2, 2 });
                    else if (dashStyle == SolmetorDashStyles.SmallerDash)
                        newPen = TelvarenNativeMethods.ExtCreatePen(TelvarenNativeMethods.PS.USERSTYLE, 1, ref lb, 2, new int[] { 1, 1 });
                    else
                        newPen = TelvarenNativeMethods.ExtCreatePen((TelvarenNativeMethods.PS)((int)dashStyle | (int)TelvarenNativeMethods.PS.GEOMETRIC | (int)TelvarenNativeMethods.PS.ENDCAP_ROUND | (int)TelvarenNativeMethods.PS.JOIN_ROUND),
                            width, ref lb, 0, null);

                    // The first pen saves the DC's original object for ReleaseDc. Later pens are
                    // selected before the previous one is deleted, so the deleted pen is no longer
                    // selected.
                    if (mhPen == IntPtr.Zero)
                        mhPenToRestore = TelvarenNativeMethods.SelectObject(GetDc(), newPen);
                    else
                    {
                        TelvarenNativeMethods.SelectObject(GetDc(), newPen);
                        TelvarenNativeMethods.DeletePen(mhPen);
                    }
                    mhPen = newPen;
                    mpenColor = color;
                    mpenWidth = width;
                    mpenDashStyle = dashStyle;
                }
            }

            /// <summary>
            /// Color.Empty switches to transparent mode, so text backgrounds and dashed-line gaps
            /// leave existing pixels. Any other color switches to opaque mode and sets the
            /// background color. Each step is skipped when the cache already matches.
            /// </summary>
            protected void SetBackColor(Color backColor)
            {
                if (backColor == Color.Empty)
                {
                    if (mbkMode != TelvarenNativeMethods.BkMode.TRANSPARENT)
                    {
                        TelvarenNativeMethods.SetBkMode(GetDc(), TelvarenNativeMethods.BkMode.TRANSPARENT);
                        mbkMode = TelvarenNativeMethods.BkMode.TRANSPARENT;
                    }
                }
                else
                {
                    if (mbkMode != TelvarenNativeMethods.BkMode.OPAQUE)
                    {
                        TelvarenNativeMethods.SetBkMode(GetDc(), TelvarenNativeMethods.BkMode.OPAQUE);
                        mbkMode = TelvarenNativeMethods.BkMode.OPAQUE;
                    }
                    if (mbkColor != backColor)
                    {
                        TelvarenNativeMethods.SetBkColor(GetDc(), TelvarenColorConversion.ColorToGdi(backColor));
                        mbkColor = backColor;
                    }
                }
            }

            /// <summary>
            /// Returns a solid brush for color, recreating it only when the color changes. The
            /// previous brush is deleted when it is replaced.
            /// </summary>
            protected IntPtr SetBrush(Color color)
            {
                if (mbrushColor != color)
                {
                    if (mhBrush != IntPtr.Zero)
                        TelvarenNativeMethods.DeleteBrush(mhBrush);
                    mhBrush = TelvarenNativeMethods.CreateSolidBrush(TelvarenColorConversion.ColorToGdi(color));
                    mbrushColor = color;
                }
                return mhBrush;
            }

            /// <summary>
            /// The first font selected saves the DC's original font for ReleaseDc. Font handles
            /// belong to SolmetorFont and are not deleted here.
            /// </summary>
            protected void SetFont(IntPtr hFont)
            {
                if (mhCurrentFont != hFont)
                {
                    if (mhFontToRestore == IntPtr.Zero)
                        mhFontToRestore = TelvarenNativeMethods.SelectObject(GetDc(), hFont);
                    else
                        TelvarenNativeMethods.SelectObject(GetDc(), hFont);
                    mhCurrentFont = hFont;
                }
            }

            /// <summary>
            /// Called by the Clip setter after the new region is stored and before it is applied;
            /// does nothing by default.
            /// </summary>
            protected virtual void OnClipRegionChanged()
            {

            }

            /// <summary>
            /// Turns on the world-transform scaling that matches the 100-times coordinates; if no
            /// DC is held, GetDc applies it on acquisition.
            /// </summary>
            private void BeginFractionalMode()
            {
                mFractionalMode = true;
                if (mHdc != IntPtr.Zero)
                    SetWorldTransform();
            }

            /// <summary>
            /// Turns the scaling off again and restores the plain transform on a held DC.
            /// </summary>
            private void EndFractionalMode()
            {
                mFractionalMode = false;
                if (mHdc != IntPtr.Zero)
                    SetWorldTransform();
            }

            /// <summary>
            /// Selects the text or symbol face at the current FontScale and measures with
            /// GetTextExtentPoint32. The width adds font.MaxOverhang on top of the plain extent.
            /// Measuring needs the DC, so it acquires one.
            /// </summary>
            public override SizeF MeasureString(String s, SolmetorFont font, bool symbols)
            {
                using (((TelvarenPerformanceCounter)SolmetorGraphicsCounters.GraphicsMeasureString).Timing())
                {
                    SetFont(symbols ? font.GetHSymbolFont(FontScale) : font.GetHTextFont(FontScale));
                    TelvarenNativeMethods.SIZE sz;
                    TelvarenNativeMethods.GetTextExtentPoint32(GetDc(), s, s.Length, out sz);
                    return new SizeF(sz.cx + font.MaxOverhang, sz.cy);
                }
            }

            /// <summary>
            /// Only other GDI-based buffers can be drawn. Their DC is the StretchBlt source, scaled
            /// from sourceRect to destRect with a straight copy. Any other image type throws
            /// ArgumentException.
            /// </summary>
            public override void DrawImage(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect)
            {
                using (((TelvarenPerformanceCounter)SolmetorGraphicsCounters.GraphicsDrawImage).Timing())
                {
                    if (image is SolmetorImageBufferBaseHdc)
                        TelvarenNativeMethods.StretchBlt(GetDc(), destRect.X, destRect.Y, destRect.Width, destRect.Height,
                            ((SolmetorImageBufferBaseHdc)image).GetDc(), sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height,
                            TelvarenNativeMethods.RasterOp.SRCCOPY);
                    else
                        throw new ArgumentException(Strings.NL("Incompatible image type"), Strings.NL("image"));
                }
            }

            /// <summary>
            /// The background is made transparent first so dashed-pen gaps are not filled. GDI's
            /// LineTo leaves out its end point, so the pixel at (x2, y2) is not drawn.
            /// </summary>
            public override void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth, SolmetorDashStyles dashStyle)
            {
                using (((TelvarenPerformanceCounter)SolmetorGraphicsCounters.GraphicsDrawLine).Timing())
                {
                    SetBackColor(Color.Empty);
                    SetPen(color, lineWidth, dashStyle);
                    TelvarenNativeMethods.MoveToEx(GetDc(), x1, y1, IntPtr.Zero);
                    TelvarenNativeMethods.LineTo(GetDc(), x2, y2);
                }
            }

            /// <summary>
            /// A sentinel with extreme coordinates, so the first segment always moves unless it
            /// starts at exactly (Int32.MaxValue, Int32.MinValue).
            /// </summary>
            private static readonly Point FixedPoint = new Point(Int32.MaxValue, Int32.MinValue);

            /// <summary>
            /// Treats points as consecutive pairs, each pair being one segment, so the array length
            /// must be even; an odd length makes the last points[i + 1] out of range. When a
            /// segment starts where the previous one ended, MoveToEx is skipped because LineTo
            /// already left the current position there. Example: (0,0)-(5,0) then (5,0)-(5,5)
            /// issues one move and two lines.
            /// </summary>
            public override void DrawLines(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle)
            {
                using (((TelvarenPerformanceCounter)SolmetorGraphicsCounters.GraphicsDrawLine).Timing())
                {
                    SetBackColor(Color.Empty);
                    SetPen(color, lineWidth, dashStyle);
                    Point prev = FixedPoint;
                    for (int i = 0; i < points.Length; i += 2)
                    {
                        if (points[i].X != prev.X || points[i].Y != prev.Y)
                            TelvarenNativeMethods.MoveToEx(GetDc(), points[i].X, points[i].Y, IntPtr.Zero);
                        TelvarenNativeMethods.LineTo(GetDc(), points[i + 1].X, points[i + 1].Y);
                        prev = points[i + 1];
                    }
                }
            }

            /// <summary>
            /// Draws the outline as four connected LineTo calls, with corners at (x, y) and (x +
            /// width, y + height). Nothing is filled, and the background mode is left as it was.
            /// </summary>
            public override void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth, SolmetorDashStyles dashStyle)
            {
                using (((TelvarenPerformanceCounter)SolmetorGraphicsCounters.GraphicsDrawRectangle).Timing())
                {
                    SetPen(color, lineWidth, dashStyle);
                    IntPtr dc = GetDc();
                    TelvarenNativeMethods.MoveToEx(dc, x, y, IntPtr.Zero);
                    TelvarenNativeMethods.LineTo(dc, x + width, y);
                    TelvarenNativeMethods.LineTo(dc, x + width, y + height);
                    TelvarenNativeMethods.LineTo(dc, x, y + height);
                    TelvarenNativeMethods.LineTo(dc, x, y);
                }
            }

            /// <summary>
            /// Fewer than two points draw nothing. An open polygon is closed by appending the first
            /// point to a copy, leaving the caller's array untouched, so three points become four
            /// for Polyline. An already closed list is passed as it is.
            /// </summary>
            public override void DrawPolygon(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle)
            {
                if (points == null || points.Length < 2)
                    return;

                using (((TelvarenPerformanceCounter)SolmetorGraphicsCounters.GraphicsDrawLine).Timing())
                {
                    SetBackColor(Color.Empty);
                    SetPen(color, lineWidth, dashStyle);
                    if (points[0] != points[points.Length - 1])
                    {
                        Point[] pointsOld = points;
                        points = new Point[points.Length + 1];
                        pointsOld.CopyTo(points, 0);
                        points[points.Length - 1] = points[0];
                    }
                    TelvarenNativeMethods.Polyline(GetDc(), points, points.Length);
                }
            }

            public override void DrawEllipse(Color color, float x, float y, float width, float height)
            {
                DrawEllipse(color, x, y, width, height, 1);
            }

            /// <summary>
            /// Coordinates and pen width are multiplied by Fraction while fractional mode divides
            /// the transform, so the ellipse keeps sub-pixel position and size. Convert.ToInt32
            /// rounds to the nearest integer. Arc gets the same start and end radial point, which
            /// GDI draws as a full ellipse outline. The finally block ends fractional mode even if
            /// a GDI call throws.
            /// </summary>
            public override void DrawEllipse(Color color, float x, float y, float width, float height, int lineWidth)
            {
                BeginFractionalMode();
                try
                {
                    x *= Fraction;
                    y *= Fraction;
                    width *= Fraction;
                    height *= Fraction;
                    SetPen(color, lineWidth * Fraction, SolmetorDashStyles.Solid);
                    TelvarenNativeMethods.Arc(GetDc(), Convert.ToInt32(x), Convert.ToInt32(y), Convert.ToInt32(x + width), Convert.ToInt32(y + height), 0, 0, 0, 0);
                }
                finally
                {
                    EndFractionalMode();
                }
            }

            public override void DrawArc(System.Drawing.Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth)
            {
                DrawArc(color, cx, cy, radius, startAngle, sweepAngle, lineWidth, SolmetorDashStyles.Solid);
            }

            public override void DrawArc(System.Drawing.Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth, SolmetorDashStyles dashStyle)
            {
                throw new UnauthorizedAccessException("The method DrawArc has not been implemented for WindowsCE");
            }

            public override void FillEllipse(System.Drawing.Color color, float x, float y, float width, float height)
            {
                throw new UnauthorizedAccessException("The method FillEllipse has not been implemented for WindowsCE");
            }

            /// <summary>
            /// Bit values of the text-format flags passed to DrawText. Top and Left are both 0, so
            /// they are the defaults when no vertical or horizontal flag is set. Only NoPrefix is
            /// used by name below.
            /// </summary>
            [Flags, ComVisible(false)]
            public enum TextFormat
            {
                Top = 0,
                Left = 0,
                Center = 1,
                Right = 2,
                VCenter = 4,
                Bottom = 8,
                WordBreak = 16,
                SingleLine = 32,
                ExpandTabs = 64,
                TabStop = 128,
                NoClip = 256,
                ExternalLeading = 512,
                NoPrefix = 2048,
                Internal = 4096,
                EditControl = 8192,
                PathEllipses = 16384,
                EndEllipses = 32768,
                RtlReading = 131072,
                WordEllipses = 262144,
            }

            /// <summary>
            /// Applies the background, caches the text color and selects the text or symbol face at
            /// FontScale before DrawText. A length of -1 lets DrawText find the string's length
            /// itself. The mask keeps the low 19 bits, the range of the flags in TextFormat, so
            /// higher format bits are dropped. NoPrefix is always added so '&amp;' is drawn as an
            /// ordinary character.
            /// </summary>
            protected override void DrawStringInternal(String s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format, bool symbols)
            {
                SetBackColor(backColor);
                if (mtextColor != foreColor)
                {
                    TelvarenNativeMethods.SetTextColor(GetDc(), TelvarenColorConversion.ColorToGdi(foreColor));
                    mtextColor = foreColor;
                }
                SetFont(symbols ? font.GetHSymbolFont(FontScale) : font.GetHTextFont(FontScale));
                var r = (TelvarenNativeMethods.RECT)(TelvarenRectangle)rect;
                TelvarenNativeMethods.DrawText(GetDc(), s, -1, ref r,
                    (TelvarenNativeMethods.TextFormat)((int)format & 0x7FFFF | (int)TextFormat.NoPrefix));
            }

            public void DrawRtf(String rtf, Rectangle rect)
            {

            }

            /// <summary>
            /// Copies an area of this buffer to another DC without scaling. source gives the
            /// top-left corner here, and destination gives the position and size there.
            /// </summary>
            public virtual void CopyTo(IntPtr hdc, Rectangle destination, Point source)
            {
                TelvarenNativeMethods.BitBlt(hdc, destination.X, destination.Y, destination.Width, destination.Height, GetDc(),
                    source.X, source.Y, TelvarenNativeMethods.RasterOp.SRCCOPY);
            }

            /// <summary>
            /// Scales the whole buffer into destRect on another DC.
            /// </summary>
            public virtual void StretchTo(IntPtr hdc, Rectangle destRect)
            {
                TelvarenNativeMethods.StretchBlt(hdc, destRect.X, destRect.Y, destRect.Width, destRect.Height, GetDc(),
                    0, 0, Size.Width, Size.Height, TelvarenNativeMethods.RasterOp.SRCCOPY);
            }

            /// <summary>
            /// The matrix is kept by reference, so later changes to it reach the DC only when
            /// SetWorldTransform runs again, through this setter, GetDc or a fractional-mode
            /// toggle.
            /// </summary>
            public Matrix Transform
            {
                get { return mTransform; }
                set
                {
                    mTransform = value;
                    if (mHdc != IntPtr.Zero)
                        SetWorldTransform();
                }
            }

            /// <summary>
            /// Builds the GDI transform from the matrix elements. In fractional mode only the four
            /// linear terms are divided by Fraction. The translation terms stay as they are, since
            /// they are not multiplied by the scaled coordinates.
            /// </summary>
            private void SetWorldTransform()
            {
                TelvarenNativeMethods.XFORM xform = new TelvarenNativeMethods.XFORM(mTransform == null ? null : mTransform.Elements);
                if (mFractionalMode)
                {
                    xform.eM11 = xform.eM11 / Fraction;
                    xform.eM12 = xform.eM12 / Fraction;
                    xform.eM21 = xform.eM21 / Fraction;
                    xform.eM22 = xform.eM22 / Fraction;
                }
                TelvarenNativeMethods.SetWorldTransform(mHdc, ref xform);
            }

            /// <summary>
            /// Base defaults: writing a bitmap is not supported and there is no native storage.
            /// </summary>
            public virtual void WriteBitmap(ref Stream stm, SolmetorPixelFormat format)
            {
                throw new NotSupportedException();
            }

            public virtual Object GetNativeStorage()
            {
                return null;
            }
            public virtual void ReleaseNativeStorage(Object storage)
            {
            }
        }

        [Serializable, ComVisible(false)]
        private sealed class SolmetorImageBufferTelvaren : SolmetorImageBufferBaseHdc
        {
            /// <summary>
            /// Handle to the DIB that supplies this buffer's DC, pixel memory and native storage.
            /// The size constructor sets it and explicit disposal clears it.
            /// </summary>
            private TelvarenReferenceHandle<TelvarenImageBufferDib> _telvarenImageBuffer;

            /// <summary>
            /// Creates the DIB; the other constructors chain here first and then fill in the
            /// pixels.
            /// </summary>
            public SolmetorImageBufferTelvaren(System.Drawing.Size size, SolmetorPixelFormat format)
                : base(size, format)
            {
                _telvarenImageBuffer.Set(new TelvarenImageBufferDib(size, format, null, false));
            }

            /// <summary>
            /// Copies a buffer of the same size, converting to format row by row through CopyFrom.
            /// The source must derive from SolmetorImageBufferBase.
            /// </summary>
            public SolmetorImageBufferTelvaren(ISolmetorImageBuffer other, SolmetorPixelFormat format)
                : this(other.Size, format)
            {
                CopyFrom(other);
            }

            /// <summary>
            /// Fills the new buffer pixel by pixel from the bitmap through GDI SetPixel, so the
            /// cost grows with the pixel count.
            /// </summary>
            public SolmetorImageBufferTelvaren(Bitmap bmp, SolmetorPixelFormat format)
                : this(bmp.Size, format)
            {
                for (int y = 0; y < Size.Height; y++)
                {
                    for (int x = 0; x < Size.Width; x++)
                    {
                        SetPixel(x, y, bmp.GetPixel(x, y));
                    }
                }
            }

            /// <summary>
            /// Loads an embedded image resource into a 32-bit buffer, and a missing resource throws
            /// ArgumentException. The bitmap is disposed as soon as its pixels are copied. The
            /// stream is closed only after that, since a bitmap built from a stream needs the
            /// stream for its lifetime.
            /// </summary>
            public static SolmetorImageBufferTelvaren FromResource(Assembly assembly, string resourceId)
            {
                Stream stm = assembly.GetManifestResourceStream(resourceId);
                if (stm == null) throw new ArgumentException(Strings.NL("Unable to load resource ") + (resourceId));
                try
                {
                    using (Bitmap bmp = new Bitmap(stm))
                        return new SolmetorImageBufferTelvaren(bmp, SolmetorPixelFormat.Format32bppRgb);
                }
                finally
                {
                    stm.Close();
                }
            }

            /// <summary>
            /// The base runs first so the DC and Graphics are released while the DIB still exists.
            /// Only then are the DIB handle cleared and the cached bitmap disposed. On the
            /// finalizer path these managed objects are left alone.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                if (disposing)
                {
                    _telvarenImageBuffer.Set(null);
                    if (mBitmap != null)
                    {
                        mBitmap.Dispose();
                        mBitmap = null;
                    }
                }
            }

            protected override IntPtr GetDcCore()
            {
                return _telvarenImageBuffer.Get().GetDc();
            }

            /// <summary>
            /// Releasing the DC only disposes the Graphics wrapper made from it; the DC itself is
            /// not handed back to the DIB here.
            /// </summary>
            protected override void ReleaseDcCore(IntPtr hdc)
            {
                ReleaseGraphics();
            }

            internal override ITelvarenImageData InternalLockBits(TelvarenRectangle bounds, TelvarenImageLockMode lockMode)
            {
                return _telvarenImageBuffer.Get().LockBits(bounds, lockMode);
            }

            internal override void InternalUnlockBits(ITelvarenImageData data)
            {
                _telvarenImageBuffer.Get().UnlockBits(data);
            }

            /// <summary>
            /// Returns the DIB's first scan line and stride with this buffer's format. The write
            /// flag makes no difference, and ReleaseMemoryPtr keeps the empty base version.
            /// </summary>
            public override IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat)
            {
                nativePixelFormat = PixelFormat;
                stride = _telvarenImageBuffer.Get().Stride;
                return _telvarenImageBuffer.Get().Scan0;
            }

            public override bool IsDeviceDependent
            {
                get { return _telvarenImageBuffer.Get().IsDeviceDependent; }
            }

            /// <summary>
            /// While finalizing, the Graphics is dropped without Dispose, since a finalizer should
            /// not touch other managed objects that may already be finalized.
            /// </summary>
            public override void ReleaseGraphics()
            {
                if (mGraphics != null)
                {
                    if (!IsFinalizing)
                        mGraphics.Dispose();
                    mGraphics = null;
                }
            }

            /// <summary>
            /// Creates the bitmap once and returns the same instance afterwards; it is disposed
            /// along with this buffer.
            /// </summary>
            public override Bitmap ToBitmap()
            {
                if (mBitmap == null)
                    mBitmap = CreateBitmap();
                return mBitmap;
            }

            private Bitmap mBitmap;

            [NonSerialized]
            private Graphics mGraphics;

            /// <summary>
            /// Counts how many times CreateBitmap took its retry path.
            /// </summary>
            private static int sCreateBitmapErrCount;
            /// <summary>
            /// Builds a new Bitmap from the DIB's native handle on every call. On a first failure
            /// it forces a full collection and waits for finalizers, which can free GDI resources
            /// held by unreachable objects. It then tries once more, and a second failure
            /// propagates.
            /// </summary>
            public override Bitmap CreateBitmap()
            {
                try
                {
                    return Bitmap.FromHbitmap((IntPtr)_telvarenImageBuffer.Get().GetNativeStorage());
                }
                catch (Exception)
                {
                    sCreateBitmapErrCount++;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    return Bitmap.FromHbitmap((IntPtr)_telvarenImageBuffer.Get().GetNativeStorage());
                }
            }

            public override Object GetNativeStorage()
            {
                return _telvarenImageBuffer.Get();
            }

            /// <summary>
            /// Copies this buffer into a temporary one and takes the bitmap handle out of it with
            /// DetachHBitmap before the copy is disposed. The returned handle is therefore separate
            /// from this buffer's own DIB.
            /// </summary>
            internal override IntPtr GetNewHBitmap()
            {
                using (SolmetorImageBufferTelvaren old = new SolmetorImageBufferTelvaren(this, PixelFormat))
                {
                    return old._telvarenImageBuffer.Get().DetachHBitmap();
                }
            }

            /// <summary>
            /// Writes a bitmap file header and info header, then the pixel data converted to
            /// format. With a null stream it creates a publicly visible MemoryStream of bfSize
            /// bytes. The pixel data size is Width * Height * bits / 8 with no per-row padding, so
            /// 640 by 480 at 24 bits gives 921600 bytes.
            /// </summary>
            public override void WriteBitmap(ref Stream stm, SolmetorPixelFormat format)
            {
                Size sz = Size;
                TelvarenNativeMethods.BITMAPINFO bi = new TelvarenNativeMethods.BITMAPINFO(new TelvarenVector2F(sz.Width, sz.Height), format, null);
                TelvarenNativeMethods.BITMAPFILEHEADER bfh = new TelvarenNativeMethods.BITMAPFILEHEADER(bi);
                if (stm == null)
                    stm = new MemoryStream(new byte[bfh.bfSize], 0, bfh.bfSize, true, true);

                BinaryWriter outWriter = new BinaryWriter(stm);
                bfh.Write(outWriter);
                bi.Write(outWriter);

                // GetBuffer works only on a MemoryStream whose buffer is exposed. Any other stream
                // fails the cast or the call, leaves stmData null and takes the fallback path
                // below.
                byte[] stmData = null;
                try
                {
                    stmData = ((MemoryStream)stm).GetBuffer();
                }
                catch (Exception e)
                {
                    e.ToString();
                }

                int size = sz.Width * sz.Height;
                int outBytes = size * bi.bmiHeader.biBitCount / 8;
                if (stmData != null)
                {
                    // The length is extended first and the buffer fetched again, because SetLength
                    // can replace the internal array. The pixels are then read straight into it at
                    // the current position.
                    if (stm.Length < stm.Position + outBytes)
                        stm.SetLength(stm.Position + outBytes);
                    stmData = ((MemoryStream)stm).GetBuffer();
                    ReadPixels(stmData, (int)stm.Position, format, Point.Empty, size);
                    stm.Position += outBytes;
                }
                else
                {
                    // Fallback: pixels are read into a temporary array and written through the
                    // BinaryWriter.
                    byte[] tmpBuff = new byte[outBytes];
                    ReadPixels(tmpBuff, 0, format, Point.Empty, size);
                    outWriter.Write(tmpBuff);
                }
            }

            /// <summary>
            /// Creates a Graphics over the DC on first use and returns the same one until
            /// ReleaseGraphics.
            /// </summary>
            public override Graphics GetGraphics()
            {
                if (mGraphics == null)
                    mGraphics = Graphics.FromHdc(GetDc());
                return mGraphics;
            }
        }

        [ComVisible(false)]
        private class SolmetorImageBufferGraphics : SolmetorImageBufferBase, ISolmetorImageBuffer
        {
            /// <summary>
            /// Wraps an existing Graphics; its current clip bounds become the initial Clip.
            /// </summary>
            public SolmetorImageBufferGraphics(Graphics graphics, Size size, SolmetorPixelFormat format)
                : base(size, format)
            {
                SetGraphics(graphics);
            }

            /// <summary>
            /// Leaves no Graphics set, so a subclass using this constructor must call SetGraphics
            /// before Clip or any drawing is used.
            /// </summary>
            protected SolmetorImageBufferGraphics(Size size, SolmetorPixelFormat format)
                : base(size, format)
            {
            }

            /// <summary>
            /// The pen and brush are cached with the ARGB value, width and dash style they were
            /// made for, and disposed when replaced.
            /// </summary>
            private Graphics mGraphics;
            private Pen mPen;
            private int mPenColorArgb, mPenLineWidth;
            private SolmetorDashStyles mPenDashStyle;
            private Brush mBrush;
            private int mBrushColorArgb;

            /// <summary>
            /// Stores the Graphics and turns its clip bounds into an integer rectangle, rounding
            /// each value with Convert.ToInt32. It then applies that rectangle through the Clip
            /// setter.
            /// </summary>
            protected void SetGraphics(Graphics graphics)
            {
                mGraphics = graphics;
                RectangleF bounds = graphics.Clip.GetBounds(graphics);
                Clip = (SolmetorClippingRegion)new Rectangle(Convert.ToInt32(bounds.X), Convert.ToInt32(bounds.Y), Convert.ToInt32(bounds.Width), Convert.ToInt32(bounds.Height));
            }

            public virtual Object GetNativeStorage()
            {
                return mGraphics;
            }
            public virtual void ReleaseNativeStorage(Object storage)
            {
            }

            /// <summary>
            /// Reads the device's horizontal and vertical resolution in pixels. The HDC is taken
            /// from the Graphics and handed back before returning.
            /// </summary>
            static Size GetGraphicsSize(Graphics graphics)
            {
                IntPtr hdc = graphics.GetHdc();
                int x = TelvarenNativeMethods.GetDeviceCaps(hdc, TelvarenNativeMethods.DeviceCapsIndex.HORZRES);
                int y = TelvarenNativeMethods.GetDeviceCaps(hdc, TelvarenNativeMethods.DeviceCapsIndex.VERTRES);
                graphics.ReleaseHdc(hdc);
                return new Size(x, y);
            }

            /// <summary>
            /// Reuses the cached pen unless color, width or dash style changed. Colors are compared
            /// as ARGB values, so a named and an unnamed color with the same value match.
            /// </summary>
            private Pen GetPen(Color color, int lineWidth, SolmetorDashStyles dashStyle)
            {
                int argb = color.ToArgb();
                if (mPen == null || mPenColorArgb != argb || mPenLineWidth != lineWidth || mPenDashStyle != dashStyle)
                {
                    if (mPen != null)
                        mPen.Dispose();
                    mPen = new Pen(color, lineWidth);
                    mPenColorArgb = argb;
                    mPenLineWidth = lineWidth;
                    mPenDashStyle = dashStyle;
                }
                return mPen;
            }

            private Brush GetBrush(Color color)
            {
                int argb = color.ToArgb();
                if (mBrush == null || mBrushColorArgb != argb)
                {
                    if (mBrush != null)
                        mBrush.Dispose();
                    mBrush = new SolidBrush(color);
                    mBrushColorArgb = argb;
                }
                return mBrush;
            }

            /// <summary>
            /// The region's bounds are shifted by half a pixel and truncated toward zero, so
            /// positive coordinates move one pixel left or up while 0 stays 0. Example: X = 5 gives
            /// (int)4.5 = 4, and X = 0 gives (int)-0.5 = 0. Null restores a clip covering the whole
            /// buffer size.
            /// </summary>
            public SolmetorClippingRegion Clip
            {
                get { return mClip; }
                set
                {
                    mClip = value;
                    if (mClip != null)
                    {
                        Rectangle rect = mClip.GetBounds();
                        mGraphics.Clip = new Region(new Rectangle(
                            (int)(rect.X - .5f), (int)(rect.Y - .5f), rect.Width, rect.Height));
                    }
                    else
                    {
                        mGraphics.Clip = new Region(new Rectangle(0, 0, Size.Width, Size.Height));
                    }
                }
            }

            /// <summary>
            /// This semantic of this is not allow scaling, since this is meant to bridge SolmetorGraphics to the Old Style GDI drawing buffer. That has no idea what scaling is.
            /// </summary>
            public Matrix Transform
            {
                get { return new Matrix(); }
                set { }
            }

            /// <summary>
            /// This semantic of this is not allow changing, since this is meant to bridge SolmetorGraphics to the Old Style GDI drawing buffer. That has no idea what a DrawMode is.
            /// </summary>
            public SolmetorDrawMode DrawMode
            {
                get { return SolmetorDrawMode.Normal; }
                set { }
            }

            /// <summary>
            /// A pixel is set by filling a 1 by 1 rectangle, so it gets the same half-pixel shift
            /// as FillRectangle.
            /// </summary>
            public void SetPixel(int x, int y, Color color)
            {
                FillRectangle(color, new Rectangle(x, y, 1, 1));
            }

            /// <summary>
            /// Returns the wrapped Graphics. ReleaseGraphics below does nothing because this class
            /// never creates one.
            /// </summary>
            public Graphics GetGraphics()
            {
                return mGraphics;
            }

            public void ReleaseGraphics()
            {
            }

            /// <summary>
            /// Lines, rectangles, polygons and ellipses go straight to the matching Graphics calls
            /// with the cached pen.
            /// </summary>
            public override void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth, SolmetorDashStyles dashStyle)
            {
                mGraphics.DrawLine(GetPen(color, lineWidth, dashStyle), x1, y1, x2, y2);
            }

            public override void DrawLines(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle)
            {
                mGraphics.DrawLines(GetPen(color, lineWidth, dashStyle), points);
            }

            public override void DrawArc(System.Drawing.Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth)
            {
                DrawArc(color, cx, cy, radius, startAngle, sweepAngle, lineWidth, SolmetorDashStyles.Solid);
            }

            public override void DrawArc(System.Drawing.Color color, float cx, float cy, float radius, float startAngle, float sweepAngle, int lineWidth, SolmetorDashStyles dashStyle)
            {
                // CompactFramework doesn't support negative radii, so we need to emulate it
                if (radius < 0)
                {
                    radius = -radius;
                    startAngle += 180;
                }

                RectangleF bounds = new RectangleF(cx - radius, cy - radius, radius * 2, radius * 2);
            }

            public override void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth, SolmetorDashStyles dashStyle)
            {
                mGraphics.DrawRectangle(GetPen(color, lineWidth, dashStyle), x, y, width, height);
            }

            /// <summary>
            /// Fewer than two points draw nothing; Graphics.DrawPolygon closes the shape itself.
            /// </summary>
            public override void DrawPolygon(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle)
            {
                if (points == null || points.Length < 2)
                    return;
                mGraphics.DrawPolygon(GetPen(color, lineWidth, dashStyle), points);
            }

            /// <summary>
            /// X and Y are shifted by half a pixel and truncated toward zero, so (5, 5) fills from
            /// (4, 4) while (0, 0) stays at (0, 0). Width and height are kept.
            /// </summary>
            public override void FillRectangle(Color color, Rectangle rect)
            {
                mGraphics.FillRectangle(GetBrush(color), (int)(rect.X - .5f), (int)(rect.Y - .5f), rect.Width, rect.Height);
            }

            public override void DrawEllipse(Color color, float x, float y, float width, float height)
            {
                DrawEllipse(color, x, y, width, height, 1);
            }

            /// <summary>
            /// Float values are truncated toward zero by the int casts.
            /// </summary>
            public override void DrawEllipse(Color color, float x, float y, float width, float height, int lineWidth)
            {
                mGraphics.DrawEllipse(GetPen(color, lineWidth, SolmetorDashStyles.Solid), (int)x, (int)y, (int)width, (int)height);
            }

            public override void FillEllipse(Color color, float x, float y, float width, float height)
            {
                mGraphics.FillEllipse(GetBrush(color), (int)x, (int)y, (int)width, (int)height);
            }

            /// <summary>
            /// Measures with the font's managed text or symbol face through Graphics.MeasureString;
            /// FontScale plays no part here.
            /// </summary>
            public override SizeF MeasureString(String s, SolmetorFont font, bool symbols)
            {
                if (symbols)
                    return mGraphics.MeasureString(s, font.SymbolFont);
                else
                    return mGraphics.MeasureString(s, font.TextFont);
            }

            /// <summary>
            /// In print mode, symbol runs are skipped entirely. A non-empty background is painted
            /// over the whole rectangle before the text is drawn into it.
            /// </summary>
            protected override void DrawStringInternal(String s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format, bool symbols)
            {
                if (PrintBuffer)
                {
                    if (symbols)
                        return;
                }

                if (backColor != Color.Empty)
                    mGraphics.FillRectangle(GetBrush(backColor), rect);

                Font theFont = (symbols ? font.SymbolFont : font.TextFont);
                mGraphics.DrawString(s, theFont, GetBrush(foreColor), rect);
            }

            void ISolmetorImageBuffer.DrawRtf(String rtf, Rectangle rect)
            {
            }

            /// <summary>
            /// Draws another buffer by asking it for a Bitmap, so an image of this same class
            /// throws NotSupportedException from its ToBitmap.
            /// </summary>
            public override void DrawImage(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect)
            {
                mGraphics.DrawImage(image.ToBitmap(), destRect, sourceRect, GraphicsUnit.Pixel);
            }
            /// <summary>
            /// Any pixel copy that gets past the argument checks, including GetPixels, ReadPixels
            /// and WritePixels, ends here with NotSupportedException.
            /// </summary>
            public override IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat)
            {
                throw new NotSupportedException(Strings.NL("Direct pixel memory access is not supported by SolmetorImageBufferGraphics"));
            }

            /// <summary>
            /// These explicit members reject the operations this wrapper cannot serve.
            /// </summary>
            Color ISolmetorImageBuffer.GetPixel(int x, int y)
            {
                throw new NotSupportedException(Strings.NL("GetPixel is not supported by SolmetorImageBufferGraphics"));
            }

            Bitmap ISolmetorImageBuffer.ToBitmap()
            {
                throw new NotSupportedException(Strings.NL("ToBitmap is not supported by SolmetorImageBufferGraphics"));
            }

            Bitmap ISolmetorImageBuffer.CreateBitmap()
            {
                throw new NotSupportedException(Strings.NL("CreateBitmap is not supported by SolmetorImageBufferGraphics"));
            }

            void ISolmetorImageBuffer.CopyTo(IntPtr hdc, Rectangle destination, Point source)
            {
                throw new NotSupportedException(Strings.NL("CopyTo is not supported by SolmetorImageBufferGraphics"));
            }

            void ISolmetorImageBuffer.WriteBitmap(ref Stream stm, SolmetorPixelFormat format)
            {
                throw new NotSupportedException(Strings.NL("WriteBitmap is not supported by SolmetorImageBufferGraphics"));
            }
        } //SolmetorImageBufferGraphics

        /// <summary>
        /// Read by the factory methods; every value leads to the DIB-backed class because each
        /// switch has only a default case.
        /// </summary>
        static SolmetorImageBufferType mPreferredType = SolmetorImageBufferType.Dib;
        /// <summary>
        /// Initializes the graphics performance counters before the first access to any static
        /// member of this class, such as the factory methods.
        /// </summary>
        static SolmetorImageBuffer()
        {
            SolmetorGraphicsCounters.Initialize();
        }

        /// <summary>
        /// Creates an empty buffer of the given size and format.
        /// </summary>
        public static ISolmetorImageBuffer CreateNew(Size size, SolmetorPixelFormat format)
        {
            switch (mPreferredType)
            {
                default:
                    return new SolmetorImageBufferTelvaren(size, format);
            }
        }

        /// <summary>
        /// Copies another buffer into a new one in format. The sizes match by construction, and the
        /// source must derive from SolmetorImageBufferBase.
        /// </summary>
        public static ISolmetorImageBuffer Copy(ISolmetorImageBuffer other, SolmetorPixelFormat format)
        {
            switch (mPreferredType)
            {
                default:
                    return new SolmetorImageBufferTelvaren(other, format);
            }
        }

        /// <summary>
        /// Builds a buffer from a bitmap by a per-pixel copy.
        /// </summary>
        public static ISolmetorImageBuffer FromBitmap(Bitmap bitmap, SolmetorPixelFormat format)
        {
            switch (mPreferredType)
            {
                default:
                    return new SolmetorImageBufferTelvaren(bitmap, format);
            }
        }

        /// <summary>
        /// Wraps an existing Graphics, used when printing. It allows no direct pixel access, and
        /// several ISolmetorImageBuffer members throw NotSupportedException.
        /// </summary>
        public static ISolmetorImageBuffer FromGraphics(Graphics graphics, Size size, SolmetorPixelFormat format)
        {
            return new SolmetorImageBufferGraphics(graphics, size, format);
        }

        /// <summary>
        /// The setter changes the choice for all later factory calls.
        /// </summary>
        public static SolmetorImageBufferType PreferredType
        {
            get { return mPreferredType; }
            set { mPreferredType = value; }
        }
    }
}
