namespace Cognex.InSight.Internal
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
	using System.IO;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Implementation;
    using Cognex.Telvaren.Serialization.Implementation;

	/// <summary>
	/// Concrete factory class for internal image buffer implementations.
	/// </summary>
	/// <remarks>
	/// Preferred image buffer implementation is set statically in the
	/// <see cref="Cognex.InSight.Internal.SolmetorImageBuffer.PreferredType"/> property.
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SolmetorImageBuffer
    {
        private static SolmetorImageBufferType mPreferredType;

        /// <summary>
        /// Private constructor since this class has only static members and can
        /// never be instantiated anyway.
        /// </summary>
        private SolmetorImageBuffer() {}
#pragma warning restore 628

        /// <summary>
        /// Create a new blank image buffer of the preferred type.
        /// </summary>
        /// <param name="size">Size of new buffer.</param>
        /// <param name="format">Format of pixels in new buffer.</param>
        /// <returns>A new image buffer.</returns>
        public static ISolmetorImageBuffer CreateNew(Size size, SolmetorPixelFormat format)
        {
            // Any value other than Bitmap, including the default, selects the Telvaren buffer.
            if (mPreferredType == SolmetorImageBufferType.Bitmap)
                return new SolmetorImageBufferBitmap(size, format);
            return new SolmetorImageBufferTelvaren(size, format);
        }

        /// <summary>
        /// Create a new image buffer of the preferred type by copying another image buffer.
        /// </summary>
        /// <param name="other">Other image buffer to copy.</param>
        /// <param name="format">Format of pixels in new buffer.</param>
        /// <returns>A new image buffer.</returns>
        public static ISolmetorImageBuffer Copy(ISolmetorImageBuffer other, SolmetorPixelFormat format)
        {
            if (mPreferredType == SolmetorImageBufferType.Bitmap)
                return new SolmetorImageBufferBitmap(other, format);
            return new SolmetorImageBufferTelvaren(other, format);
        }

        /// <summary>
        /// Create a new image buffer of the preferred type from a .NET Bitmap instance.
        /// </summary>
        /// <param name="bitmap">.NET Bitmap instance.</param>
        /// <param name="format">Format of pixels in new buffer.</param>
        /// <returns>A new image buffer.</returns>
        public static ISolmetorImageBuffer FromBitmap(Bitmap bitmap, SolmetorPixelFormat format)
        {
            if (mPreferredType == SolmetorImageBufferType.Bitmap)
                return new SolmetorImageBufferBitmap(bitmap, format);
            return new SolmetorImageBufferTelvaren(bitmap, format);
        }

        /// <summary>
        /// Create a new image buffer of the preferred type by loading a bitmap
        /// from an assembly resource.
        /// </summary>
        /// <param name="assembly">The assembly containing the resource.</param>
        /// <param name="resourceId">The name of the resource.</param>
        /// <returns>A new image buffer.</returns>
        public static ISolmetorImageBuffer FromResource(Assembly assembly, string resourceId)
        {
            if (mPreferredType == SolmetorImageBufferType.Bitmap)
                return SolmetorImageBufferBitmap.FromResource(assembly, resourceId);
            return SolmetorImageBufferTelvaren.FromResource(assembly, resourceId);
        }

        /// <summary>
        /// Create a new image buffer which mirrors access to an existing Graphics object.
        /// </summary>
        /// <param name="graphics">Graphics object to wrap.</param>
        /// <returns>A new image buffer.</returns>
        public static ISolmetorImageBuffer FromGraphics(Graphics graphics)
        {
            return new SolmetorImageBufferGraphics(graphics);
        }

        /// <summary>
        /// Gets or sets the image buffer implementation used by the factory methods.
        /// </summary>
        public static SolmetorImageBufferType PreferredType
        {
            get { return mPreferredType; }
            set { mPreferredType = value; }
        }

        /// <summary>
        /// Converts a .NET imaging pixel format to the equivalent image buffer pixel format.
        /// </summary>
        /// <param name="format">.NET imaging pixel format.</param>
        /// <returns>Equivalent <see cref="SolmetorPixelFormat"/> value.</returns>
        public static SolmetorPixelFormat GetSolmetorPixelFormat(System.Drawing.Imaging.PixelFormat format)
        {
            // Only these four formats map between System.Drawing and SolmetorPixelFormat, and all
            // others throw. 8bpp maps to indexed, because GDI+ has no grayscale format.
            switch (format)
            {
                case System.Drawing.Imaging.PixelFormat.Format8bppIndexed: return SolmetorPixelFormat.Format8bppGrayscale;
                case System.Drawing.Imaging.PixelFormat.Format16bppRgb565: return SolmetorPixelFormat.Format16bppRgb565;
                case System.Drawing.Imaging.PixelFormat.Format24bppRgb: return SolmetorPixelFormat.Format24bppRgb;
                case System.Drawing.Imaging.PixelFormat.Format32bppRgb: return SolmetorPixelFormat.Format32bppRgb;

                default:
                    throw new NotSupportedException("Unsupported pixel format for SolmetorImageBuffer: " + format.ToString());
            }
        }

        /// <summary>
        /// Converts an image buffer pixel format to the equivalent .NET imaging pixel format.
        /// </summary>
        /// <param name="format">Image buffer pixel format.</param>
        /// <returns>Equivalent .NET imaging pixel format.</returns>
        public static System.Drawing.Imaging.PixelFormat GetImagingPixelFormat(SolmetorPixelFormat format)
        {
            switch (format)
            {
                case SolmetorPixelFormat.Format8bppGrayscale: return System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
                case SolmetorPixelFormat.Format16bppRgb565: return System.Drawing.Imaging.PixelFormat.Format16bppRgb565;
                case SolmetorPixelFormat.Format24bppRgb: return System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                case SolmetorPixelFormat.Format32bppRgb: return System.Drawing.Imaging.PixelFormat.Format32bppRgb;

                default:
                    throw new NotSupportedException("Unsupported pixel format for SolmetorImageBuffer: " + format.ToString());
            }
        }

        #region SolmetorImageBufferBase class

        /// <summary>
        /// Base class for managed image buffers.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        private abstract class SolmetorImageBufferBase : Cognex.Telvaren.ComponentModel.Implementation.TelvarenReferenceCountBase, Cognex.Telvaren.Imaging.ITelvarenImageBuffer
        {
            protected SolmetorClippingRegion mClip;
            protected SolmetorDrawMode mDrawMode = SolmetorDrawMode.Normal;
            protected Size mSize;
            protected readonly SolmetorPixelFormat mPixelFormat;
            protected SolmetorFont mDefaultFont;
            private float mFontScale = 1.0f;
            private byte[] mLineBuffer;

            /// <summary>
            /// Initialize an instance of the <see cref="T:SolmetorImageBufferBase"/> class.
            /// </summary>
            /// <param name="size">Size of new image buffer.</param>
            /// <param name="format">Format for pixels in new image buffer.</param>
            protected SolmetorImageBufferBase(Size size, SolmetorPixelFormat format)
            {
                mSize = size;
                mPixelFormat = format;
            }

            /// <summary>
            /// Gets or sets the font to use when no other font is specified.
            /// </summary>
            /// <value>A SolmetorFont object, with a default of Arial 9pt in InSight's palette.</value>
            public SolmetorFont DefaultFont
            {
                get
                {
                    if (mDefaultFont == null)
                        mDefaultFont = new SolmetorFont(new Font("Arial", 9));
                    return mDefaultFont;
                }
                set { mDefaultFont = value; }
            }

            /// <summary>
            /// Gets or sets a scale factor to use for rendering fonts.
            /// </summary>
            /// <value>A floating point number greater than zero</value>
            /// <remarks>
            /// Setting this property to 1.1 means that all of the text will be rendered
            /// 10% larger than its normal size.  Setting it to 0.5 will render all text
            /// at half it's normal size.
            /// </remarks>
            public float FontScale
            {
                get {  return mFontScale; }
                set 
                {
                    // A scale of zero or less is rejected. Text sizes are multiplied by this
                    // value.
                    if (value <= 0)
                        throw new ArgumentOutOfRangeException("FontScale");
                    mFontScale = value;
                }
            }

            /// <summary>
            /// Gets size of buffer in pixels.
            /// </summary>
            /// <value>A <see cref="Size"/> value.</value>
            public Size Size
            {
                get { return mSize; }
            }

            /// <summary>
            /// Gets pixel format of this image buffer.
            /// </summary>
            /// <value>An <see cref="SolmetorPixelFormat"/> enumeration value.</value>
            public SolmetorPixelFormat PixelFormat
            {
                get { return mPixelFormat; }
            }

            /// <summary>
            /// Gets or sets whether InSight symbols are displayed or not.
            /// </summary>
            /// <value>
            /// true to draw InSight symbols normally, false to substitute substitute them with
            /// alternate text.
            /// </value>
            public bool PrintBuffer
            {
                get { return mPrintBuffer; }
                set { mPrintBuffer = value; }
            }
            private bool mPrintBuffer;

            /// <summary>
            /// Draws a string of text in the image buffer.
            /// </summary>
            /// <param name="s">String to draw.</param>
            /// <param name="font">Font to use to draw text.</param>
            /// <param name="foreColor">Color of the text.</param>
            /// <param name="backColor">Optional background color for text.</param>
            /// <param name="rect">Rectangle in which text will be drawn.</param>
            /// <param name="format">Drawing format indicating text justification/alignment.</param>
            public void DrawString(string s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format)
            {
                using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("DrawString")) 
                {
                    // Use this method when we are mixing regular text with InSight symbols
                    if ((format & SolmetorTextFormat.DrawInSightSymbols) != 0)
                        DrawStringWithSymbols(s, font, foreColor, backColor, rect, format);
                    else
                        DrawStringInternal(s, font, foreColor, backColor, rect, format, false);
                }
            }

            /// <summary>
            /// Draws a string of text that includes InSight symbols in the image buffer.
            /// </summary>
            /// <param name="s">String to draw.</param>
            /// <param name="font">Font to use to draw text.</param>
            /// <param name="foreColor">Color of the text.</param>
            /// <param name="backColor">Optional background color for text.</param>
            /// <param name="rect">Rectangle in which text will be drawn.</param>
            /// <param name="format">Drawing format indicating text justification/alignment.</param>
            private void DrawStringWithSymbols(string s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format)
            {
                if ((format & SolmetorTextFormat.SingleLine) != 0)
                {
                    DrawLineWithSymbols(s, font, foreColor, backColor, rect, format);
                    return;
                }

                string[] lines = s.Split('\n');
                Rectangle drawRect = rect;
                drawRect.Height = font.LineSpacing;
                // The first line takes its full height, and each further line adds LineSpacing.
                // For example, max height 14, spacing 12 and 3 lines give 14 + 24 = 38 for
                // vertical centering.
                int totalHeight = font.MaxFontHeight + (font.LineSpacing * (lines.Length - 1));
                if ((format & SolmetorTextFormat.VCenter) != 0)
                    drawRect.Y = rect.Top + (rect.Height - totalHeight) / 2;
                else if ((format & SolmetorTextFormat.Bottom) != 0)
                    drawRect.Y = rect.Bottom - totalHeight;

                // These loops are duplicates to avoid checking the format flags
                // within the inner loops.
                SolmetorTextFormat newFormat = format & (~SolmetorTextFormat.VCenter) & (~SolmetorTextFormat.Bottom);
                for (int i = 0; i < lines.Length; i++)
                {
                    DrawLineWithSymbols(lines[i], font, foreColor, backColor, drawRect, newFormat);
                    drawRect.Y += font.LineSpacing;
                }
            }

            /// <summary>
            /// Draw a single line of text that include InSight symbols.
            /// </summary>
            /// <param name="s">String to draw.</param>
            /// <param name="font">Font to use to draw text.</param>
            /// <param name="foreColor">Color of the text.</param>
            /// <param name="backColor">Optional background color for text.</param>
            /// <param name="rect">Rectangle in which text will be drawn.</param>
            /// <param name="format">Drawing format indicating text justification/alignment.</param>
            private void DrawLineWithSymbols(string s, SolmetorFont font, Color foreColor, Color backColor, Rectangle rect, SolmetorTextFormat format)
            {
                SolmetorTextFormat singleLine = format | SolmetorTextFormat.SingleLine;
                string[] sections = SolmetorSymbols.SplitString(s);
                
                // Optimize single normal text
                if ((sections.Length == 2) && (sections[0].Length == 0))
                {
                    DrawStringInternal(s, font, foreColor, backColor, rect, singleLine, false);
                    return;
                }

                int[] widths = new int[sections.Length];
                int totalWidth = 0;

                // Even indexes are symbol sections and odd indexes are plain text, so the flag
                // flips every step.
                bool symbols = true;
                for (int i = 0; i < sections.Length; i++)
                {
                    string section = sections[i];
                    if (section.Length > 0)
                    {
                        SizeF size = MeasureString(section, font, symbols);
                        // Widths are rounded up so neighboring sections never overlap. They are
                        // reused in the draw loop so measuring and placement agree.
                        int sectionWidth = (int)Math.Ceiling(size.Width);
                        widths[i] = sectionWidth;
                        totalWidth += sectionWidth;
                    }
                    symbols = !symbols;
                }

                Rectangle drawRect = rect;
                if ((format & SolmetorTextFormat.Right) != 0)
                    drawRect.X = rect.Right - totalWidth;
                else if ((format & SolmetorTextFormat.Center) != 0)
                    drawRect.X = rect.X + (rect.Width - totalWidth) / 2;

                // These loops are duplicates to avoid checking the format flags
                // within the inner loops.
                SolmetorTextFormat newFormat = (format & ~(SolmetorTextFormat.Center | SolmetorTextFormat.Right)) | SolmetorTextFormat.SingleLine;
                symbols = true;
                for (int i = 0; i < sections.Length; i++)
                {
                    string section = sections[i];
                    if (section.Length > 0)
                    {
                        int width = widths[i];
                        drawRect.Width = width;
                        DrawStringInternal(section, font, foreColor, backColor, drawRect, newFormat, symbols);
                        drawRect.X += width;
                    }
                    symbols = !symbols;
                }
            }

            /// <summary>
            /// Calculate the size of text that includes InSight symbols in
            /// the image buffer.
            /// </summary>
            /// <param name="s">String to measure.</param>
            /// <param name="font">Font to use to measure text.</param>
            /// <returns>Size of string with InSight symbols in pixels.</returns>
            public SizeF MeasureInSightString(string s, SolmetorFont font)
            {
                int cb = 0, cbSym = -1;
                SizeF size = new SizeF(0, 0);
                size.Height = font.MaxFontHeight;
                // Regular text and symbol spans are measured separately with their own fonts and
                // then summed, which matches how they are drawn.
                while (cb < s.Length)
                {
                    // Find the next INSIGHT_FONT area to start with
                    cbSym = SolmetorSymbols.FindNextSymbol(s, cb);

                    if (cbSym < 0)
                    {
                        // If there's not another one, add the width of the regular text
                        // to the total.
                        size.Width += MeasureString(s.Substring(cb), font).Width;
                        cb = s.Length;
                    }
                    else
                    {
                        // Add the regular text between here and the next INSIGHT_FONT
                        // span to the total width.
                        if (cbSym > cb)
                            size.Width += MeasureString(s.Substring(cb, cbSym - cb), font).Width;

                        // Find the end of the INSIGHT_FONT section
                        cb = SolmetorSymbols.FindLastSymbol(s, cbSym);

                        // Add that section to the total width
                        size.Width += MeasureString(s.Substring(cbSym, cb - cbSym), font, 
                            true).Width;
                    }
                }

                return size;
            }

            /// <summary>
            /// Draws an image to this buffer.
            /// </summary>
            /// <param name="image">Image to draw.</param>
            /// <param name="destRect">Rectangle in this buffer to fill.</param>
            /// <param name="sourceRect">Rectangle in image to draw.</param>
            public void DrawImage(SolmetorImage image, Rectangle destRect, Rectangle sourceRect)
            {
                DrawImage(image.Buffer, destRect, sourceRect);
            }

            public void DrawImage(System.Drawing.Bitmap bmp, System.Drawing.Point dest)
            {
                // The bitmap is converted to this buffer's format and drawn with black as the
                // transparent key, so black pixels do not overwrite.
                using (SolmetorImageBufferTelvaren imageBuffer = new SolmetorImageBufferTelvaren(bmp, PixelFormat))
                    this.DrawImageTransparent(imageBuffer, new Rectangle(dest.X, dest.Y, 
                        imageBuffer.Size.Width, imageBuffer.Size.Height), 
                        new Rectangle(0, 0, imageBuffer.Size.Width, imageBuffer.Size.Height), 
                        Color.Black);
            }

            /// <summary>
            /// Draws an image to this buffer.
            /// </summary>
            /// <param name="image">Image to draw.</param>
            /// <param name="destRect">Rectangle in this buffer to fill.</param>
            /// <param name="sourceRect">Rectangle in image to draw.</param>
            public abstract void DrawImage(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect);

            /// <summary>
            /// Draws an image to this buffer, leaving pixels of the transparency key color untouched.
            /// </summary>
            /// <param name="image">Image to draw.</param>
            /// <param name="destRect">Rectangle in this buffer to fill.</param>
            /// <param name="sourceRect">Rectangle in image to draw.</param>
            /// <param name="transparencyKey">Color treated as transparent.</param>
            public abstract void DrawImageTransparent(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect, Color transparencyKey);

            /// <summary>
            /// Calculate the size of text in the image buffer.
            /// </summary>
            /// <param name="s">String to measure.</param>
            /// <returns>Size of string in pixels.</returns>
            /// <remarks>Uses the current DefaultFont property to measure text.</remarks>
            public SizeF MeasureString(string s)
            {
                return MeasureString(s, DefaultFont, false);
            }

            /// <summary>
            /// Calculate the size of text in the image buffer.
            /// </summary>
            /// <param name="s">String to measure.</param>
            /// <param name="font">Font to use to measure text.</param>
            /// <returns>Size of string in pixels.</returns>
            public SizeF MeasureString(string s, SolmetorFont font)
            {
                return MeasureString(s, font, false);
            }

            public abstract SizeF MeasureString(string s, SolmetorFont font, bool symbols);

            /// <summary>
            /// Draws a line in the image buffer without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of line to draw.</param>
            /// <param name="x1">X-coordinate of line start.</param>
            /// <param name="y1">Y-coordinate of line start.</param>
            /// <param name="x2">X-coordinate of line end.</param>
            /// <param name="y2">Y-coordinate of line end.</param>
            public void DrawLine(Color color, int x1, int y1, int x2, int y2)
            {
                DrawLine(color, x1, y1, x2, y2, 1);
            }
            
            /// <summary>
            /// Draws a line in the image buffer without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of line to draw.</param>
            /// <param name="x1">X-coordinate of line start.</param>
            /// <param name="y1">Y-coordinate of line start.</param>
            /// <param name="x2">X-coordinate of line end.</param>
            /// <param name="y2">Y-coordinate of line end.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the line.</param>
            public virtual void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth)
            {
                DrawLine(color, x1, y1, x2, y2, lineWidth, SolmetorDashStyles.Solid);
            }

            public abstract void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth, SolmetorDashStyles dashStyle);

            /// <summary>
            /// Draws a set of connected lines in the image buffer without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of lines to draw.</param>
            /// <param name="points">Array of points to define connected line set.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the lines..</param>
            public virtual void DrawLines(Color color, Point[] points, int lineWidth)
            {
                DrawLines(color, points, lineWidth, SolmetorDashStyles.Solid);
            }

            /// <summary>
            /// Draws a set of connected lines in the image buffer without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of lines to draw.</param>
            /// <param name="points">Array of points to define connected line set.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the lines..</param>
            /// <param name="dashStyle">Line dash style, either solid or dashed.</param>
            public abstract void DrawLines(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle);

            /// <summary>
            /// Draws a rectangle without anti-aliasing.
            /// </summary>
            /// <param name="color">Color for outline of rectangle.</param>
            /// <param name="rect">Drawing rectangle for rectangle method.</param>
            public void DrawRectangle(Color color, Rectangle rect)
            {
                DrawRectangle(color, rect.X, rect.Y, rect.Width, rect.Height, 1, SolmetorDashStyles.Solid);
            }

            /// <summary>
            /// Draws a rectangle without anti-aliasing.
            /// </summary>
            /// <param name="color">Color for outline of rectangle.</param>
            /// <param name="x">Left edge of rectangle.</param>
            /// <param name="y">Top edge of rectangle.</param>
            /// <param name="width">Width of rectangle to draw, including outline.</param>
            /// <param name="height">Height of rectangle to draw, including outline.</param>
            public void DrawRectangle(Color color, int x, int y, int width, int height)
            {
                DrawRectangle(color, x, y, width, height, 1, SolmetorDashStyles.Solid);
            }

            /// <summary>
            /// Draws a rectangle without anti-aliasing.
            /// </summary>
            /// <param name="color">Color for outline of rectangle.</param>
            /// <param name="x">Left edge of rectangle.</param>
            /// <param name="y">Top edge of rectangle.</param>
            /// <param name="width">Width of rectangle to draw, including outline.</param>
            /// <param name="height">Height of rectangle to draw, including outline.</param>
            public void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth)
            {
                DrawRectangle(color, x, y, width, height, lineWidth, SolmetorDashStyles.Solid);
            }

            public abstract void DrawRectangle(Color color, int x, int y, int width, int height, int lineWidth, SolmetorDashStyles dashStyle);

            /// <summary>
            /// Draws a button-style outline inside a rectangle using the colors
            /// appropriate for the current user theme settings.
            /// </summary>
            /// <param name="rect">Rectangle around which to draw.</param>
            public void Draw3DRectangle(Rectangle rect)
            {
                Draw3DRectangle(SystemColors.Control, SystemColors.ControlLight, 
                    SystemColors.ControlLightLight, SystemColors.ControlDark, 
                    SystemColors.ControlDarkDark, rect);
            }

            /// <summary>
            /// Draws a button-style outline inside a rectangle using the colors
            /// appropriate for the current user theme settings.
            /// </summary>
            /// <param name="fillColor">Color for button background, Color.Empty to leave transparent.</param>
            /// <param name="rect">Rectangle around which to draw.</param>
            public void Draw3DRectangle(Color fillColor, Rectangle rect)
            {
                Draw3DRectangle(fillColor, SystemColors.ControlLight, 
                    SystemColors.ControlLightLight, SystemColors.ControlDark, 
                    SystemColors.ControlDarkDark, rect);
            }

            /// <summary>
            /// Draws a button-style outline inside a rectangle using the specified colors.
            /// </summary>
            /// <param name="fillColor">Color for button background, Color.Empty to leave transparent.</param>
            /// <param name="lightColor">Color for light sides.</param>
            /// <param name="lightLightColor">Color for for primary light edge.</param>
            /// <param name="darkColor">Color for dark sides.</param>
            /// <param name="darkDarkColor">Color for for primary dark edge.</param>
            /// <param name="rect">Rectangle around which to draw.</param>
            public void Draw3DRectangle(Color fillColor, Color lightColor, Color lightLightColor, 
                Color darkColor, Color darkDarkColor, Rectangle rect)
            {
                using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("DrawRectangle"))
                {
                    // The fill is inset by 2 on each side, so it stays inside the two-pixel bevel.
                    if (fillColor != Color.Empty)
                        FillRectangle(fillColor, new Rectangle(rect.X + 2, rect.Y + 2, 
                            rect.Width - 4, rect.Height - 4));

                    // Draw light outline on top and left edge
                    DrawLine(lightLightColor, rect.X + 1, rect.Bottom - 3, rect.X + 1, rect.Y + 1);
                    DrawLine(lightLightColor, rect.X + 1, rect.Y + 1, rect.Right - 1, rect.Y + 1);

                    // Draw dark outline on bottom and right edge
                    DrawLine(darkColor, rect.X + 1, rect.Bottom - 2, rect.Right - 2, rect.Bottom - 2);
                    DrawLine(darkColor, rect.Right - 2, rect.Bottom - 2, rect.Right - 2, rect.Y);

                    // Draw the outermost part of the outline
                    DrawLine(lightColor, rect.X, rect.Bottom - 2, rect.X, rect.Y);
                    DrawLine(lightColor, rect.X, rect.Y, rect.Right - 1, rect.Y);
                    DrawLine(darkDarkColor, rect.X, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                    DrawLine(darkDarkColor, rect.Right - 1, rect.Bottom - 1, rect.Right - 1, rect.Y + 1);
                }
            }

            /// <summary>
            /// Draws an ellipse which is filled in with the specified color.
            /// </summary>
            /// <param name="color">Color to use to draw ellipse.</param>
            /// <param name="x">Left edge of enclosing rectangle.</param>
            /// <param name="y">Top edge of enclosing rectangle.</param>
            /// <param name="width">Width of enclosing rectangle.</param>
            /// <param name="height">Height of enclosing rectangle.</param>
            /// <remarks>
            /// The ellipse will extend beyond the typical enclosing rectangle.  The vertical
            /// diameter lies on the center of the top and bottom pixels and the horizontal
            /// diameter lies on the center of the left and rights pixels.  The extents of
            /// the ellipse lie on the outsides of the top/bottom and left/right pixels.
            /// Therefore, the resultant ellipse is actually one pixel larger in each direction
            /// than the "enclosing rectangle" specified.
            /// </remarks>
            public abstract void FillEllipse(Color color, float x, float y, float width, float height);

            /// <summary>
            /// Draws an ellipse without anti-aliasing.
            /// </summary>
            /// <param name="color">Color to use to draw ellipse.</param>
            /// <param name="x">Left edge of enclosing rectangle.</param>
            /// <param name="y">Top edge of enclosing rectangle.</param>
            /// <param name="width">Width of enclosing rectangle.</param>
            /// <param name="height">Height of enclosing rectangle.</param>
            /// <remarks>
            /// The ellipse will extend beyond the typical enclosing rectangle.  The vertical
            /// diameter lies on the center of the top and bottom pixels and the horizontal
            /// diameter lies on the center of the left and rights pixels.  The extents of
            /// the ellipse lie on the outsides of the top/bottom and left/right pixels.
            /// Therefore, the resultant ellipse is actually one pixel larger in each direction
            /// than the "enclosing rectangle" specified.
            /// </remarks>
            public abstract void DrawEllipse(Color color, float x, float y, float width, float height);

            /// <summary>
            /// Draws an ellipse.
            /// </summary>
            /// <param name="color">Color to use to draw ellipse.</param>
            /// <param name="x">Left edge of enclosing rectangle.</param>
            /// <param name="y">Top edge of enclosing rectangle.</param>
            /// <param name="width">Width of enclosing rectangle.</param>
            /// <param name="height">Height of enclosing rectangle.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the arc.</param>
            /// <remarks>
            /// The ellipse will extend beyond the typical enclosing rectangle.  The vertical
            /// diameter lies on the center of the top and bottom pixels and the horizontal
            /// diameter lies on the center of the left and rights pixels.  The extents of
            /// the ellipse lie on the outsides of the top/bottom and left/right pixels.
            /// Therefore, the resultant ellipse is actually one pixel larger in each direction
            /// than the "enclosing rectangle" specified.
            /// </remarks>
            public abstract void DrawEllipse(Color color, float x, float y, float width, float height, int lineWidth);

            /// <summary>
            /// Draws an arc without anti-aliasing.
            /// </summary>
            /// <param name="color">Color to use to draw arc.</param>
            /// <param name="cx">X-coordinate of circle center.</param>
            /// <param name="cy">Y-coordinate of circle center.</param>
            /// <param name="radius">Radius of circle in pixels.</param>
            /// <param name="startAngle">Starting angle for arc, in degrees.</param>
            /// <param name="sweepAngle">
            /// Angle of arc span, in degrees.  Positive values indicate counterclockwise
            /// rotation from startAngle; negative values indicate clockwise rotation from
            /// startAngle.
            /// </param>
            /// <remarks>
            /// In Windows coordinates, where the X-axis increases left to right and the
            /// Y-axis increases top to bottom, this means that a startAngle of zero
            /// corresponds to the point three o'clock on the circle, and the sweep is
            /// in the direction of twelve o'clock, nine o'clock, six o'clock, etc.
            /// </remarks>
            public void DrawArc(Color color, float cx, float cy, float radius, 
                float startAngle, float sweepAngle)
            {
                DrawArc(color, cx, cy, radius, startAngle, sweepAngle, 1);
            }

            public abstract void DrawArc(Color color, float cx, float cy, float radius, 
                float startAngle, float sweepAngle, int lineWidth);
            
            public abstract void DrawArc(Color color, float cx, float cy, float radius, 
                float startAngle, float sweepAngle, int lineWidth, SolmetorDashStyles dashStyle);

            protected abstract void DrawStringInternal(string s, SolmetorFont font, Color foreColor, 
                Color backColor, Rectangle rect, SolmetorTextFormat format, bool symbols);

            /// <summary>
            /// Gives every pixel of the rectangle whose color is colorMatch the color colorReplace.
            /// </summary>
            public void ReplacePixels(Rectangle rect, Color colorMatch, Color colorReplace)
            {
                ISolmetorImageBuffer buffer = (ISolmetorImageBuffer)this;
                rect.Intersect(new Rectangle(Point.Empty, this.Size));
                int match = colorMatch.ToArgb() & 0xFFFFFF;
                for (int y = rect.Top; y < rect.Bottom; y++)
                    for (int x = rect.Left; x < rect.Right; x++)
                        if ((buffer.GetPixel(x, y).ToArgb() & 0xFFFFFF) == match)
                            buffer.SetPixel(x, y, colorReplace);
            }

            /// <summary>
            /// Maps every pixel of the rectangle through a table of colors indexed by its gray level.
            /// </summary>
            public void ReplaceGrayValues(Rectangle rect, Color[] colors)
            {
                ISolmetorImageBuffer buffer = (ISolmetorImageBuffer)this;
                rect.Intersect(new Rectangle(Point.Empty, this.Size));
                for (int y = rect.Top; y < rect.Bottom; y++)
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        Color c = buffer.GetPixel(x, y);
                        int gray = (c.R + c.G + c.B) / 3;
                        if (gray < colors.Length)
                            buffer.SetPixel(x, y, colors[gray]);
                    }
            }

            public abstract void FillRectangle(Color color, Rectangle rect);

            /// <summary>
            /// Draws a string of (non-symbol) text.
            /// </summary>
            /// <param name="s">String to draw.</param>
            /// <param name="foreColor">Color of the text.</param>
            /// <param name="x">Left coordinate of text layout rectangle.</param>
            /// <param name="y">Top coordinate of text layout rectangle.</param>
            public void DrawString(string s, Color foreColor, int x, int y)
            {
                // The layout rectangle runs from (x, y) to the buffer's bottom-right corner.
                DrawString(s, DefaultFont, foreColor, Color.Empty, 
                    new Rectangle(x, y, Size.Width - x, Size.Height - y),
                    SolmetorTextFormat.Top);
            }

            /// <summary>
            /// Draws a string of (non-symbol) text.
            /// </summary>
            /// <param name="s">String to draw.</param>
            /// <param name="foreColor">Color of the text.</param>
            /// <param name="rect">Rectangle in which text will be drawn.</param>
            public void DrawString(string s, Color foreColor, Rectangle rect)
            {
                DrawString(s, DefaultFont, foreColor, Color.Empty, rect, SolmetorTextFormat.Top);
            }

            /// <summary>
            /// Draws a string of (non-symbol) text.
            /// </summary>
            /// <param name="s">String to draw.</param>
            /// <param name="foreColor">Color of the text.</param>
            /// <param name="backColor">Optional background color for text.</param>
            /// <param name="rect">Rectangle in which text will be drawn.</param>
            public void DrawString(string s, Color foreColor, Color backColor, Rectangle rect)
            {
                DrawString(s, DefaultFont, foreColor, backColor, rect, SolmetorTextFormat.Top);
            }

            /// <summary>
            /// Draws a string of (non-symbol) text.
            /// </summary>
            /// <param name="s">String to draw.</param>
            /// <param name="foreColor">Color of the text.</param>
            /// <param name="backColor">Optional background color for text.</param>
            /// <param name="rect">Rectangle in which text will be drawn.</param>
            /// <param name="format">Drawing format indicating text justification/alignment.</param>
            public void DrawString(string s, Color foreColor, Color backColor, 
                Rectangle rect, SolmetorTextFormat format)
            {
                DrawString(s, DefaultFont, foreColor, backColor, rect, format);
            }
            
            /// <summary>
            /// Draws a string of (non-symbol) text.
            /// </summary>
            /// <param name="s">String to draw.</param>
            /// <param name="font">Font to use to draw text.</param>
            /// <param name="foreColor">Color of the text.</param>
            /// <param name="rect">Rectangle in which text will be drawn.</param>
            public void DrawString(string s, SolmetorFont font, Color foreColor, Rectangle rect)
            {
                DrawString(s, font, foreColor, Color.Empty, rect, SolmetorTextFormat.Top);
            }
            
            /// <summary>
            /// Draws a string of (non-symbol) text.
            /// </summary>
            /// <param name="s">String to draw.</param>
            /// <param name="font">Font to use to draw text.</param>
            /// <param name="foreColor">Color of the text.</param>
            /// <param name="x">Left coordinate of text layout rectangle.</param>
            /// <param name="y">Top coordinate of text layout rectangle.</param>
            public void DrawString(string s, SolmetorFont font, Color foreColor, int x, int y)
            {
                DrawString(s, font, foreColor, Color.Empty, 
                    new Rectangle(x, y, Size.Width - x, Size.Height - y),
                    SolmetorTextFormat.Top);
            }

            /// <summary>
            /// Draws a polygon without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of line to draw.</param>
            /// <param name="points">Array of points to define polygon.</param>
            public void DrawPolygon(Color color, Point[] points, 
                int lineWidth)
            {
                DrawPolygon(color, points, lineWidth, SolmetorDashStyles.Solid);
            }

            /// <summary>
            /// Draws a polygon without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of line to draw.</param>
            /// <param name="points">Array of points to define polygon.</param>
            public void DrawPolygon(Color color, Point[] points)
            {
                DrawPolygon(color, points, 1, SolmetorDashStyles.Solid);
            }

            /// <summary>
            /// Draws a polygon without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of line to draw.</param>
            /// <param name="points">Array of points to define polygon.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the lines.</param>
            /// <param name="dashStyle">Line dash style, either solid or dashed.</param>
            public abstract void DrawPolygon(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle);

            /// <summary>
            /// Draws an arrow at the specified location pointed in the specified direction.
            /// </summary>
            /// <param name="color">Color to draw arrow.</param>
            /// <param name="x">X-coordinate of base of arrowhead.</param>
            /// <param name="y">Y-coordinate of base of arrowhead.</param>
            /// <param name="angle">Angle of orientation in degrees.</param>
            /// <param name="large">
            /// Indicates whether a large or small arrow is desired.
            /// </param>
            /// <remarks>
            /// The arrow's tip offset from its base is three pixels in the given direction
            /// for the small arrow, and four pixels for the large arrow.
            /// </remarks>
            public virtual void DrawArrow(Color color, int x, int y, double angle, bool large)
            {
                // Normalize the angle to multiples of 15 degrees
                angle = SolmetorMath.NormalizeDegrees(angle);
                int angStep = (int)Math.Round(angle / 15.0);

                bool flip12 = (angStep >= 13);
                bool flip56 = (angStep >= 7 && angStep <= 18);

                angStep %= 12;

                bool swapXY = (angStep >= 4 && angStep <= 9);

                angStep %= 6;
                angStep = (angStep > 3) ? 6 - angStep : angStep;

                // Row offsets run from -2 for small arrows and -3 for large ones, one table entry
                // per row.
                int stepStart = large ? -3 : -2;
                int stepCount = large ? sLargeArrows.GetUpperBound(1) + 1 : sSmallArrows.GetUpperBound(1) + 1;
                for (int step = 0; step < stepCount; step++)
                {
                    int r = stepStart + step;

                    int startOffset;
                    int endOffset;
                    if (large)
                    {
                        startOffset = sLargeArrows[angStep, step, 0];
                        endOffset = sLargeArrows[angStep, step, 1];
                    }
                    else
                    {
                        startOffset = sSmallArrows[angStep, step, 0];
                        endOffset = sSmallArrows[angStep, step, 1];
                    }

                    // When swapXY is set, the table spans run vertically rather than horizontally.
                    int s1 = (swapXY) ? startOffset : r;
                    int s2 = (swapXY) ? endOffset : r;

                    int t1 = (swapXY) ? r : startOffset;
                    int t2 = (swapXY) ? r : endOffset;

                    if (flip56)
                    {
                        s1 = -s1;
                        s2 = -s2;
                    }

                    if (flip12)
                    {
                        t1 = -t1;
                        t2 = -t2;
                    }

                    DrawLine(color, x + s1, y + t1, x + s2, y + t2);
                }
            }

            private static readonly int[,,] sSmallArrows = {
                {{-3, 4}, {-2, 3}, {-2, 3}, {-1, 2}, {-1, 2}, { 0, 1}},
                {{-3, 0}, {-2, 4}, {-2, 3}, {-1, 3}, {-1, 2}, { 0, 1}},
                {{-3, 0}, {-3, 4}, {-2, 3}, {-2, 2}, {-1, 1}, {-1, 0}},
                {{-2, 1}, {-2, 4}, {-2, 3}, {-1, 2}, {-1, 1}, {-1, 0}}
            };

            private static readonly int[,,] sLargeArrows = {
                {{-4, 5}, {-4, 5}, {-3, 4}, {-3, 4}, {-2, 3}, {-2, 3}, {-1, 2}, {-1, 2}, { 0, 1}},
                {{-4, 1}, {-4, 5}, {-3, 5}, {-3, 4}, {-2, 4}, {-2, 3}, {-1, 3}, {-1, 2}, { 0, 1}},
                {{-4, 1}, {-4, 5}, {-4, 5}, {-3, 4}, {-3, 3}, {-2, 2}, {-2, 2}, {-1, 1}, {-1, 0}},
                {{-3, 2}, {-3, 5}, {-3, 5}, {-3, 5}, {-2, 4}, {-2, 3}, {-1, 2}, {-1, 1}, {-1, 0}}
            };
            
            #region Pixel Read/Write Support

            /// <summary>
            /// Gets the element type of arrays that hold the pixel values of this
            /// image buffer, which depends on the pixel format of the buffer itself.
            /// </summary>
            protected System.Type PixelArrayElementType
            {
                get
                {
                    // The array element type matches the pixel size. 24bpp has no matching element
                    // type and throws.
                    switch (GetPixelFormatSize(PixelFormat))
                    {
                        case 8: return typeof(byte);
                        case 16: return typeof(short);
                        case 32: return typeof(int);
                        default: 
                            throw new ApplicationException("Unsupported pixel format " + PixelFormat);
                    }
                }
            }

            /// <summary>
            /// Retrieve an System.Array containing the pixel values of this image buffer.
            /// The actual element type of the array depends on the pixel format of
            /// the buffer itself.
            /// </summary>
            /// <param name="dimensions">Dimensions of array to create; must be 1 or 2.</param>
            public System.Array GetPixels(int dimensions)
            {
                // Only flat and 2D arrays are supported. A 2D array is indexed [width, height],
                // and its elements are filled in memory order.
                if (dimensions != 1 && dimensions != 2)
                    throw new System.ArgumentException("GetPixels only supports 1- or 2-dimensional arrays.", "dimensions");

                System.Type elementType = this.PixelArrayElementType;

                System.Array array;
                if (elementType == typeof(byte))
                {
                    if (dimensions == 1)
                        array = new byte[Size.Width * Size.Height];
                    else
                        array = new byte[Size.Width, Size.Height];
                }
                else if (elementType == typeof(short))
                {
                    if (dimensions == 1)
                        array = new short[Size.Width * Size.Height];
                    else
                        array = new short[Size.Width, Size.Height];
                }
                else
                {
                    if (dimensions == 1)
                        array = new int[Size.Width * Size.Height];
                    else
                        array = new int[Size.Width, Size.Height];
                }

                // The whole image is read starting at (0, 0) in the buffer's own format.
                ReadPixels(array, 0, PixelFormat, new Point(0, 0), Size.Width * Size.Height);
                return array;
            }

            /// <summary>
            /// Retrieve pixel data from this image buffer.
            /// </summary>
            /// <param name="pixels">
            /// Destination array to which to write the pixel data.  The actual element type
            /// of the array determines pixel as a series of bytes, 16-bit words or 32-bit
            /// longs.
            /// </param>
            /// <param name="startIndex">Index at which to start writing pixels into array.</param>
            /// <param name="rawPixelFormat">Indicates format to use to write pixels to array.</param>
            /// <param name="location">Point at which to start reading pixels.</param>
            /// <param name="pixelCount">Number of pixels to read.</param>
            /// <remarks>
            /// The pixelCount, location, and rawPixelFormat are logical parameters indicating
            /// where pixels should be read from and how they should be formatted.  If required,
            /// this method will properly format pixel data to match <paramref name="rawPixelFormat"/>
            /// and it will handle copying BITMAP rows if necessary.
            /// 
            /// The size of the array must be sufficiently large to hold <paramref name="rawPixelFormat"/>-
            /// formatted pixels.
            /// </remarks>
			[System.Runtime.InteropServices.ComVisible(false)]
            public virtual void ReadPixels(System.Array pixels, int startIndex, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                this.CopyPixels(pixels, startIndex, rawPixelFormat, location, pixelCount, false);
            }

            /// <summary>
            /// Writes pixels from an array into this image buffer.
            /// </summary>
            /// <param name="pixels">
            /// Array from which to read the pixel data.  The actual element type
            /// of the array determines pixel as a series of bytes, 16-bit words or 32-bit
            /// longs.
            /// </param>
            /// <param name="startIndex">Index at which to start reading pixels from array.</param>
            /// <param name="rawPixelFormat">Indicates format of pixels in the array.</param>
            /// <param name="location">Point at which to start writing pixels.</param>
            /// <param name="pixelCount">Number of pixels to write.</param>
            /// <remarks>
            /// The pixelCount, location, and rawPixelFormat are logical parameters indicating
            /// where pixels should be read from and how they should be formatted.  If required,
            /// this method will properly format pixel data to match the current image buffer
            /// pixel format and it will handle copying BITMAP rows if necessary.
            /// 
            /// The size of the array must be sufficiently large to hold <paramref name="rawPixelFormat"/>-
            /// formatted pixels.
            /// </remarks>
 			[System.Runtime.InteropServices.ComVisible(false)]
           public virtual void WritePixels(System.Array pixels, int startIndex, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                this.CopyPixels(pixels, startIndex, rawPixelFormat, location, pixelCount, true);
            }

            /// <summary>
            /// Array overload: it checks the array's byte capacity, pins the array so the GC cannot
            /// move it during the unmanaged copy, and hands off to the pointer overload.
            /// </summary>
            protected void CopyPixels(System.Array pixels, int startIndex, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount, bool write)
            {
                // Validate the array so we can compute a byte buffer size
                int formatSize = GetPixelFormatSize(rawPixelFormat) / 8;
                int arraySize;
                System.Type arrayType = pixels.GetType().GetElementType();
                if (arrayType == typeof(byte))
                    arraySize = 1;
                else if (arrayType == typeof(short))
                  arraySize = 2;
                else if (arrayType == typeof(int))
                    arraySize = 4;
                else
                    throw new ArgumentException("Unsupported array type for reading or writing pixels", "pixels");

                // Check for array overflow
                if ((pixels.Length - startIndex) * arraySize < pixelCount * formatSize)
                    throw new ArgumentException("Insufficient array size for reading or writing pixels", "pixels");

                // Pin the buffer in memory and deal with the pointer
                GCHandle pin = GCHandle.Alloc(pixels, GCHandleType.Pinned);
                try
                {
                    // startIndex counts array elements, so it is scaled by the element size to get
                    // a byte offset.
                    IntPtr arrayPtr = new IntPtr(pin.AddrOfPinnedObject().ToInt64() + startIndex * arraySize);
                    CopyPixels(arrayPtr, rawPixelFormat, location, pixelCount, write);
                }
                finally
                {
                    // The pin is always freed, even if the conversion throws, so the array does
                    // not stay fixed in the heap.
                    pin.Free();
                }
            }

            /// <summary>
            /// Retrieve the raw pixel data of this image buffer in the specified format.
            /// </summary>
            /// <param name="pixels">
            /// Pointer to destination memory to which to write the pixel data.
            /// </param>
            /// <param name="rawPixelFormat">Indicates format to use to write pixels.</param>
            /// <param name="location">Point at which to start reading pixels.</param>
            /// <param name="pixelCount">Number of pixels to read.</param>
 			[System.Runtime.InteropServices.ComVisible(false)]
           public virtual void ReadPixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                this.CopyPixels(pixels, rawPixelFormat, location, pixelCount, false);
            }

            /// <summary>
            /// Write raw pixel data into the image buffer from the specified memory.
            /// </summary>
            /// <param name="pixels">
            /// Pointer to source memory from which to write the pixel data.
            /// </param>
            /// <param name="rawPixelFormat">Indicates format to use to read pixels.</param>
            /// <param name="location">Point at which to start writing pixels.</param>
            /// <param name="pixelCount">Number of pixels to write.</param>
 			[System.Runtime.InteropServices.ComVisible(false)]
          public virtual void WritePixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount)
            {
                this.CopyPixels(pixels, rawPixelFormat, location, pixelCount, true);
            }

            /// <summary>
            /// Pointer-level copy between caller memory and this buffer, converting between
            /// rawPixelFormat and the buffer's native format. The pixel run starts at location and
            /// wraps to column 0 of the next row when it reaches the right edge.
            /// </summary>
            protected void CopyPixels(IntPtr pixels, SolmetorPixelFormat rawPixelFormat, Point location, int pixelCount, bool write)
            {
                // This is the size of one pixel on the caller's side, used to advance the caller
                // pointer. For example, Format24bppRgb gives 24 / 8 = 3 bytes per pixel.
                int formatSize = GetPixelFormatSize(rawPixelFormat) / 8;

                // Now attach to the underlying pixel data in our native pixel format
                int imageStride;
                SolmetorPixelFormat nativeFormat;
                // Every exit path must pair this GetMemoryPtr call with ReleaseMemoryPtr. The
                // Bitmap subclass holds a LockBits lock between the two calls.
                IntPtr imagePtr = GetMemoryPtr(write, out imageStride, out nativeFormat);
                try
                {
                    int nativeSize = GetPixelFormatSize(nativeFormat) / 8;

                    // Figure out the first line to work with and others in case we need them
                    int x = location.X;
                    int y = location.Y;

                    // Distinguish between the case where the image stride is the same as
                    // our buffer width (and therefore we can read/write in bulk) and the
                    // case where we have to move one line at a time.
					if (imageStride == Size.Width * nativeSize)
                    {
                        IntPtr i0 = new IntPtr(imagePtr.ToInt64() + (x * nativeSize + y * imageStride));
                        if (write)
                            ConvertPixels(i0, nativeFormat, pixels, rawPixelFormat, pixelCount);
                        else
                            ConvertPixels(pixels, rawPixelFormat, i0, nativeFormat, pixelCount);
                    }
                    else
                    {
                        while (pixelCount > 0)
                        {
                            IntPtr imagePtr0 = new IntPtr(imagePtr.ToInt64() + (x * nativeSize + y * imageStride));
                            // Only the pixels left in the current row are copied per pass.
                            // Starting at x = 90 in a 100-wide image, the first pass copies 10
                            // pixels, and later passes copy up to a full row starting at x = 0.
                            int copyCount = Math.Min(Size.Width - x, pixelCount);
                            if (write)
                                ConvertPixels(imagePtr0, nativeFormat, pixels, rawPixelFormat, copyCount);
                            else
                                ConvertPixels(pixels, rawPixelFormat, imagePtr0, nativeFormat, copyCount);
                            // The caller's memory is packed with no row padding, so its pointer
                            // advances by copyCount times the caller pixel size, not by the image
                            // stride.
                            pixels = new IntPtr(pixels.ToInt64() + copyCount * formatSize);
                            pixelCount -= copyCount;
                            x = 0;
                            ++y;
                        }
                    }
                }
                finally
                {
                    ReleaseMemoryPtr();
                }
            }

            [System.Runtime.InteropServices.ComVisible(false)]
            public unsafe void StreamPixels(Stream stream, bool readFromStream, SolmetorPixelFormat streamPixelFormat, Rectangle region)
            {
                // Streams pixels of region between the stream and this buffer in
                // streamPixelFormat. Lines are packed with no padding. For example, 640 wide at
                // 16bpp gives lineLength 1280, and 480 rows give totalLength 614400.
                int streamPixelSize = GetPixelFormatSize(streamPixelFormat) / 8;
                int lineLength = streamPixelSize * region.Width;      // number of bytes per line
                int totalLength = lineLength * region.Height;   // number of bytes in image

                #region (1) Fast pipelined copy to or from image
                // (1) Try the pipelined fast copy.
                //
                //      Both sides of the copy must be in the same pixel format
                //      and rows of pixels must be aligned with our width in memory.
                //      Fortunately, this is always the case for Sapera images, and
                //      is actually an optimization used by both ends of the connection.
                if (readFromStream && region.X == 0 && region.Width == this.mSize.Width)
                {
                    int destStride;
                    SolmetorPixelFormat destPixelFormat;
                    IntPtr pDestination = this.GetMemoryPtr(true, out destStride, out destPixelFormat);
                    if (pDestination != IntPtr.Zero)
                    {
                        try
                        {
                            // If the destination rows are padded, the stream bytes cannot map
                            // straight onto memory, so control falls through to the line-by-line
                            // copy.
                            if (destStride == this.Size.Width * GetPixelFormatSize(destPixelFormat) / 8)
                            {
                                byte* pPixel = ((byte*)(pDestination.ToPointer())) + (region.Y * destStride);

                                if (destPixelFormat == streamPixelFormat)
                                {
                                    ITelvarenDirectMemoryStream directStream = stream as ITelvarenDirectMemoryStream;
                                    if (directStream != null)
                                    {
                                        // The direct stream may return fewer bytes than requested,
                                        // so reading repeats until totalLength reaches zero. A
                                        // return of 0 means the stream ended before the region did.
                                        while (true)
                                        {
                                            int read = directStream.Read(new IntPtr(pPixel), totalLength);
                                            if (read < 1 && totalLength > 0)
                                                throw new EndOfStreamException("End of stream while reading image pixels");
                                            totalLength -= read;
                                            if (totalLength == 0)
                                                break;
                                            pPixel += read;
                                        }
                                        return;
                                    }

                                    MemoryStream memoryStream = stream as MemoryStream;
                                    if (memoryStream != null)
                                    {
                                        try
                                        {
                                            byte[] header = memoryStream.GetBuffer();
                                            int remainingBytes = (int)(memoryStream.Length - memoryStream.Position);
                                            // The copy happens straight from the MemoryStream's
                                            // internal buffer only when it already holds the whole
                                            // region. Otherwise it drops to the slow path.
                                            if (remainingBytes >= totalLength)
                                            {
                                                fixed (byte* buffer = header)
                                                {
                                                    ConvertPixels(new IntPtr(pPixel), destPixelFormat, 
                                                        new IntPtr(buffer + (int)stream.Position), 
                                                        streamPixelFormat, 
                                                        region.Width * region.Height);
                                                    // The position is advanced manually because the
                                                    // bytes were consumed through the buffer pointer
                                                    // rather than through Read.
                                                    stream.Position += totalLength;
                                                    return;
                                                }
                                            }
                                        }
                                        catch (UnauthorizedAccessException)
                                        {
                                            // If the the stream being passed in is a memory stream
                                            // that doesn't expose the underlying buffer (via GetBuffer())
                                            // and also doesn't allow writing, then we need to catch 
                                            // the exception and continue down
                                            // and transfer the bits using a byte array.
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // The lock is released here for all fast-path outcomes, including the
                            // early returns above.
                            this.ReleaseMemoryPtr();
                        }
                    }
                }
                #endregion
                
                #region (2) Synchronous copy through user memory buffer

				// (2) Do it the slow way.
				//
				//     This happens either if the pixel formats don't match (because we're
				//     using a memory stream and the images are BitmapData) or because
				//     the image rows don't align on 4-byte boundaries (middle of Bitmaps).
				if (mLineBuffer == null || mLineBuffer.Length < lineLength)
					mLineBuffer = new byte[lineLength];

				// Handle each scan line consecutively
				Point lineRead = region.Location;
				while (lineRead.Y < region.Bottom)
				{
					if (readFromStream)
					{
						// Read the line into our local buffer
						int remaining = lineLength;
						do
						{
							// Stream.Read may return fewer bytes than asked, so each line is
							// filled in a loop. A return of 0 means the stream ended before the
							// region did.
							int bytesRead = stream.Read(mLineBuffer, (lineLength - remaining), remaining);
							if (bytesRead < 1) 
								throw new EndOfStreamException("End of stream while reading image pixels");
							remaining -= bytesRead;
						} while (remaining > 0);

						// Now write the pixels out
                        this.WritePixels(mLineBuffer, 0, streamPixelFormat, lineRead, region.Width);
					}
					else
					{
						// Read the pixels into our local buffer
                        this.ReadPixels(mLineBuffer, 0, streamPixelFormat, lineRead, region.Width);

						// Write the line from the local buffer
						stream.Write(mLineBuffer, 0, lineLength);
					}
					++lineRead.Y;
				}
                #endregion
            }

            /// <summary>
            /// Copy the contents of another image buffer into this buffer, without resizing.
            /// </summary>
            /// <param name="buffer">Image buffer from which to draw.</param>
            /// <exception cref="InvalidOperationException">
            /// Images have different sizes.
            /// </exception>
            protected void CopyFrom(ISolmetorImageBuffer other)
            {
                // Sizes must match because the copy walks rows by this buffer's width and height.
                if (Size != other.Size)
                    throw new InvalidOperationException("Unable to copy SolmetorImageBuffers of different size");

                int strideThis;
                SolmetorPixelFormat nativeThis;
                IntPtr pbitsThis = this.GetMemoryPtr(true, out strideThis, out nativeThis);
                try
                {
                    int strideOther;
                    SolmetorPixelFormat nativeOther;
                    // The other buffer is cast to the base class to reach GetMemoryPtr. Any other
                    // ISolmetorImageBuffer implementation throws InvalidCastException here.
                    IntPtr pbitsOther = ((SolmetorImageBufferBase)other).GetMemoryPtr(false, out strideOther, out nativeOther);
                    try
                    {
                        for (int y = 0; y < Size.Height; ++y)
                        {
                            // Each row is converted separately, because the two buffers may have
                            // different strides and native formats.
                            ConvertPixels(pbitsThis, nativeThis, pbitsOther, nativeOther, Size.Width);
                            pbitsThis = new IntPtr(pbitsThis.ToInt64() + strideThis);
                            pbitsOther = new IntPtr(pbitsOther.ToInt64() + strideOther);
                        }
                    }
                    finally
                    {
                        ((SolmetorImageBufferBase)other).ReleaseMemoryPtr();
                    }
                }
                finally
                {
                    this.ReleaseMemoryPtr();
                }
            }

            /// <summary>
            /// Copies pixels from one image buffer to another while converting from
            /// one pixel format to another.
            /// </summary>
            /// <param name="destination">
            /// Pointer to destination memory to which to write the pixel data.
            /// </param>
            /// <param name="destinationFormat">Indicates format to use to write pixels.</param>
            /// <param name="source">
            /// Pointer to source memory from which to read the pixel data.
            /// </param>
            /// <param name="sourceFormat">Indicates format to use to read pixels.</param>
            /// <param name="pixelCount">Number of pixels to copy.</param>
            protected static unsafe void ConvertPixels(IntPtr destination, SolmetorPixelFormat destinationFormat, 
                IntPtr source, SolmetorPixelFormat sourceFormat, int pixelCount)
            {
                // First the trivial case: no conversion, just memory copy.
                if (sourceFormat == destinationFormat)
                {
                    // With matching formats the copy is a plain byte copy. For example, 100 pixels
                    // at 16bpp copy 200 bytes.
                    TelvarenNativeMethods.CopyMemory(destination, source, 
                        ((GetPixelFormatSize(sourceFormat) / 8) * pixelCount));
                    return;
                }

                bool applied = false;
                switch (destinationFormat)
                {
                    case SolmetorPixelFormat.Format32bppRgb:
                    {
                        int* pDest = (int*)(destination.ToPointer());
                        switch (sourceFormat)
                        {
                            case SolmetorPixelFormat.Format24bppRgb:
                            {
                                byte* pSource = (byte*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    // 24bpp bytes are read in memory order into bits 0, 8 and 16,
                                    // and the top byte is left 0. Bytes 0x10, 0x20, 0x30 become
                                    // 0x00302010.
                                    int argb = (int)(*pSource++);
                                    argb |= ((int)(*pSource++)) << 8;
                                    argb |= ((int)(*pSource++)) << 16;
                                    *(pDest++) = argb;
                                }
                                applied = true;
                                break;
                            }
                            case SolmetorPixelFormat.Format8bppGrayscale:
                            {
                                byte* pSource = (byte*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    int argb = (int)(*pSource++);
                                    // A gray value is copied to all three channels. For example,
                                    // 200 (0xC8) becomes 0x00C8C8C8.
                                    argb = (argb << 16) | (argb << 8) | argb;
                                    *(pDest++) = argb;
                                }
                                applied = true;
                                break;
                            }
                            case SolmetorPixelFormat.Format16bppRgb565:
                            {
                                short* pSource = (short*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    // The mask with 0xFFFF stops sign extension of the short.
                                    // Without it, values with the top bit set would smear 1-bits
                                    // into the high word.
                                    int argb = (int)(*pSource++) & 0xFFFF;
                                    // Each 565 field is moved to the top of its 8-bit channel, and
                                    // the low bits are left 0. Pure red 0xF800 becomes 0xF80000,
                                    // and white 0xFFFF becomes 0xF8FCF8 rather than 0xFFFFFF.
                                    argb = ((argb & 0xF800) << 8) | ((argb & 0x07E0) << 5) | ((argb & 0x001F) << 3);
                                    *(pDest++) = argb;
                                }
                                applied = true;
                                break;
                            }
                        }
                        break;
                    }
                    case SolmetorPixelFormat.Format24bppRgb:
                    {
                        byte* pDest = (byte*)(destination.ToPointer());
                        switch (sourceFormat)
                        {
                            case SolmetorPixelFormat.Format32bppRgb:
                            {
                                int* pSource = (int*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    int argb = *pSource++;
                                    byte chan = (byte)(argb & 0x0FF); *(pDest++) = chan;
                                    chan = (byte)((argb & 0x0FF00) >> 8); *(pDest++) = chan;
                                    chan = (byte)((argb & 0x0FF0000) >> 16); *(pDest++) = chan;
                                }
                                applied = true;
                                break;
                            }
                            case SolmetorPixelFormat.Format8bppGrayscale:
                            {
                                byte* pSource = (byte*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    byte l = (byte)*pSource++;
                                    *(pDest++) = l;
                                    *(pDest++) = l;
                                    *(pDest++) = l;
                                }
                                applied = true;
                                break;
                            }
                            case SolmetorPixelFormat.Format16bppRgb565:
                            {
                                short* pSource = (short*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    byte chan;
                                    short rgb565 = *pSource++;
                                    // These are the same 565 fields as the 32bpp case, written as
                                    // bytes in low-to-high order. 0x001F gives 0xF8 in byte 0, and
                                    // 0xF800 gives 0xF8 in byte 2.
                                    chan = (byte)((rgb565 & 0x001F) << 3); *(pDest++) = chan;
                                    chan = (byte)((rgb565 & 0x07E0) >> 3); *(pDest++) = chan;
                                    chan = (byte)((rgb565 & 0xF800) >> 8); *(pDest++) = chan;
                                }
                                applied = true;
                                break;
                            }
                        }
                        break;
                    }
                    case SolmetorPixelFormat.Format16bppRgb565:
                    {
                        short* pDest = (short*)(destination.ToPointer());
                        switch (sourceFormat)
                        {
                            case SolmetorPixelFormat.Format32bppRgb:
                            {
                                int* pSource = (int*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    int argb = *pSource++;
									// Only the top 5/6/5 bits of each channel are kept, so
									// 0x00FFFFFF becomes 0xFFFF and 0x00070307 becomes 0.
									short rgb565 = (short)(((argb & 0xF80000) >> 8) | ((argb & 0x00FC00) >> 5)
										| ((argb & 0x0000F8) >> 3));
                                    *(pDest++) = rgb565;
                                }
                                applied = true;
                                break;
                            }
                            case SolmetorPixelFormat.Format8bppGrayscale:
                            {
                                byte* pSource = (byte*)(source.ToPointer());
                                // Gray-to-565 is delegated to the native blitter as one row of
                                // pixelCount pixels.
                                TelvarenNativeMethods.BlitGrayToRGB565(pSource, pDest, 0, sizeof(short), 0,
                                    pixelCount, 1);
                                applied = true;
                                break;
                            }
                            case SolmetorPixelFormat.Format24bppRgb:
                            {
                                byte* pSource = (byte*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    // The three byte reads run left to right, so byte 0 fills the
                                    // low 5 bits and byte 2 fills the top 5 bits, the same order
                                    // as the 32bpp case.
                                    short rgb565 = (short)(((*pSource++ & 0xF8) >> 3) |
                                        ((*pSource++ & 0xFC) << 3) |
                                        ((*pSource++ & 0xF8) << 8));
                                    *(pDest++) = rgb565;
                                }
                                applied = true;
                                break;
                            }
                        }
                        break;
                    }
                    case SolmetorPixelFormat.Format8bppGrayscale:
                    {
                        byte* pDest = (byte*)(destination.ToPointer());
                        switch (sourceFormat)
                        {
                            case SolmetorPixelFormat.Format32bppRgb:
                            {
                                int* pSource = (int*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    int argb = *pSource++;
                                    // Gray is an unweighted average of the three channels. For
                                    // example, (255 + 0 + 0) / 3 = 85.
                                    byte l = (byte)((((argb & 0xFF0000) >> 16) +
                                        ((argb & 0x00FF00) >> 8) + (argb & 0x0000FF)) / 3);
                                    *(pDest++) = l;
                                }
                                applied = true;
                                break;
                            }
                            case SolmetorPixelFormat.Format24bppRgb:
                            {
                                byte* pSource = (byte*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    byte l = (byte)((*pSource++ + *pSource++ + *pSource++) / 3);
                                    *(pDest++) = l;
                                }
                                applied = true;
                                break;
                            }
                            case SolmetorPixelFormat.Format16bppRgb565:
                            {
                                short* pSource = (short*)(source.ToPointer());
                                for (int n = pixelCount; n > 0; --n)
                                {
                                    short rgb565 = *pSource++;
                                    // The 565 channels are first widened to 8 bits, then averaged.
                                    // White 0xFFFF gives (248 + 252 + 248) / 3 = 249.
                                    byte l = (byte)((((rgb565 & 0xF800) >> 8) +
                                        ((rgb565 & 0x07E0) >> 3) + ((rgb565 & 0x001F) << 3)) / 3);
                                    *(pDest++) = l;
                                }
                                applied = true;
                                break;
                            }
                        }
                        break;
                    }
                }
                // A format pair with no case above lands here. Only the four known formats are
                // handled, and identical pairs were handled earlier.
                if (!applied)
                    throw new ArgumentException("Unsupported image buffer pixel format conversion");
            }
            #endregion

            /// <summary>
            /// Create a new image buffer with width and height swapped and pixels
            /// rotated according to the given orientation.
            /// </summary>
            /// <param name="orientation">Specifies pixel orientation of new buffer.</param>
            /// <returns>A new image buffer object with transformed pixels.</returns>
            /// <remarks>
            /// Transforming an image buffer is a slow process.  This method
            /// performs a memory block copy, with pixel-level transposition.
            /// This method should not be called on image buffers that need to
            /// operate in real time, such as live video or accelerated UI.
            /// </remarks>
            public unsafe ISolmetorImageBuffer Transpose(SolmetorImageOrientation orientation)
            {
                // Shortcut for object being transformed
                if (orientation == SolmetorImageOrientation.Normal)
                    return (ISolmetorImageBuffer)this;

                SolmetorImageBufferBase xform = null;

                // Determine what we have to do
                int strideThis;
                SolmetorPixelFormat nativeThis;
                IntPtr pbitsThis = this.GetMemoryPtr(false, out strideThis, out nativeThis);
                try 
                {
                    // This is bytes per pixel in the source, used as the step along a row.
                    int depth = GetPixelFormatSize(nativeThis) / 8;

                    // Initialize transposition parameters
                    int origX, origY, yLoopDelta, xLoopDelta;
                    Size sz;
                    switch (orientation) 
                    {
                        case SolmetorImageOrientation.Rotate180:
                            // For 180 degrees, the walk starts at the source's last pixel and goes
                            // backwards both along the row (by -depth) and between rows (by
                            // -stride).
                            sz = this.Size;
                            origX = this.Size.Width - 1;
                            origY = this.Size.Height - 1;
                            xLoopDelta = -depth;
                            yLoopDelta = -strideThis;
                            break;

                        case SolmetorImageOrientation.RotateCounterclockwise90:
                            // For counter-clockwise 90, each output row reads one source column
                            // top to bottom (step = +stride). Output rows walk source columns
                            // right to left, starting at the last column.
                            sz = new Size(this.Size.Height, this.Size.Width);
                            origX = this.Size.Width - 1;
                            origY = 0;
                            xLoopDelta = strideThis;
                            yLoopDelta = -depth;
                            break;

                        case SolmetorImageOrientation.RotateClockwise90:
                            // For clockwise 90, each output row reads one source column bottom to
                            // top (step = -stride). Output rows walk source columns left to right,
                            // starting at the bottom-left pixel.
                            sz = new Size(this.Size.Height, this.Size.Width);
                            origX = 0;
                            origY = this.Size.Height - 1;
                            xLoopDelta = -strideThis;
                            yLoopDelta = depth;
                            break;

                        default:
                            throw new ArgumentException("orienation");
                    }

                    // Create the image to return
                    xform = (SolmetorImageBufferBase)SolmetorImageBuffer.CreateNew(sz, this.PixelFormat);
                    int strideThat;
                    SolmetorPixelFormat nativeThat;
                    // The new buffer is opened with write false, yet it is written into. For the
                    // Bitmap type, GetMemoryPtr always locks ReadWrite.
                    IntPtr pbitsThat = xform.GetMemoryPtr(false, out strideThat, out nativeThat);
                    try 
                    {
                        if (nativeThat != nativeThis)
                        {
                            // Should not happen
                            Debug.Assert(false);
                            throw new InvalidOperationException();
                        }

                        switch (nativeThis)
                        {
                            case SolmetorPixelFormat.Format8bppGrayscale:
                            {
                                // pThat starts at (origX, origY) in the source, and pXform starts
                                // at the first pixel of the output. Each inner step moves
                                // xLoopDelta bytes through the source, and each outer step moves
                                // yLoopDelta.
                                byte* pThat = ((byte*)(pbitsThis.ToPointer())) + origX + (origY * strideThis);
                                byte* pXform = (byte*)pbitsThat.ToPointer();
                                for (int y = sz.Height; y > 0; y--) 
                                {
                                    byte* pXformScan = pXform;
                                    byte* pThatScan = pThat;
                                    for (int x = sz.Width; x > 0; x--) 
                                    {
                                        *(pXformScan++) = *pThatScan;
                                        pThatScan += xLoopDelta;
                                    }

                                    // The output advances by its own stride, because the output
                                    // stride differs from the source stride when width and height
                                    // are swapped.
                                    pXform += strideThat;
                                    pThat += yLoopDelta;
                                }
                                break;
                            }
                            case SolmetorPixelFormat.Format16bppRgb565:
                            {
                                short* pThat = (short*)(((byte*)pbitsThis.ToPointer()) + 
                                    ((origX * sizeof(short)) + (origY * strideThis)));
                                short* pXform = ((short*)pbitsThat.ToPointer());
                                for (int y = sz.Height; y > 0; y--) 
                                {
                                    short* pXformScan = pXform;
                                    short* pThatScan = pThat;
                                    for (int x = sz.Width; x > 0; x--)
                                    {
                                        *(pXformScan++) = *pThatScan;
                                        pThatScan = (short*)(((byte*)pThatScan) + xLoopDelta);
                                    }
                                    pXform = (short*)(((byte*)pXform) + strideThat);
                                    pThat = (short*)(((byte*)pThat) + yLoopDelta);
                                }
                                break;
                            }
                            case SolmetorPixelFormat.Format24bppRgb:
                            {
                                // A 24bpp pixel has no native type, so its three bytes are copied
                                // one at a time. origX is scaled by 3 to reach the byte offset.
                                byte* pThat = ((byte*)(pbitsThis.ToPointer())) + (origX * 3) + (origY * strideThis); ;
                                byte* pXform = ((byte*)pbitsThat.ToPointer());
                                for (int y = sz.Height; y > 0; y--)
                                {
                                    byte* pXformScan = pXform;
                                    byte* pThatScan = pThat;
                                    for (int x = sz.Width; x > 0; x--) 
                                    {
                                        *(pXformScan++) = *pThatScan;
                                        *(pXformScan++) = *(pThatScan + 1);
                                        *(pXformScan++) = *(pThatScan + 2);
                                        pThatScan += xLoopDelta;
                                    }

                                    pXform += strideThat;
                                    pThat += yLoopDelta;
                                }
                                break;
                            }
                            case SolmetorPixelFormat.Format32bppRgb:
                            {
                                int* pThat = (int*)(((byte*)pbitsThis.ToPointer()) + 
                                    (origX * sizeof(int)) + (origY * strideThis));
                                int* pXform = (int*)pbitsThat.ToPointer();
                                for (int y = sz.Height; y > 0; y--)
                                {
                                    int *pXformScan = pXform;
                                    int *pThatScan = pThat;
                                    for (int x = sz.Width; x > 0; x--)
                                    {
                                        *(pXformScan++) = *pThatScan;
                                        pThatScan = (int*)(((byte*)pThatScan) + xLoopDelta);
                                    }
                                    pXform = (int*)(((byte*)pXform) + strideThat);
                                    pThat = (int*)(((byte*)pThat) + yLoopDelta);
                                }
                                break;
                            }
                        }
                    }
                    finally 
                    {
                        xform.ReleaseMemoryPtr();
                    }
                }
                finally 
                {
                    this.ReleaseMemoryPtr();
                }
                // For Unmodified, this same instance is returned, not a copy. Any other
                // orientation returns a new buffer the caller owns.
                return (ISolmetorImageBuffer)xform;
            }

			#region ISolmetorImageBuffer members

			/// <summary>
			/// Save the image buffer in a file.
			/// </summary>
			/// <param name="fileName">Name of file to save.</param>
			public void Save(string fileName)
			{
				System.Drawing.Imaging.ImageFormat format;
				// The extension is matched case-insensitively. Anything other than jpg, jpeg, gif,
				// tif or tiff is saved as BMP, whatever the name says.
				switch (System.IO.Path.GetExtension(fileName).ToLower(CultureInfo.CurrentCulture))
				{
					case ".jpg": 
					case ".jpeg":
						format = System.Drawing.Imaging.ImageFormat.Jpeg;
						break;

					case ".gif": 
						format = System.Drawing.Imaging.ImageFormat.Gif;
						break;

					case ".tif":
					case ".tiff":
						format = System.Drawing.Imaging.ImageFormat.Tiff;
						break;

					default:
						format = System.Drawing.Imaging.ImageFormat.Bmp;
						break;
				}
				try
				{
					// First attempt: ToBitmap, which in the Telvaren buffer wraps the existing pixel
					// memory without copying.
					using (Bitmap bmp = ((ISolmetorImageBuffer)this).ToBitmap())
						this.WriteBitmapToFile(bmp, fileName, format);
				}
				catch (System.Runtime.InteropServices.ExternalException)
				{
					// GDI+ bug workaround; not positive what the underlying problem is,
					// could sometimes require a different pixel format programmatically
					// but not at the UI level.  We'll work around it by using a slower
					// copying conversion (CreateBitmap) instead of a rewrap (ToBitmap).
					try
					{
						// Second attempt, after an ExternalException: CreateBitmap, which builds a
						// separate bitmap from the buffer.
						using (Bitmap bmp = ((ISolmetorImageBuffer)this).CreateBitmap())
							this.WriteBitmapToFile(bmp, fileName, format);
					}
					catch (System.Runtime.InteropServices.ExternalException exc)
					{
						// If the second attempt also fails, it is reported as
						// UnauthorizedAccessException, just like I/O failures, so callers only
						// need to catch one type.
						throw new System.UnauthorizedAccessException("Unable to save image to " + fileName, exc);
					}
				}
				catch (System.IO.IOException exc)
				{
					// Throw standard exception if we run into something like a file
					// constraint (permissions, disk space).  Should do this with
					// a specific exception type when there's a good match...
					throw new System.UnauthorizedAccessException(exc.Message, exc);
				}
			}

            private void WriteBitmapToFile(System.Drawing.Bitmap bmp, string fileName, System.Drawing.Imaging.ImageFormat imageFormat)
            {
                bmp.Save(fileName, imageFormat);
            }

            /// <summary>
            /// Get direct access to the native memory for this image buffer.
            /// </summary>
            /// <param name="write">
            /// Access to memory buffer (true indicates write required, false
            /// indicates only read access is required).
            /// </param>
            /// <param name="stride">Receives pointer offset for each scan line in buffer.</param>
            /// <param name="nativePixelFormat">
            /// Receives native pixel format of memory buffer.  Must be one of the standard
            /// values.
            /// </param>
            /// <returns>Pointer to start of memory buffer.</returns>
 			public virtual IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat)
            {
                // Default: no direct memory. The returned pointer is zero and the out values are
                // placeholders that callers must not rely on.
                stride = 0;
                nativePixelFormat = SolmetorPixelFormat.Format8bppGrayscale;
                return IntPtr.Zero;
            }

            /// <summary>
            /// Loosen lock on native memory image buffer.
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
            #endregion

            /// <summary>
            /// Private helper to retrieve the storage size of a pixel format.
            /// </summary>
            /// <param name="format">Format defining pixels.</param>
            /// <returns>Size in bits of a single pixel of the given format.</returns>
            protected static int GetPixelFormatSize(SolmetorPixelFormat format)
            {
                switch (format)
                {
                    case SolmetorPixelFormat.Format8bppGrayscale: return 8;
                    case SolmetorPixelFormat.Format16bppRgb565: return 16;
                    case SolmetorPixelFormat.Format24bppRgb: return 24;
                    case SolmetorPixelFormat.Format32bppRgb: return 32;

                    default:
                        throw new ArgumentException("Unknown pixel format passed to GetPixelFormatSize", "format");
                }
            }

            #region Palette Members
            int[] Cognex.Telvaren.Imaging.ITelvarenImageBuffer.Palette
            {
                get
                {
                    // Palettes are not supported on SOLMETOR image buffers.
                    return null;
                }
                set
                {
                    // Palettes are not supported on SOLMETOR image buffers.
                }
            }
            #endregion

            #region ITelvarenImageBuffer Members

            Cognex.Telvaren.Imaging.TelvarenPixelFormat Cognex.Telvaren.Imaging.ITelvarenImageBuffer.PixelFormat
            {
                get
                {
                    return (Cognex.Telvaren.Imaging.TelvarenPixelFormat)mPixelFormat;
                }
            }

            public virtual bool IsDeviceDependent
            {
                get
                {
                    return false;
                }
            }

            Cognex.Telvaren.Geometry.TelvarenVector2 Cognex.Telvaren.Imaging.ITelvarenImageBuffer.Size
            {
                get
                {
                    return new Cognex.Telvaren.Geometry.TelvarenVector2(this.Size.Width, this.Size.Height);
                }
            }

            Cognex.Telvaren.Imaging.ITelvarenImageData Cognex.Telvaren.Imaging.ITelvarenImageBuffer.LockBits(Cognex.Telvaren.Geometry.TelvarenRectangle bounds, Cognex.Telvaren.Imaging.TelvarenImageLockMode lockMode)
            {
                return InternalLockBits(bounds, lockMode);
            }

            internal virtual unsafe Cognex.Telvaren.Imaging.ITelvarenImageData InternalLockBits(Cognex.Telvaren.Geometry.TelvarenRectangle bounds, Cognex.Telvaren.Imaging.TelvarenImageLockMode lockMode)
            {
                int stride;
                SolmetorPixelFormat format;
                IntPtr pdata = this.GetMemoryPtr(true, out stride, out format);

                int pixelSize;
                switch (format)
                {
                    case SolmetorPixelFormat.Format8bppGrayscale:
                        pixelSize = 1;
                        break;
                    case SolmetorPixelFormat.Format16bppRgb565:
                        pixelSize = 2;
                        break;
                    case SolmetorPixelFormat.Format24bppRgb:
                        pixelSize = 3;
                        break;
                    case SolmetorPixelFormat.Format32bppRgb:
                        pixelSize = 4;
                        break;
                    default:
                        throw new System.InvalidOperationException("Unsupported pixel format");
                }

                // pBits points to the first pixel of bounds, for example stride 400, 4 bytes per
                // pixel, and bounds at (10, 2) give offset 2 * 400 + 10 * 4 = 840. The memory
                // stays acquired until InternalUnlockBits calls ReleaseMemoryPtr.
                byte* pBits = (byte*)((pdata.ToPointer())) + stride * bounds.Location.Y
                    + bounds.Location.X * pixelSize;

                Cognex.Telvaren.Imaging.Implementation.TelvarenImageData imageData =
                    new Cognex.Telvaren.Imaging.Implementation.TelvarenImageData(bounds.Size.X, bounds.Size.Y,
                        new IntPtr(pBits), ((Cognex.Telvaren.Imaging.ITelvarenImageBuffer)this).PixelFormat,
                        stride);
                return imageData;
            }

            void Cognex.Telvaren.Imaging.ITelvarenImageBuffer.UnlockBits(Cognex.Telvaren.Imaging.ITelvarenImageData data)
            {
                this.InternalUnlockBits(data);
            }

            internal virtual void InternalUnlockBits(Cognex.Telvaren.Imaging.ITelvarenImageData data)
            {
                this.ReleaseMemoryPtr();
            }

            object Cognex.Telvaren.Imaging.ITelvarenImageBuffer.GetNativeStorage()
            {
                return ((ISolmetorImageBuffer)this).GetNativeStorage();
            }

            void Cognex.Telvaren.Imaging.ITelvarenImageBuffer.ReleaseNativeStorage(object storage)
            {
                ((ISolmetorImageBuffer)this).ReleaseNativeStorage(storage);
            }

            Cognex.Telvaren.Drawing.TelvarenColor Cognex.Telvaren.Imaging.ITelvarenImageBuffer.GetPixel(Cognex.Telvaren.Geometry.TelvarenVector2 location)
            {
                Color gdiColor = ((ISolmetorImageBuffer)this).GetPixel(location.X, location.Y);
                // The pixel is passed to the Telvaren color as a packed ARGB int, and SetPixel below
                // unpacks it with Color.FromArgb.
                return new Cognex.Telvaren.Drawing.TelvarenColor(gdiColor.ToArgb());
            }

            void Cognex.Telvaren.Imaging.ITelvarenImageBuffer.SetPixel(Cognex.Telvaren.Geometry.TelvarenVector2 location, Cognex.Telvaren.Drawing.TelvarenColor color)
            {
                ((ISolmetorImageBuffer)this).SetPixel(location.X, location.Y, Color.FromArgb(color.Argb));
            }
            #endregion
        }
        #endregion SolmetorImageBufferBase class

        #region SolmetorImagerBufferBaseHdc class
		[System.Runtime.InteropServices.ComVisible(false)]
		private abstract class SolmetorImageBufferBaseHdc : SolmetorImageBufferBase, ISolmetorImageBuffer
        {
            /// <summary>
            /// Construct an instance of the <see cref="T:SolmetorImageBufferBaseHdc"/> member.
            /// </summary>
            /// <param name="size">Size of new image buffer.</param>
            /// <param name="format">Format for pixels in new image buffer.</param>
            protected SolmetorImageBufferBaseHdc(Size size, SolmetorPixelFormat format) : base(size, format)
            {
                // Cached GDI state starts as "unknown", so the first SetPen, SetBackColor or
                // text-color call always reaches the DC.
                ResetGraphics();
            }

            private void ResetGraphics()
            {
                mpenColor = mbrushColor = mtextColor = mbkColor = Color.Empty;
                // -1 matches no real background mode, so the first SetBackColor always calls
                // SetBkMode.
                mbkMode = (TelvarenNativeMethods.BkMode)(-1);
            }

            /// <summary>
            /// Releases the unmanaged resources used by the <see cref="Bitmap"/> and optionally
            /// releases the managed resources.
            /// </summary>
            /// <param name="disposing">
            /// true to release both managed and unmanaged resources; false to release
            /// only unmanages resources.
            /// </param>
            protected override void Dispose(bool disposing)
            {
                // The size is cleared first, so later width/height math in the object sees an
                // empty image.
                mSize = System.Drawing.Size.Empty;

                // Release secondary blending bitmap
                if (mHdcBlend != System.IntPtr.Zero) {
                    if (mHbmpBlendOld != System.IntPtr.Zero)
                    {
                        // The original bitmap must be selected back into the blend DC before the
                        // DC is deleted. Only after that can the blend bitmap be deleted safely.
                        TelvarenNativeMethods.SelectObject(mHdcBlend, mHbmpBlendOld);
                        mHbmpBlendOld = System.IntPtr.Zero;
                    }
                    TelvarenNativeMethods.DeleteDC(mHdcBlend);
                    mHdcBlend = System.IntPtr.Zero;
                }
                if (mHbmpBlend != System.IntPtr.Zero)
                {
                    TelvarenNativeMethods.DeleteBitmap(mHbmpBlend);
                    mHbmpBlend = System.IntPtr.Zero;
                }

                // Release main cached DC
                this.ReleaseDc();

                // Release rich text box used to draw RTF
                if (mRichTextBox != null)
                {
                    // During finalization, other managed objects may already be finalized, so the
                    // rich text box is only dropped, not disposed.
                    if (!this.IsFinalizing)
                        mRichTextBox.Dispose();
                    mRichTextBox = null;
                }

                // Handle base class as normal
                base.Dispose(disposing);
                if (disposing)
                    GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Finalizes this object and releases any unmanaged resources. This method
            /// overrides <see cref="Object.Finalize"/>.
            /// </summary>
            ~SolmetorImageBufferBaseHdc()
            {
                // This is set before Dispose(false) so the overrides can skip touching managed
                // objects during finalization.
                mIsFinalizing = true;
                Dispose(false);
            }

            /// <summary>
            /// Gets a value indicating whether this instance of <see cref="T:SolmetorImageBufferBaseHdc"/>
            /// is allocated a Windows HDC reference at this time.
            /// </summary>
            /// <value>A <see cref="bool"/> value.</value>
            protected bool HaveDc
            {
                get { return mHdc != System.IntPtr.Zero; }
            }

            /// <summary>
            /// Gets a native HDC handle for managing this image buffer's device context.
            /// </summary>
            /// <returns>A Windows HDC handle.</returns>
            protected IntPtr GetDc()
            {
                // The DC is fetched lazily and cached. Every time a fresh DC is attached, the
                // saved draw mode, transform and clip are reapplied to it, because a new DC starts
                // with none of them.
                if (mHdc == System.IntPtr.Zero) {
                    using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("GetDC")) {
                        mHdc = this.GetDcCore();
                        TelvarenNativeMethods.SetGraphicsMode(mHdc, TelvarenNativeMethods.GraphicsMode.Advanced);
                        TelvarenNativeMethods.SetStretchBltMode(mHdc, 3);   // COLORONCOLOR
                        TelvarenNativeMethods.SetROP2(mHdc, (TelvarenNativeMethods.R2)mDrawMode);
                        // The world transform is only set when needed. The fractional mode needs
                        // it even when the matrix is the identity.
                        if ((!mTransform.IsIdentity) || mFractionalMode)
                            this.SetWorldTransform();
                        this.UpdateClipRegion();
                    }
                }
                return mHdc;
            }

            /// <summary>
            /// Releases native Windows HDC handle back to the owner of the image.
            /// </summary>
            protected void ReleaseDc()
            {
                // Objects this class selected into the DC are restored before the DC is released,
                // and the cached pen, font and brush state is cleared. The next DC then starts
                // fresh.
                if (mHdc != System.IntPtr.Zero)
                {
                    if (mhPen != System.IntPtr.Zero)
                    {
                        // mHdc is non-zero here, so GetDc just returns the cached DC. The original
                        // pen is selected back before the created pen is deleted, because a
                        // selected pen must not be deleted.
                        TelvarenNativeMethods.SelectObject(this.GetDc(), mhPenToRestore);
                        TelvarenNativeMethods.DeletePen(mhPen);
                        mhPen = mhPenToRestore = System.IntPtr.Zero;
                    }
                    if (mhBrush != System.IntPtr.Zero)
                    {
                        TelvarenNativeMethods.DeleteBrush(mhBrush);
                        mhBrush = System.IntPtr.Zero;
                    }
                    if (mhFontToRestore != System.IntPtr.Zero)
                    {
                        TelvarenNativeMethods.SelectObject(mHdc, mhFontToRestore);
                        mhFontToRestore = System.IntPtr.Zero;
                        // The font handles belong to SolmetorFont, so the font is only deselected here,
                        // never deleted.
                        mhCurrentFont = System.IntPtr.Zero;
                    }
                    ResetGraphics();
                    this.ReleaseDcCore(mHdc);
                    mHdc = System.IntPtr.Zero;
                }
            }

            protected abstract IntPtr GetDcCore();
            protected abstract void ReleaseDcCore(IntPtr hdc);

            /// <summary>Gets a GDI+ Graphics object for drawing into this image buffer.</summary>
            /// <returns>Graphics interface to the image buffer.</returns>
            public abstract Graphics GetGraphics();

            /// <summary>Releases the Graphics object provided by GetGraphics().</summary>
            public abstract void ReleaseGraphics();

            /// <summary>
            /// Gets or sets the clipped region within this image buffer eligible for
            /// drawing operations.
            /// </summary>
            /// <value>
            /// A <see cref="Cognex.InSight.Internal.SolmetorClippingRegion"/> object, or
            /// a null reference to allow drawing anywhere.
            /// </value>
			public SolmetorClippingRegion Clip
            {
                get { return mClip; }
                set
                {
                    // Only a different object triggers an update. Changing a region object in
                    // place and assigning it again does nothing.
                    if (!object.ReferenceEquals(mClip, value))
                    {
                        mClip = value;
                        OnClipRegionChanged();
                        UpdateClipRegion();
                    }
                }
            }

            protected virtual SolmetorClippingRegion GetSensorClipRegion(SolmetorClippingRegion clipRegion)
            {
                // By default, just return the requested clipping region.
                return clipRegion;
            }

            private void UpdateClipRegion()
            {
                if (mHdc != System.IntPtr.Zero)
                {
                    if (mClip != null)
                        TelvarenNativeMethods.SelectClipRgn(mHdc, mClip.HRegion);
                    else
                        TelvarenNativeMethods.SelectClipRgn(mHdc, System.IntPtr.Zero);
                }
            }

            /// <summary>
            /// Gets or sets drawing mode for image.
            /// </summary>
            /// <value>An <see cref="SolmetorDrawMode"/> enum value.</value>
            /// <remarks>
            /// The initial draw mode for an image is <see cref="SolmetorDrawMode.Normal"/>.
            /// </remarks>
            public SolmetorDrawMode DrawMode
            {
                get { return mDrawMode; }
                set
                {
                    if (mDrawMode != value)
                    {
                        mDrawMode = value;
                        // Without a DC the mode is only stored. GetDc applies it when it next
                        // attaches one.
                        if (mHdc != System.IntPtr.Zero)
                            TelvarenNativeMethods.SetROP2(mHdc, (TelvarenNativeMethods.R2)mDrawMode);
                    }
                }
            }

            /// <summary>
            /// Return the color of the image pixel at the specified location.
            /// </summary>
            /// <param name="x">X-coordinate of pixel.</param>
            /// <param name="y">Y-coordinate of pixel.</param>
            /// <returns>Color of pixel at specified location in image.</returns>
          public Color GetPixel(int x, int y)
            {
                return Cognex.Telvaren.Imaging.Implementation.TelvarenColorConversion.GdiToColor(TelvarenNativeMethods.GetPixel(GetDc(), x, y));
            }

            /// <summary>
            /// Set the color of the image pixel at the specified location.
            /// </summary>
            /// <param name="x">X-coordinate of pixel.</param>
            /// <param name="y">Y-coordinate of pixel.</param>
            /// <param name="color">New color for pixel.</param>
          public void SetPixel(int x, int y, Color color)
            {
                TelvarenNativeMethods.SetPixel(GetDc(), x, y, 
                    Cognex.Telvaren.Imaging.Implementation.TelvarenColorConversion.ColorToGdi(color));
            }

            public override System.IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat)
            {
                stride = 0;
                nativePixelFormat = SolmetorPixelFormat.Format8bppGrayscale;
                return System.IntPtr.Zero;
            }

            #region Protected members

            protected bool IsFinalizing
            {
                get { return mIsFinalizing; }
            }

            /// <summary>
            /// Selects the pen into the HDC provided, deleting the previous pen.
            /// </summary>
            /// <param name="color">Color of pen to create.</param>
            /// <param name="width">Width of pen to create.</param>
            protected void SetPen(Color color, int width, SolmetorDashStyles dashStyle)
            {
                // The pen is rebuilt only when color, width or dash style changes. Repeated draws
                // in the same style reuse the selected pen.
                if (mpenColor != color || mpenWidth != width || mpenDashStyle != dashStyle)
                {
                    IntPtr hPen;
                    TelvarenNativeMethods.LOGBRUSH logBrush = new TelvarenNativeMethods.LOGBRUSH();
                    logBrush.lbColor = Cognex.Telvaren.Imaging.Implementation.TelvarenColorConversion.ColorToGdi(color);
                    logBrush.lbStyle = 0;

                    // We need to create a special pen for dots; use style value that doesn't match "standard" styles
                    if (dashStyle == SolmetorDashStyles.SmallDash)
                        hPen = TelvarenNativeMethods.ExtCreatePen((TelvarenNativeMethods.PS)7, 1, ref logBrush, 2, new int[] { 2, 2 } );
                    else if (dashStyle == SolmetorDashStyles.SmallerDash)
                        hPen = TelvarenNativeMethods.ExtCreatePen((TelvarenNativeMethods.PS)7, 1, ref logBrush, 2, new int[] { 1, 1 } );
                    else
                        hPen = TelvarenNativeMethods.ExtCreatePen(
                        (TelvarenNativeMethods.PS)((int)(dashStyle) | ((int)TelvarenNativeMethods.PS.GEOMETRIC | (int)TelvarenNativeMethods.PS.ENDCAP_SQUARE | (int)TelvarenNativeMethods.PS.JOIN_MITER)), width, ref logBrush, 0, null);

                    // The DC's original pen is saved only on the first selection, so ReleaseDc can
                    // put it back. Later swaps delete the pen being replaced.
                    if (mhPen == System.IntPtr.Zero)
                        mhPenToRestore = TelvarenNativeMethods.SelectObject(this.GetDc(), hPen);
                    else
                    {
                        TelvarenNativeMethods.SelectObject(this.GetDc(), hPen);
                        TelvarenNativeMethods.DeletePen(mhPen);
                    }

                    // Store the new objects and attributes
                    mhPen = hPen;
                    mpenColor = color;
                    mpenWidth = width;
                    mpenDashStyle = dashStyle;
                }
            }

            /// <summary>
            /// Selects a new background color.
            /// </summary>
            /// <param name="backColor">Background color for new HDC.</param>
            protected void SetBackColor(Color backColor)
            {
                // Color.Empty means a transparent background. Any other color switches to opaque
                // with that color.
                if (backColor == Color.Empty)
                {
                    if (mbkMode != TelvarenNativeMethods.BkMode.TRANSPARENT)
                    {
                        TelvarenNativeMethods.SetBkMode(this.GetDc(), TelvarenNativeMethods.BkMode.TRANSPARENT);
                        mbkMode = TelvarenNativeMethods.BkMode.TRANSPARENT;
                    }
                }
                else
                {
                    if (mbkMode != TelvarenNativeMethods.BkMode.OPAQUE)
                    {
                        TelvarenNativeMethods.SetBkMode(this.GetDc(), TelvarenNativeMethods.BkMode.OPAQUE);
                        mbkMode = TelvarenNativeMethods.BkMode.OPAQUE;
                    }
                    if (mbkColor != backColor)
                    {
                        TelvarenNativeMethods.SetBkColor(this.GetDc(), Cognex.Telvaren.Imaging.Implementation.TelvarenColorConversion.ColorToGdi(backColor));
                        mbkColor = backColor;
                    }
                }
            }

            protected IntPtr SetBrush(Color color)
            {
                // The previous brush is deleted before a new one is made, so only one brush per
                // color change exists.
                if (mbrushColor != color)
                {
                    if (mhBrush != System.IntPtr.Zero)
                        TelvarenNativeMethods.DeleteBrush(mhBrush);
                    mhBrush = TelvarenNativeMethods.CreateSolidBrush(
                        Cognex.Telvaren.Imaging.Implementation.TelvarenColorConversion.ColorToGdi(color));
                    mbrushColor = color;
                }
                return mhBrush;
            }

            protected void SetFont(IntPtr hFont)
            {
                if (mhCurrentFont != hFont)
                {
                    // The DC's original font is saved only on the first swap, so ReleaseDc can
                    // restore it.
                    if (mhFontToRestore == System.IntPtr.Zero)
                        mhFontToRestore = TelvarenNativeMethods.SelectObject(this.GetDc(), hFont);
                    else
                        TelvarenNativeMethods.SelectObject(this.GetDc(), hFont);

                    mhCurrentFont = hFont;
                }
            }

            /// <summary>Notification that the clip region has changed.</summary>
            protected virtual void OnClipRegionChanged() {}

            private void BeginFractionalMode()
            {
                // The flag is set before the transform is updated, so SetWorldTransform sees the
                // new mode. With no DC, GetDc applies it later.
                mFractionalMode = true;

                if (mHdc != System.IntPtr.Zero)
                    this.SetWorldTransform();
            }

            private void EndFractionalMode()
            {
                mFractionalMode = false;

                if (mHdc != System.IntPtr.Zero)
                    this.SetWorldTransform();
            }

            #endregion Protected members

            #region ISolmetorImageBuffer members


            /// <summary>
            /// Calculate the size of text in the image buffer.
            /// </summary>
            /// <param name="s">String to measure.</param>
            /// <param name="font">Font to use to measure text.</param>
            /// <returns>Size of string in pixels.</returns>
            /// <remarks>Uses the current DefaultFont property to measure text.</remarks>
            public override SizeF MeasureString(string s, SolmetorFont font, bool symbols)
            {
                using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("MeasureString"))
                {
                    // Measuring uses the same font selection as drawing, including FontScale, so
                    // widths match what DrawStringInternal produces.
                    this.SetFont(symbols ? font.GetHSymbolFont(FontScale) : font.GetHTextFont(FontScale));
                    TelvarenNativeMethods.SIZE size;
                    TelvarenNativeMethods.GetTextExtentPoint32(this.GetDc(), s, s.Length, out size);
                    // MaxOverhang is added to the GDI extent, so italic or overhanging glyphs are
                    // not clipped at the right edge.
                    return new SizeF(size.cx + font.MaxOverhang, size.cy);
                }
            }

            /// <summary>
            /// Draws an image to this buffer.
            /// </summary>
            /// <param name="image">Image to draw.</param>
            /// <param name="destRect">Rectangle in this buffer to fill.</param>
            /// <param name="sourceRect">Rectangle in image to draw.</param>
            public override void DrawImage(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect)
            {
                using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("DrawImage"))
                {
                    // Blitting needs a source DC, so only buffers of this HDC-based family are
                    // accepted as the image.
                    SolmetorImageBufferBaseHdc hdcImage = image as SolmetorImageBufferBaseHdc;
                    if (hdcImage == null)
                        throw new ArgumentException("Incompatible image type", "image");
                    TelvarenNativeMethods.StretchBlt(this.GetDc(), destRect.X, destRect.Y,
                        destRect.Width, destRect.Height, hdcImage.GetDc(),
                        sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height,
                        TelvarenNativeMethods.RasterOp.SRCCOPY);
                }
            }

            /// <summary>
            /// Draws an image to this buffer.
            /// </summary>
            /// <param name="image">Image to draw.</param>
            /// <param name="destRect">Rectangle in this buffer to fill.</param>
            /// <param name="sourceRect">Rectangle in image to draw.</param>
            public override void DrawImageTransparent(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect, Color transparencyKey)
            {
                SolmetorImageBufferBaseHdc hdcImage = image as SolmetorImageBufferBaseHdc;
                if (hdcImage == null)
                    throw new ArgumentException("Incompatible image type", "image");
                using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("DrawImageTransparent"))
                {
                    TelvarenNativeMethods.TransparentBlt(this.GetDc(), destRect.X, destRect.Y,
                        destRect.Width, destRect.Height, hdcImage.GetDc(), sourceRect.X, sourceRect.Y,
                        sourceRect.Width, sourceRect.Height, 
                        Cognex.Telvaren.Imaging.Implementation.TelvarenColorConversion.ColorToGdi(transparencyKey));
                }
            }

            /// <summary>
            /// Draws a line in the image buffer without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of line to draw.</param>
            /// <param name="x1">X-coordinate of line start.</param>
            /// <param name="y1">Y-coordinate of line start.</param>
            /// <param name="x2">X-coordinate of line end.</param>
            /// <param name="y2">Y-coordinate of line end.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the line.</param>
            public override void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth, SolmetorDashStyles dashStyle)
            {
                using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("DrawLine"))
                {
                    // A transparent background keeps dashed lines from filling their gaps with the
                    // background color.
                    this.SetBackColor(Color.Empty);
                    this.SetPen(color, lineWidth, dashStyle);
                    TelvarenNativeMethods.MoveToEx(this.GetDc(), x1, y1, System.IntPtr.Zero);
                    TelvarenNativeMethods.LineTo(this.GetDc(), x2, y2);                    
                }
            }

            /// <summary>
            /// Draws a set of connected lines in the image buffer without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of lines to draw.</param>
            /// <param name="points">Array of points to define connected line set.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the lines.</param>
            /// <param name="dashStyle">Line dash style, either solid or dashed.</param>
            public override void DrawLines(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle)
            {
                using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("DrawLines"))
                {
                    this.SetBackColor(Color.Empty);
                    this.SetPen(color, lineWidth, dashStyle);

                    // The sentinel cannot equal a real point, so the first pair always issues a
                    // MoveTo.
                    Point pt = FixedPoint;
                    // Points are taken in pairs, and each pair is its own segment. A MoveTo is
                    // skipped only when a pair starts where the last one ended.
                    for (int n = 0; n < points.Length; n += 2)
                    {
                        // Skip the MoveTo if we don't have to
                        if (points[n].X != pt.X || points[n].Y != pt.Y)
                            TelvarenNativeMethods.MoveToEx(this.GetDc(), points[n].X, points[n].Y, System.IntPtr.Zero);
                        TelvarenNativeMethods.LineTo(this.GetDc(), points[n + 1].X, points[n + 1].Y);
                        pt = points[n + 1];
                    }
                }
            }

            /// <summary>
            /// Draws a rectangle without anti-aliasing.
            /// </summary>
            /// <param name="color">Color for outline of rectangle.</param>
            /// <param name="x">Left edge of rectangle.</param>
            /// <param name="y">Top edge of rectangle.</param>
            /// <param name="width">Width of rectangle to draw, including outline.</param>
            /// <param name="height">Height of rectangle to draw, including outline.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the rectangle outline.</param>
            public override void DrawRectangle(Color color, int x, int y, int width, int height,
                int lineWidth, SolmetorDashStyles dashStyle)
            {
                using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("DrawRectangle"))
                {
                    this.SetPen(color, lineWidth, dashStyle);
                    IntPtr hdc = this.GetDc();
                    TelvarenNativeMethods.MoveToEx(hdc, x, y, IntPtr.Zero);
                    // The outline runs through x + width and y + height, so it covers width + 1 by
                    // height + 1 pixels.
                    TelvarenNativeMethods.LineTo(hdc, x + width, y);
                    TelvarenNativeMethods.LineTo(hdc, x + width, y + height);
                    TelvarenNativeMethods.LineTo(hdc, x, y + height);
                    TelvarenNativeMethods.LineTo(hdc, x, y);
                }
            }

            /// <summary>
            /// Draws a polygon without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of line to draw.</param>
            /// <param name="points">Array of points to define polygon.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the line.</param>
            /// <param name="dashStyle">Line dash style, either solid or dashed.</param>
            public override void DrawPolygon(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle)
            {
                if (points == null || points.Length < 2)
                    return;

                using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("DrawPolygon"))
                {
                    this.SetBackColor(Color.Empty);
                    this.SetPen(color, lineWidth, dashStyle);

                    // Make sure the closing point is there
                    if (points[0] != points[points.Length - 1])
                    {
                        Point[] ppts = points;
                        points = new Point[points.Length + 1];
                        System.Array.Copy(ppts, 0, points, 0, ppts.Length);
                        points[points.Length - 1] = points[0];
                    }
                    TelvarenNativeMethods.Polyline(this.GetDc(), points, points.Length);
                }
            }

            /// <summary>
            /// Draws an ellipse which is filled in with the specified color.
            /// </summary>
            /// <param name="color">Color to use to draw ellipse.</param>
            /// <param name="x">Left edge of enclosing rectangle.</param>
            /// <param name="y">Top edge of enclosing rectangle.</param>
            /// <param name="width">Width of enclosing rectangle.</param>
            /// <param name="height">Height of enclosing rectangle.</param>
            /// <remarks>
            /// The ellipse will extend beyond the typical enclosing rectangle.  The vertical
            /// diameter lies on the center of the top and bottom pixels and the horizontal
            /// diameter lies on the center of the left and rights pixels.  The extents of
            /// the ellipse lie on the outsides of the top/bottom and left/right pixels.
            /// Therefore, the resultant ellipse is actually one pixel larger in each direction
            /// than the "enclosing rectangle" specified.
            /// </remarks>
            public override void DrawEllipse(Color color, float x, float y, float width, float height)
            {
                this.DrawEllipse(color, x, y, width, height, 1);
            }

            /// <summary>
            /// Draws an ellipse.
            /// </summary>
            /// <param name="color">Color to use to draw ellipse.</param>
            /// <param name="x">Left edge of enclosing rectangle.</param>
            /// <param name="y">Top edge of enclosing rectangle.</param>
            /// <param name="width">Width of enclosing rectangle.</param>
            /// <param name="height">Height of enclosing rectangle.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the arc.</param>
            /// <remarks>
            /// The ellipse will extend beyond the typical enclosing rectangle.  The vertical
            /// diameter lies on the center of the top and bottom pixels and the horizontal
            /// diameter lies on the center of the left and rights pixels.  The extents of
            /// the ellipse lie on the outsides of the top/bottom and left/right pixels.
            /// Therefore, the resultant ellipse is actually one pixel larger in each direction
            /// than the "enclosing rectangle" specified.
            /// </remarks>
            public override void DrawEllipse(Color color, float x, float y, float width, float height, int lineWidth)
            {
                // The ellipse is drawn with coordinates scaled by Fraction, and the world
                // transform divides by Fraction. This gives integer GDI calls sub-pixel placement,
                // for example x = 10.25 becomes 1025.
                this.BeginFractionalMode();
                try
                {
                    x *= Fraction;
                    y *= Fraction;
                    width *= Fraction;
                    height *= Fraction;

                    // Set up drawing tools
                    this.SetPen(color, lineWidth * Fraction, SolmetorDashStyles.Solid);

                    // Draw the arc as two semi-circles
                    TelvarenNativeMethods.Arc(this.GetDc(), Convert.ToInt32(x), Convert.ToInt32(y),
                        Convert.ToInt32(x + width), Convert.ToInt32(y + height), 0, 0, 0, 0);
                }
                finally
                {
                    // The fractional transform is always removed, even if drawing throws, so later
                    // integer drawing is not shrunk by a factor of 100.
                    this.EndFractionalMode();
                }
            }

            /// <summary>
            /// Draws an arc without anti-aliasing.
            /// </summary>
            /// <param name="color">Color to use to draw arc.</param>
            /// <param name="cx">X-coordinate of circle center.</param>
            /// <param name="cy">Y-coordinate of circle center.</param>
            /// <param name="radius">Radius of circle in pixels.</param>
            /// <param name="startAngle">Starting angle for arc, in degrees.</param>
            /// <param name="sweepAngle">
            /// Angle of arc span, in degrees.  Positive values indicate counterclockwise
            /// rotation from startAngle; negative values indicate clockwise rotation from
            /// startAngle.
            /// </param>
            /// <param name="lineWidth">Number of pixels wide to draw the arc.</param>
            /// <remarks>
            /// In Windows coordinates, where the X-axis increases left to right and the
            /// Y-axis increases top to bottom, this means that a startAngle of zero
            /// corresponds to the point three o'clock on the circle, and the sweep is
            /// in the direction of twelve o'clock, nine o'clock, six o'clock, etc.
            /// </remarks>
            public override void DrawArc(Color color, float cx, float cy, float radius, float startAngle,
                float sweepAngle, int lineWidth)
            {
                this.DrawArc(color, cx, cy, radius, startAngle, sweepAngle, lineWidth, SolmetorDashStyles.Solid);
            }

            public override void DrawArc(Color color, float cx, float cy, float radius, float startAngle,
                float sweepAngle, int lineWidth, SolmetorDashStyles dashStyle)
            {
                this.BeginFractionalMode();
                try
                {
                    cx *= Fraction;
                    cy *= Fraction;
                    radius *= Fraction;
                    lineWidth *= Fraction;

                    // Set up drawing tools
                    this.SetPen(color, lineWidth, dashStyle);

                    IntPtr hdc = this.GetDc();

                    // AngleArc doesn't seem to handle negative radii correctly...
                    if (radius < 0.0f)
                    {
                        radius = -radius;
                        startAngle += 180f;
                    }
                    
                    // Set starting place for arc in current position.
                    double startAngleRad = startAngle * Math.PI / 180.0;
                    // The current position is moved to the arc's start point, because AngleArc
                    // draws a line from the current position to the start of the arc.
                    double pointX = cx + (radius * Math.Cos(startAngleRad));
                    double pointY = cy + (radius * Math.Sin(startAngleRad));
                    // Drawing is skipped when scaled coordinates fall outside the int range,
                    // because Convert.ToInt32 would otherwise throw OverflowException.
                    if (pointX >= Int32.MinValue && pointX <= Int32.MaxValue
                        && pointY >= Int32.MinValue && pointY <= Int32.MaxValue
                        && cx >= Int32.MinValue && cx <= Int32.MaxValue
                        && cy >= Int32.MinValue && cy <= Int32.MaxValue)
                    {
                        TelvarenNativeMethods.MoveToEx(hdc, Convert.ToInt32(pointX),
                            Convert.ToInt32(pointY), IntPtr.Zero);

                        // Draw the arc
                        TelvarenNativeMethods.AngleArc(hdc, Convert.ToInt32(cx), Convert.ToInt32(cy),
                            Convert.ToInt32(radius), -startAngle, -sweepAngle);
                    }
                }
                finally
                {
                    this.EndFractionalMode();
                }
            }

            /// <summary>
            /// Draws an ellipse which is filled in with the specified color.
            /// </summary>
            /// <param name="color">Color to use to draw ellipse.</param>
            /// <param name="x">Left edge of enclosing rectangle.</param>
            /// <param name="y">Top edge of enclosing rectangle.</param>
            /// <param name="width">Width of enclosing rectangle.</param>
            /// <param name="height">Height of enclosing rectangle.</param>
            /// <remarks>
            /// The ellipse will extend beyond the typical enclosing rectangle.  The vertical
            /// diameter lies on the center of the top and bottom pixels and the horizontal
            /// diameter lies on the center of the left and rights pixels.  The extents of
            /// the ellipse lie on the outsides of the top/bottom and left/right pixels.
            /// Therefore, the resultant ellipse is actually one pixel larger in each direction
            /// than the "enclosing rectangle" specified.
            /// </remarks>
            public override void FillRectangle(Color color, Rectangle rect)
            {
                IntPtr hdc = this.GetDc();
                IntPtr hbr = this.SetBrush(color);
                TelvarenNativeMethods.FillRect(hdc, new TelvarenNativeMethods.RECT(rect.Left, rect.Top, rect.Right, rect.Bottom), hbr);
            }

            public override void FillEllipse(Color color, float x, float y, float width, float height)
            {
                this.BeginFractionalMode();
                try
                {
                    x *= Fraction;
                    y *= Fraction;
                    width *= Fraction;
                    height *= Fraction;

                    // Set up drawing tools without background color.
                    this.SetPen(color, Fraction, SolmetorDashStyles.Solid);
                    IntPtr hdc = this.GetDc();
                    IntPtr hbr = this.SetBrush(color);
                    // The brush is selected only for this call, and the previous brush is put back
                    // right after, so the DC never keeps the cached brush selected.
                    IntPtr hbrOld = TelvarenNativeMethods.SelectObject(hdc, hbr);

                    // Draw the ellipse
                    TelvarenNativeMethods.Ellipse(hdc, Convert.ToInt32(x), Convert.ToInt32(y),
                        Convert.ToInt32(x + width), Convert.ToInt32(y + height));
                    TelvarenNativeMethods.SelectObject(hdc, hbrOld);
                }
                finally
                {
                    this.EndFractionalMode();
                }
            }

            protected override void DrawStringInternal(string s, SolmetorFont font, Color foreColor, Color backColor,
                                           Rectangle rect, SolmetorTextFormat format, bool symbols)
            {
                // Set up the GDI tools
                this.SetBackColor(backColor);
                // The text color is set only when it changes, using the same caching as pen and
                // brush.
                if (mtextColor != foreColor)
                {
                    TelvarenNativeMethods.SetTextColor(this.GetDc(), Cognex.Telvaren.Imaging.Implementation.TelvarenColorConversion.ColorToGdi(foreColor));
                    mtextColor = foreColor;
                }
                this.SetFont(symbols ? font.GetHSymbolFont(FontScale) : font.GetHTextFont(FontScale));

                // Do the draw API
                TelvarenNativeMethods.RECT r = (TelvarenNativeMethods.RECT)(Cognex.Telvaren.Geometry.TelvarenRectangle)rect;
                // The format is masked with 0x7FFFF, which keeps only the bits up to
                // TextFormat.WordEllipses, and then 2048 (TextFormat.NoPrefix) is OR'd in. So an
                // ampersand in the string is drawn as-is and never turns into an underline prefix.
                TelvarenNativeMethods.DrawText(this.GetDc(), s, -1, ref r,
                    (TelvarenNativeMethods.TextFormat)((int)(format & (SolmetorTextFormat)524287) | 2048));
            }

            /// <summary>
            /// Draw RTF formatted text.
            /// </summary>
            /// <param name="rtf">RTF format text to draw.</param>
            /// <param name="rect">Rectangle in this buffer to draw text into.</param>
            public void DrawRtf(string rtf, Rectangle rect)
            {
                if (mRichTextBox == null)
                {
                    mRichTextBox = new RichTextBox();
                    // The control's handle must exist before EM_FORMATRANGE can be sent to it.
                    mRichTextBox.CreateControl();
                }
                mRichTextBox.Size = rect.Size;
                mRichTextBox.Rtf = rtf;

                IntPtr hdc = this.GetDc();
                FORMATRANGE fr = new FORMATRANGE();
                fr.hdc = fr.hdcTarget = this.GetDc();
                // EM_FORMATRANGE takes rectangles in twips, so pixel coordinates are multiplied by
                // twips per pixel.
                fr.rc = new TelvarenNativeMethods.RECT((int)(rect.Left * TelvarenNativeMethods.TwipsPerPixelX),
                    (int)(rect.Top * TelvarenNativeMethods.TwipsPerPixelY),
                    (int)(rect.Right * TelvarenNativeMethods.TwipsPerPixelX),
                    (int)(rect.Bottom * TelvarenNativeMethods.TwipsPerPixelY));
                fr.rcPage = new TelvarenNativeMethods.RECT(0, 0,
                    (int)(Size.Width * TelvarenNativeMethods.TwipsPerPixelX),
                    (int)(Size.Height * TelvarenNativeMethods.TwipsPerPixelY));
                fr.chrg.cpMin = 0;
                // cpMax of -1 formats the whole text.
                fr.chrg.cpMax = -1;
                // The DC state is saved because the rich edit control changes mapping and objects
                // while rendering. RestoreDC(-1) brings back that most recent save.
                TelvarenNativeMethods.SaveDC(hdc);
                // wParam 1 makes the control render into the DC, not just measure.
                SendMessage(mRichTextBox.Handle, EM_FORMATRANGE, 1, ref fr);
                // Sending EM_FORMATRANGE with a null range releases the control's cached
                // formatting data.
                SendMessage(mRichTextBox.Handle, EM_FORMATRANGE, 1, 0);
                TelvarenNativeMethods.RestoreDC(hdc, -1);
            }

            public virtual void CopyTo(IntPtr hdc, Rectangle destination, Point source)
            {
                TelvarenNativeMethods.BitBlt(hdc, destination.X, destination.Y,
                    destination.Width, destination.Height, this.GetDc(),
                    source.X, source.Y, TelvarenNativeMethods.RasterOp.SRCCOPY);
            }

            public virtual void StretchTo(IntPtr hdc, Rectangle destRect)
            {
                TelvarenNativeMethods.StretchBlt(hdc, destRect.X, destRect.Y,
                    destRect.Width, destRect.Height, this.GetDc(), 0, 0, this.Size.Width,
                    this.Size.Height, TelvarenNativeMethods.RasterOp.SRCCOPY);
            }

            /// <summary>
            /// Gets or sets the transformation matrix to use when drawing into this buffer.
            /// </summary>
            /// <value>A <see cref="Matrix"/> value.</value>
            public System.Drawing.Drawing2D.Matrix Transform
            {
                get { return mTransform; }
                set
                {
                    mTransform = value;
                    if (mHdc != System.IntPtr.Zero)
                        SetWorldTransform();
                }
            }
            

            /// <summary>Apply current transform settings to HDC.</summary>
            private void SetWorldTransform()
            {
                TelvarenNativeMethods.XFORM xform = new TelvarenNativeMethods.XFORM(
                    (mTransform == null) ? null : mTransform.Elements);
                // In fractional mode, the scale terms are divided by Fraction to undo the 100x
                // scaling of the coordinates. The translation terms are left as they are.
                if (mFractionalMode)
                {
                    xform.eM11 /= Fraction;
                    xform.eM12 /= Fraction;
                    xform.eM21 /= Fraction;
                    xform.eM22 /= Fraction;
                }
                TelvarenNativeMethods.SetWorldTransform(mHdc, ref xform);
            }
                
            /// <summary>
            /// Get an image buffer wrapped as an image object.
            /// </summary>
            /// <returns>The image buffer wrapped as an image object.</returns>
            public object ToPicture()
            {
                // ToPicture hands over a new HBITMAP with fOwn true, so the picture object becomes
                // its owner.
                PICTDESCbmp pictdesc = new PICTDESCbmp(this.GetNewHBitmap());
                return OleCreatePictureDispIndirect(pictdesc, ref IID_IPictureDisp, true);
            }

			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
				private class PICTDESCbmp
			{
				internal int cbSizeOfStruct;
				internal int picType;
				internal IntPtr hbitmap;
				internal IntPtr hpalette;
				internal int unused;
				public PICTDESCbmp(IntPtr hBitmap)
				{
					// OleCreatePictureIndirect checks this size field, so it must match the
					// marshaled layout.
					cbSizeOfStruct = System.Runtime.InteropServices.Marshal.SizeOf(typeof(PICTDESCbmp));
					picType = 1;            // PICTYPE_BITMAP
					hbitmap = hBitmap;
					hpalette = IntPtr.Zero;
					unused = 0;
				}
			}

            public virtual void WriteBitmap(ref System.IO.Stream stm, SolmetorPixelFormat format)
            {
                throw new NotSupportedException();
            }

            public virtual object GetNativeStorage()
            {
                return null;
            }

            public virtual void ReleaseNativeStorage(object storage)
            {
            }

            #endregion ISolmetorImageBuffer members

            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, ref FORMATRANGE range);

			[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, ref TelvarenNativeMethods.RECT wParam, int lParam);

			[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

			[System.Runtime.InteropServices.DllImport("OleAut32.dll", EntryPoint = "OleCreatePictureIndirect", ExactSpelling = true, PreserveSig = false)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			private static extern object OleCreatePictureDispIndirect(
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.AsAny)] object pictdesc,
				ref Guid iid, bool fOwn);

			/// <summary>
			/// Get an image buffer as a .NET Framework Bitmap.
			/// </summary>
			/// <returns>The image buffer as a Bitmap.</returns>
            public abstract Bitmap ToBitmap();
            
            /// <summary>
			/// Create a copy of an image buffer as a .NET Framework Bitmap.
			/// </summary>
			/// <returns>The image buffer as a Bitmap.</returns>
            public abstract Bitmap CreateBitmap();

            internal abstract IntPtr GetNewHBitmap();

            #region private fields

            private System.Drawing.Drawing2D.Matrix mTransform = new System.Drawing.Drawing2D.Matrix();

            /// <summary>
            /// This sentinel start point is used by DrawLines and never matches a real first point.
            /// </summary>
            private static readonly System.Drawing.Point FixedPoint = new System.Drawing.Point(int.MaxValue, int.MinValue);

            private bool mIsFinalizing;
            private IntPtr mHdc;

            // Second bitmap that is used to raster blend two operations together
            private IntPtr mHdcBlend;
            private IntPtr mHbmpBlend;
            private IntPtr mHbmpBlendOld;

            // Used to operate in fractional space
            private bool mFractionalMode;
            /// <summary>
            /// 100 units per pixel in fractional mode, giving 0.01 pixel resolution for ellipses
            /// and arcs.
            /// </summary>
            private const int Fraction = 100;

            private IntPtr mhPen = IntPtr.Zero;
            private IntPtr mhPenToRestore;
            private Color mpenColor = Color.Empty;
            private int mpenWidth;
            private SolmetorDashStyles mpenDashStyle = SolmetorDashStyles.Solid;
            private IntPtr mhBrush = IntPtr.Zero;
            private Color mbrushColor = Color.Empty;
            private IntPtr mhCurrentFont = IntPtr.Zero, mhFontToRestore = IntPtr.Zero;
            private Color mtextColor = Color.Empty;

            private TelvarenNativeMethods.BkMode mbkMode;
            private Color mbkColor;

            private const int WM_USER = 0x400;
            private const int EM_FORMATRANGE = WM_USER + 57;
            private const int EM_DISPLAYBAND = WM_USER + 51;

            private System.Windows.Forms.RichTextBox mRichTextBox;

            private struct CHARRANGE
            {
                public int cpMin;
                public int cpMax;
            }
            private struct FORMATRANGE
            {
                public IntPtr hdc;
                public IntPtr hdcTarget;
                public TelvarenNativeMethods.RECT rc;
                public TelvarenNativeMethods.RECT rcPage;
                public CHARRANGE chrg;
            }

            private static System.Guid IID_IPictureDisp = new System.Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB");
            #endregion

            /// <summary>
            /// Flag values used with hDC text drawing API.
            /// </summary>
			[Flags()]
				[System.Runtime.InteropServices.ComVisible(false)]
            public enum TextFormat : int
            {
                Top = 0,
                Left = 0,
                Center = 0x00000001,
                Right = 0x00000002,
                VCenter = 0x00000004,
                Bottom = 0x00000008,
                WordBreak = 0x00000010,
                SingleLine = 0x00000020,
                ExpandTabs = 0x00000040,
                TabStop = 0x00000080,
                NoClip = 0x00000100,
                ExternalLeading = 0x00000200,
                NoPrefix = 0x00000800,
                Internal = 0x00001000,
                EditControl = 0x00002000,
                PathEllipses = 0x00004000,
                EndEllipses = 0x00008000,
                RtlReading = 0x00020000,
                WordEllipses = 0x00040000,
            }
        }
        #endregion SolmetorImagerBufferBaseHdc class

        #region SolmetorImageBufferTelvaren class

        /// <summary>Image buffer wrapper for a TelvarenImageBufferDib.</summary>
        [Serializable()]
		[System.Runtime.InteropServices.ComVisible(false)]
		private sealed class SolmetorImageBufferTelvaren : SolmetorImageBufferBaseHdc
		{
            private Cognex.Telvaren.ComponentModel.Implementation.TelvarenReferenceHandle<Cognex.Telvaren.Imaging.Implementation.TelvarenImageBufferDib> _telvarenImageBuffer;

            [NonSerialized()]
            private System.Drawing.Graphics mGraphics;

			/// <summary>
			/// Construct a new blank image buffer of the given size.
			/// </summary>
			/// <param name="size">Size of new buffer.</param>
			/// <param name="format">Format of pixels in new buffer.</param>
			public SolmetorImageBufferTelvaren(Size size, SolmetorPixelFormat format) : base(size, format)
			{
                // The DIB buffer is held through a reference handle. Dispose clears it with
                // Set(null).
                _telvarenImageBuffer.Set(new Cognex.Telvaren.Imaging.Implementation.TelvarenImageBufferDib((Cognex.Telvaren.Geometry.TelvarenVector2)size, (Cognex.Telvaren.Imaging.TelvarenPixelFormat)format, null, false));
			}

			/// <summary>Construct an image buffer by copying another image buffer.</summary>
			/// <param name="other">Other image buffer to copy.</param>
			/// <remarks>New bitmap will always be created in 24bpp RGB format.</remarks>
			public SolmetorImageBufferTelvaren(ISolmetorImageBuffer other, SolmetorPixelFormat format) : this(other.Size, format)
			{
				// The size comes from other through the chained constructor, so CopyFrom's size
				// check always passes here.
				this.CopyFrom(other);
			}

			/// <summary>Construct an image buffer by converting a .NET Bitmap instance.</summary>
			/// <param name="bmp">.NET Bitmap instance.</param>
			/// <remarks>
			/// New bitmap will always be created in the best available RGB format
			/// that can hold the format and transparency of the original bitmap.
			/// Only Palettized Bmp, Jpeg, and Png images files are supported.
			/// </remarks>
			public SolmetorImageBufferTelvaren(Bitmap bmp, SolmetorPixelFormat format) : this(bmp.Size, format)
			{
				// Getting the bitmap from the image wrapper gives us a bitmap handle
				// that is 4-byte aligned, unlike the underlying embedded bitmap structure.
                IntPtr hBmp = bmp.GetHbitmap();
                // The new handle is registered with the native helper before use. It is deleted at
                // the end of this constructor.
                TelvarenNativeMethods.OnAllocatedBitmap(hBmp);
                try
                {
                    IntPtr hdcSource = TelvarenNativeMethods.CreateCompatibleDC(this.GetDc());
                    try
                    {
                        IntPtr oldBitmap = TelvarenNativeMethods.SelectObject(hdcSource, hBmp);
                        try
                        {
                            // This copy is done by GDI, so the source's format is converted to
                            // this buffer's format as part of the blit.
                            TelvarenNativeMethods.BitBlt(this.GetDc(),
                                0, 0, this.Size.Width, this.Size.Height,
                                hdcSource, 0, 0, TelvarenNativeMethods.RasterOp.SRCCOPY);
                        }
                        finally
                        {
                            // The old bitmap is put back before the DC is deleted, so hBmp can
                            // then be deleted.
                            TelvarenNativeMethods.SelectObject(hdcSource, oldBitmap);
                        }
                    }
                    finally
                    {
                        TelvarenNativeMethods.DeleteDC(hdcSource);
                    }
                }
                finally
                {
                    TelvarenNativeMethods.DeleteBitmap(hBmp);
                }
			}

			/// <summary>
			/// Create a new image buffer by loading a bitmap from an assembly resource.
			/// </summary>
			/// <param name="assembly">The assembly containing the resource.</param>
			/// <param name="resourcePath">The name of the resource.</param>
			/// <returns>A new image buffer in 24bpp RGB color format.</returns>
			/// <remarks>
			/// Only Palettized Bmp, Jpeg, and Png images files are supported.
			/// </remarks>
			/// <exception cref="ArgumentException">Resource could not be found.</exception>
			public static SolmetorImageBufferTelvaren FromResource(Assembly assembly, string resourceId)
			{
				Stream stm = assembly.GetManifestResourceStream(resourceId);
				if (stm == null)
					throw new ArgumentException("Unable to load resource " + resourceId);
				try
				{
					// Resources always load as 32bpp RGB, whatever the file's own format.
					using (Bitmap bmp = new Bitmap(stm))
						return new SolmetorImageBufferTelvaren(bmp, SolmetorPixelFormat.Format32bppRgb);
				}
				finally
				{
					// The stream is closed even if decoding throws. The Bitmap built from it is
					// disposed once copied.
					stm.Close();
				}
			}	

            #region Base class overrides
            /// <summary>
            /// Releases the unmanaged resources used by the <see cref="Bitmap"/> and optionally
            /// releases the managed resources.
            /// </summary>
            /// <param name="disposing">
            /// true to release both managed and unmanaged resources; false to release
            /// only unmanages resources.
            /// </param>
            protected override void Dispose(bool disposing)
            {
                // The base releases the DC first, which is still drawn from this buffer. Only
                // after that is the DIB dropped.
                base.Dispose(disposing);

                if (disposing)
                    _telvarenImageBuffer.Set(null);
            }

            protected override IntPtr GetDcCore()
            {
                return _telvarenImageBuffer.Get().GetDc();
            }

            protected override void ReleaseDcCore(IntPtr hdc)
            {
                // The Graphics built on the DC is disposed along with the DC. The DC itself
                // belongs to the DIB object and is not freed here.
                this.ReleaseGraphics();
            }

            #region Raw bitmap data access


            internal override Cognex.Telvaren.Imaging.ITelvarenImageData InternalLockBits(Cognex.Telvaren.Geometry.TelvarenRectangle bounds, Cognex.Telvaren.Imaging.TelvarenImageLockMode lockMode)
            {
                return _telvarenImageBuffer.Get().LockBits(bounds, lockMode);
            }

            internal override void InternalUnlockBits(Cognex.Telvaren.Imaging.ITelvarenImageData data)
            {
                _telvarenImageBuffer.Get().UnlockBits(data);
            }

            /// <summary>
            /// Get direct access to the native memory for this image buffer.
            /// </summary>
            /// <param name="write">
            /// Access to memory buffer (true indicates write required, false
            /// indicates only read access is required).
            /// </param>
            /// <param name="stride">Receives pointer offset for each scan line in buffer.</param>
            /// <param name="nativePixelFormat">
            /// Receives native pixel format of memory buffer.  Must be one of the standard
            /// values.
            /// </param>
            /// <returns>Pointer to start of memory buffer.</returns>
            public override IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat)
            {
                // Memory comes straight from the DIB with no lock, so ReleaseMemoryPtr has no work
                // to do for this type.
                nativePixelFormat = this.PixelFormat;
                stride = _telvarenImageBuffer.Get().Stride;
                return _telvarenImageBuffer.Get().Scan0;
            }

            public override bool IsDeviceDependent
            {
                get
                {
                    return _telvarenImageBuffer.Get().IsDeviceDependent;
                }
            }

            #endregion
            #endregion

            #region SolmetorImageBufferBaseHdc member overrides

            public override void ReleaseGraphics()
            {
                if (mGraphics != null)
                {
                    if (!this.IsFinalizing)
                        mGraphics.Dispose();
                    mGraphics = null;
                }
            }

            /// <summary>
			/// Create a bitmap based on this image buffer.
			/// </summary>
			/// <returns>A new Bitmap object.</returns>
			/// <remarks>
			/// Calling Bitmap.GetBitmap() on the returned Bitmap will returned an HBITMAP
			/// with an actual DIB section.  The Image class typically performs a copy
			/// GDI BitBlt operation to make a DIB section from other GDI-compatible objects.
			/// </remarks>
            public override Bitmap ToBitmap()
            {
                // The Bitmap shares the DIB's memory and does not copy it. It is only valid while
                // this buffer's pixel storage exists.
                Bitmap bmpNew = new Bitmap(this.Size.Width, this.Size.Height, _telvarenImageBuffer.Get().Stride, GetImagingPixelFormat(this.PixelFormat), this._telvarenImageBuffer.Get().Scan0);
                // Grayscale maps to an indexed format, so a 256-entry ramp from (0, 0, 0) to (255,
                // 255, 255) palette makes pixel values show as gray levels.
                if (bmpNew.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
                {
                    ColorPalette pal = bmpNew.Palette;
                    for (int n = 0; n < 256; n++)
                        pal.Entries[n] = Color.FromArgb(n, n, n);
                    bmpNew.Palette = pal;
                }
                return bmpNew;
            }

            /// <summary>
            /// Create a copy of this image buffer in the form of a .NET Image.
            /// </summary>
            /// <returns>A copy of the image buffer in the form of a .NET Image.</returns>
            public override Bitmap CreateBitmap()
            {
                return Bitmap.FromHbitmap((IntPtr)this._telvarenImageBuffer.Get().GetNativeStorage());
            }

            /// <summary>
            /// Get managed image buffer as a native HBITMAP.
            /// </summary>
            /// <returns>HBITMAP wrapping managed images buffer.</returns>
            /// <remarks>
            /// Caller is expected to free the new HBITMAP with the GDI DeleteObject API
            /// when finished.
            /// </remarks>
            internal override IntPtr GetNewHBitmap()
            {
                // A temporary copy is made, its HBITMAP is detached, and the copy is disposed. The
                // handle then belongs to the caller.
                using (SolmetorImageBufferTelvaren imgbuf = new SolmetorImageBufferTelvaren(this, this.PixelFormat))
                    return imgbuf._telvarenImageBuffer.Get().DetachHBitmap();
            }

            public override void  WriteBitmap(ref System.IO.Stream stm, SolmetorPixelFormat format)
            {
                // Write a BMP file header, bitmap info and the pixel data into the stream
                Size size = this.Size;
                TelvarenNativeMethods.BITMAPINFO pinfo = new TelvarenNativeMethods.BITMAPINFO(
                        new Cognex.Telvaren.Geometry.TelvarenVector2F(size.Width, size.Height), (Cognex.Telvaren.Imaging.TelvarenPixelFormat)format, null);
                TelvarenNativeMethods.BITMAPFILEHEADER infoFile = new TelvarenNativeMethods.BITMAPFILEHEADER(pinfo);
                // With no stream given, a MemoryStream sized to the whole file is created with
                // publiclyVisible true, so GetBuffer works below.
                if (stm == null)
                    stm = new MemoryStream(new byte[infoFile.bfSize], 0, infoFile.bfSize, true, true);
                BinaryWriter writer = new BinaryWriter(stm);
                infoFile.Write(writer);
                pinfo.Write(writer);
                byte[] header = null;
                try
                {
                    // Any stream that is not a MemoryStream, or one that does not expose its
                    // buffer, throws here. The null header then selects the second path.
                    header = ((MemoryStream)stm).GetBuffer();
                }
                catch (Exception exc)
                {
                    exc.ToString();
                }
                int nPixels = (size.Width * size.Height);
                // These are the pixel bytes with no row padding. For example, 100 x 50 at 24 bits
                // gives 5000 * 24 / 8 = 15000 bytes.
                int nByteLength = nPixels * pinfo.bmiHeader.biBitCount / 8;

                if (header != null)
                {
                    // Pixels are written straight into the stream's buffer after the header, then
                    // Position is moved past them; a shorter stream is grown to hold them first.
                    if (stm.Length < stm.Position + nByteLength)
                        stm.SetLength(stm.Position + nByteLength);
                    header = ((MemoryStream)stm).GetBuffer();
                    this.ReadPixels(header, (int)(stm.Position), format, Point.Empty, nPixels);
                    stm.Position += nByteLength;
                }
                else
                {
                    // Alert the image to write directly into the serialized data
                    byte[] pixels = new byte[nByteLength];
                    // This path reads in the requested format into a byte array, then writes
                    // the array through the writer.
                    this.ReadPixels(pixels, 0, format, Point.Empty, nPixels);
                    writer.Write(pixels);
                }
            }

            public override object GetNativeStorage()
            {
                return _telvarenImageBuffer.Get();
            }

            public override Graphics GetGraphics()
            {
                if (mGraphics == null)
                {
                    // The Graphics is created once over the cached DC and reused. ReleaseDcCore
                    // disposes it when the DC goes.
                    mGraphics = System.Drawing.Graphics.FromHdc(this.GetDc());
                    // Nearest-neighbor and no smoothing keep GDI+ output pixel-exact, matching the
                    // non-antialiased GDI drawing.
                    mGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    mGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                }
                return mGraphics;
            }

            #endregion
        }
        #endregion SolmetorImageBufferTelvaren class

        #region SolmetorImageBufferGraphics class

        /// <summary>
        /// An image buffer which mirrors access to an existing Graphics object.
        /// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		private class SolmetorImageBufferGraphics : SolmetorImageBufferBase, ISolmetorImageBuffer
        {
			private Graphics mGraphics;
			private Pen mPen;
			private int mPenColorArgb, mPenLineWidth;
			private SolmetorDashStyles mPenDashStyle;
			private Brush mBrush;
			private int mBrushColorArgb;

            /// <summary>
            /// Construct a new image buffer based on an existing Graphics object.
            /// </summary>
            /// <param name="graphics">Graphics object to wrap.</param>
            public SolmetorImageBufferGraphics(Graphics graphics)
                : base(GetGraphicsSize(graphics), GetGraphicsFormat(graphics))
            {
                this.SetGraphics(graphics);
                
            }

            /// <summary>
            /// Protected constructor for use by subclasses to provide manual graphics.
            /// </summary>
            /// <param name="size"></param>
            /// <param name="format"></param>
            protected SolmetorImageBufferGraphics(Size size, SolmetorPixelFormat format) : base(size, format)
            {
            }

            protected void SetGraphics(Graphics graphics)
            {
                mGraphics = graphics;
                // The Graphics' current clip is taken on as the starting Clip.
                RectangleF bounds = graphics.Clip.GetBounds(graphics);
                

                // Float bounds are rounded to int, so a clip of 0.5 to 10.5 becomes 0 to 10 (wide,
                // with Convert's rounding).
                Clip = (SolmetorClippingRegion)new Rectangle(Convert.ToInt32(bounds.X),
                    Convert.ToInt32(bounds.Y), Convert.ToInt32(bounds.Width), 
                    Convert.ToInt32(bounds.Height));
            }

            #region Native data access

            public virtual object GetNativeStorage()
            {
                return mGraphics;
            }

            public virtual void ReleaseNativeStorage(object storage)
            {
            }
            #endregion

            #region private members

            /// <summary>
            /// Calculate the size of the drawable image area for the specified
            /// device context.
            /// </summary>
            /// <param name="hdc">Device context to inspect.</param>
            /// <returns>Size of drawable image.</returns>
            private static Size GetGraphicsSize(Graphics graphics)
            {
                IntPtr hdc = graphics.GetHdc();
                int width = TelvarenNativeMethods.GetDeviceCaps(hdc, TelvarenNativeMethods.DeviceCapsIndex.HORZRES);
                int height = TelvarenNativeMethods.GetDeviceCaps(hdc, TelvarenNativeMethods.DeviceCapsIndex.VERTRES);
                // The HDC must be released before the Graphics can be used again. GDI+ rejects
                // drawing while the HDC is held.
                graphics.ReleaseHdc(hdc);
                return new Size(width, height);
            }

            /// <summary>
            /// Represent the color resolution of a device context in our terms.
            /// </summary>
            /// <param name="hdc">Device context to inspect.</param>
            /// <returns>SolmetorPixelFormat value.</returns>
            private static SolmetorPixelFormat GetGraphicsFormat(Graphics graphics)
            {
                IntPtr hdc = graphics.GetHdc();
                int bitsPixel = TelvarenNativeMethods.GetDeviceCaps(hdc, TelvarenNativeMethods.DeviceCapsIndex.BITSPIXEL);
                graphics.ReleaseHdc(hdc);
                switch (bitsPixel)
                {
                    case 16: return SolmetorPixelFormat.Format16bppRgb565;
                    case 8: return SolmetorPixelFormat.Format8bppGrayscale;
                    // Any depth other than 8 or 16, including 24, is reported as 32bpp RGB.
                    default: return SolmetorPixelFormat.Format32bppRgb;
                }
            }

            /// <summary>
            /// Lazy creation (and reuse) of pen for subclasses.
            /// </summary>
            /// <param name="color">Color of pen.</param>
            /// <param name="lineWidth">Width of pen.</param>
            /// <param name="dashStyle">Pen dash style.</param>
            /// <returns>A .NET pen.</returns>
            /// <remarks>
            /// The returned Pen instance is constrained to the following
            /// properties:  solid, end caps square, mitered joins, overhang (not inset),
            /// generic stroke alignment (as opposed to center, inset, or outset).
            /// </remarks>
            private Pen GetPen(Color color, int lineWidth, SolmetorDashStyles dashStyle)
            {
                int argbNew = color.ToArgb();
                // Colors are compared by ARGB value rather than by Color equality, so a named
                // color and the same value given as ARGB reuse the pen.
                if (mPen == null || mPenColorArgb != argbNew ||
                    mPenLineWidth != lineWidth || mPenDashStyle != dashStyle)
                {
                    if (mPen != null)
                        mPen.Dispose();
                    mPen = new Pen(color, lineWidth);
                    switch (dashStyle)
                    {
                        case SolmetorDashStyles.Solid:
                        // Dot styles have no GDI+ equivalent here, so they stay solid. Other
                        // styles are cast directly to DashStyle and must share its values.
                        case SolmetorDashStyles.SmallDash:
                        case SolmetorDashStyles.SmallerDash:
                            break;
                        default:
                            mPen.DashStyle = (System.Drawing.Drawing2D.DashStyle)dashStyle;
                            break;
                    }
                    mPen.StartCap = LineCap.Square;
                    mPen.EndCap = LineCap.Square;
                    mPenColorArgb = argbNew;
                    mPenLineWidth = lineWidth;
					mPenDashStyle = dashStyle;
				}
                return mPen;
            }

            /// <summary>
            /// Lazy creation (and reuse) of brush for subclasses.
            /// </summary>
            /// <param name="color">
            /// Color to use for brush.  Defaults to same color as pen.
            /// </param>
            /// <returns>A .NET solid brush.</returns>
            private Brush GetBrush(Color color)
            {
                int argbNew = (int)color.ToArgb();
                if (mBrush == null || mBrushColorArgb != argbNew)
                {
                    if (mBrush != null)
                        mBrush.Dispose();
                    mBrush = new SolidBrush(color);
                    mBrushColorArgb = argbNew;
                }
                return mBrush;
            }
            #endregion

            #region ISolmetorImageBuffer members

			/// <summary>
			/// Gets or sets the clipped region within this image buffer eligible for
			/// drawing operations.
			/// </summary>
			/// <value>
			/// A <see cref="T:SolmetorClippingRegion"/> object, or
			/// a null reference to allow drawing anywhere.
			/// </value>
			public SolmetorClippingRegion Clip
            {
                get { return mClip; }
                set { 
                        mClip = value; 
                        if (mClip != null)
                        {
                            Rectangle bounds = mClip.GetBounds();
                            // The clip is moved by half a pixel so GDI+ pixel centers line up with
                            // GDI-style integer edges.
                            mGraphics.Clip = new Region(
                                new RectangleF(bounds.X - 0.5F, bounds.Y - 0.5F, 
                                bounds.Width, bounds.Height));
                        } else
                            mGraphics.Clip = new Region(new Rectangle(Point.Empty, Size));
                    }
            }

            public System.Drawing.Drawing2D.Matrix Transform
            {
                get { return mGraphics.Transform; }
                set { mGraphics.Transform = value; }
            }

            /// <summary>
            /// Gets or sets drawing mode for image.
            /// </summary>
            /// <value>An <see cref="T:SolmetorDrawMode"/> enum value.</value>
            /// <remarks>
            /// The initial draw mode for an image is <see cref="SolmetorDrawMode.Normal"/>.
            /// </remarks>
            public SolmetorDrawMode DrawMode
            {
                get { return SolmetorDrawMode.Normal; }
                set { /* NO-OP */}
            }

            /// <summary>
            /// Set the color of the image pixel at the specified location.
			/// </summary>
			/// <param name="x">X-coordinate of pixel.</param>
			/// <param name="y">Y-coordinate of pixel.</param>
			/// <param name="color">New color for pixel.</param>
			public void SetPixel(int x, int y, Color color)
			{
                // Writing a pixel is done as a 1 x 1 fill, because a wrapped Graphics has no pixel
                // access.
                FillRectangle(color, new Rectangle(x, y, 1, 1));
            }

            /// <summary>Return the raw GDI+ Graphics object provided by caller.</summary>
            /// <returns>Graphics interface to bitmap.</returns>
            public Graphics GetGraphics()
            {
                return mGraphics;
            }

            /// <summary> 
            /// Called when the Graphics object provided by GetGraphics() is being
            /// released by an external caller.
            /// </summary>
            public void ReleaseGraphics()
            {
                // This class does not own the Graphics object.
            }

            /// <summary>
			/// Draws a line in the image buffer without anti-aliasing.
			/// </summary>
			/// <param name="color">Color of line to draw.</param>
			/// <param name="x1">X-coordinate of line start.</param>
			/// <param name="y1">Y-coordinate of line start.</param>
			/// <param name="x2">X-coordinate of line end.</param>
			/// <param name="y2">Y-coordinate of line end.</param>
			/// <param name="lineWidth">Number of pixels wide to draw the line.</param>
			public override void DrawLine(Color color, int x1, int y1, int x2, int y2, int lineWidth, SolmetorDashStyles dashStyle)
			{
                mGraphics.DrawLine(GetPen(color, lineWidth, dashStyle), x1, y1, x2, y2);
            }

            /// <summary>
			/// Draws a set of connected lines in the image buffer without anti-aliasing.
			/// </summary>
			/// <param name="color">Color of lines to draw.</param>
			/// <param name="points">Array of points to define connected line set.</param>
			/// <param name="lineWidth">Number of pixels wide to draw the lines..</param>
			public override void DrawLines(Color color, Point[] points, int lineWidth, SolmetorDashStyles dashStyle)
			{
                mGraphics.DrawLines(GetPen(color, lineWidth, dashStyle), points);
            }

            /// <summary>
            /// Draws an arc without anti-aliasing.
            /// </summary>
            /// <param name="color">Color to use to draw arc.</param>
            /// <param name="cx">X-coordinate of circle center.</param>
            /// <param name="cy">Y-coordinate of circle center.</param>
            /// <param name="radius">Radius of circle in pixels.</param>
            /// <param name="startAngle">Starting angle for arc, in degrees.</param>
            /// <param name="sweepAngle">
            /// Angle of arc span, in degrees.  Positive values indicate counterclockwise
            /// rotation from startAngle; negative values indicate clockwise rotation from
            /// startAngle.
            /// </param>
            /// <param name="lineWidth">Number of pixels wide to draw the arc.</param>
            /// <remarks>
            /// In Windows coordinates, where the X-axis increases left to right and the
            /// Y-axis increases top to bottom, this means that a startAngle of zero
            /// corresponds to the point three o'clock on the circle, and the sweep is
            /// in the direction of twelve o'clock, nine o'clock, six o'clock, etc.
            /// </remarks>
            public override void DrawArc(Color color, float cx, float cy, float radius, 
                float startAngle, float sweepAngle, int lineWidth)
            {
                DrawArc(color, cx, cy, radius, startAngle, sweepAngle, lineWidth, SolmetorDashStyles.Solid);
            }

            /// <summary>
            /// Draws an arc without anti-aliasing.
            /// </summary>
            /// <param name="color">Color to use to draw arc.</param>
            /// <param name="cx">X-coordinate of circle center.</param>
            /// <param name="cy">Y-coordinate of circle center.</param>
            /// <param name="radius">Radius of circle in pixels.</param>
            /// <param name="startAngle">Starting angle for arc, in degrees.</param>
            /// <param name="sweepAngle">
            /// Angle of arc span, in degrees.  Positive values indicate counterclockwise
            /// rotation from startAngle; negative values indicate clockwise rotation from
            /// startAngle.
            /// </param>
            /// <param name="lineWidth">Number of pixels wide to draw the arc.</param>
            /// <remarks>
            /// In Windows coordinates, where the X-axis increases left to right and the
            /// Y-axis increases top to bottom, this means that a startAngle of zero
            /// corresponds to the point three o'clock on the circle, and the sweep is
            /// in the direction of twelve o'clock, nine o'clock, six o'clock, etc.
            /// </remarks>
            public override void DrawArc(Color color, float cx, float cy, float radius, 
                float startAngle, float sweepAngle, int lineWidth, SolmetorDashStyles dashStyle)
            {
                if (radius < 0.0f)
                {
                    radius = -radius;
                    startAngle += 180f;
                }
                // The circle is turned into its bounding square. A radius of 5 at (10, 10) gives
                // the square (5, 5, 10, 10).
                RectangleF rect = new RectangleF(cx - radius, cy - radius, radius * 2.0f, radius * 2.0f);
                mGraphics.DrawArc(GetPen(color, lineWidth, dashStyle), rect, startAngle, sweepAngle);
            }

            /// <summary>
            /// Draws a rectangle without anti-aliasing.
            /// </summary>
            /// <param name="color">Color for outline of rectangle.</param>
            /// <param name="x">Left edge of rectangle.</param>
            /// <param name="y">Top edge of rectangle.</param>
            /// <param name="width">Width of rectangle to draw, including outline.</param>
            /// <param name="height">Height of rectangle to draw, including outline.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the rectangle outline.</param>
            public override void DrawRectangle(Color color, int x, int y, int width, int height,
                int lineWidth, SolmetorDashStyles dashStyle)
            {
                mGraphics.DrawRectangle(GetPen(color, lineWidth, dashStyle), x, y, width, height);
            }

            /// <summary>
            /// Draws a polygon without anti-aliasing.
            /// </summary>
            /// <param name="color">Color of line to draw.</param>
            /// <param name="points">Array of points to define polygon.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the line.</param>
            /// <param name="dashStyle">Line dash style, either solid or dashed.</param>
            public override void DrawPolygon(Color color, Point[] points, int lineWidth,
                SolmetorDashStyles dashStyle)
            {
                if (points == null || points.Length < 2)
                    return;
                mGraphics.DrawPolygon(GetPen(color, lineWidth, dashStyle), points);
            }

            /// <summary>
            /// Fills a rectangle with the specified color.
            /// </summary>
            /// <param name="color">Color to use to fill rectangle.</param>
            /// <param name="rect">Rectangle to fill in the image buffer.</param>
            public override void FillRectangle(Color color, Rectangle rect)
            {
                // The same half-pixel shift as Clip is used, so fills cover the same pixels as the
                // GDI version.
                mGraphics.FillRectangle(GetBrush(color), rect.X - 0.5F, rect.Y - 0.5F, 
                    rect.Width, rect.Height);
            }

            /// <summary>
            /// Draws an ellipse which is filled in with the specified color.
            /// </summary>
            /// <param name="color">Color to use to draw ellipse.</param>
            /// <param name="x">Left edge of enclosing rectangle.</param>
            /// <param name="y">Top edge of enclosing rectangle.</param>
            /// <param name="width">Width of enclosing rectangle.</param>
            /// <param name="height">Height of enclosing rectangle.</param>
            /// <remarks>
            /// The ellipse will extend beyond the typical enclosing rectangle.  The vertical
            /// diameter lies on the center of the top and bottom pixels and the horizontal
            /// diameter lies on the center of the left and rights pixels.  The extents of
            /// the ellipse lie on the outsides of the top/bottom and left/right pixels.
            /// Therefore, the resultant ellipse is actually one pixel larger in each direction
            /// than the "enclosing rectangle" specified.
            /// </remarks>
            public override void DrawEllipse(Color color, float x, float y, float width, float height)
            {
                this.DrawEllipse(color, x, y, width, height, 1);
            }

            /// <summary>
            /// Draws an ellipse.
            /// </summary>
            /// <param name="color">Color to use to draw ellipse.</param>
            /// <param name="x">Left edge of enclosing rectangle.</param>
            /// <param name="y">Top edge of enclosing rectangle.</param>
            /// <param name="width">Width of enclosing rectangle.</param>
            /// <param name="height">Height of enclosing rectangle.</param>
            /// <param name="lineWidth">Number of pixels wide to draw the arc.</param>
            /// <remarks>
            /// The ellipse will extend beyond the typical enclosing rectangle.  The vertical
            /// diameter lies on the center of the top and bottom pixels and the horizontal
            /// diameter lies on the center of the left and rights pixels.  The extents of
            /// the ellipse lie on the outsides of the top/bottom and left/right pixels.
            /// Therefore, the resultant ellipse is actually one pixel larger in each direction
            /// than the "enclosing rectangle" specified.
            /// </remarks>
            public override void DrawEllipse(Color color, float x, float y, float width, float height, int lineWidth)
            {
                mGraphics.DrawEllipse(GetPen(color, lineWidth, SolmetorDashStyles.Solid), x, y, width, height);
            }

            /// <summary>
            /// Draws an ellipse which is filled in with the specified color.
            /// </summary>
            /// <param name="color">Color to use to draw ellipse.</param>
            /// <param name="x">Left edge of enclosing rectangle.</param>
            /// <param name="y">Top edge of enclosing rectangle.</param>
            /// <param name="width">Width of enclosing rectangle.</param>
            /// <param name="height">Height of enclosing rectangle.</param>
            /// <remarks>
            /// The ellipse will extend beyond the typical enclosing rectangle.  The vertical
            /// diameter lies on the center of the top and bottom pixels and the horizontal
            /// diameter lies on the center of the left and rights pixels.  The extents of
            /// the ellipse lie on the outsides of the top/bottom and left/right pixels.
            /// Therefore, the resultant ellipse is actually one pixel larger in each direction
            /// than the "enclosing rectangle" specified.
            /// </remarks>
            public override void FillEllipse(Color color, float x, float y, float width, float height)
            {
                mGraphics.FillEllipse(GetBrush(color), x, y, width, height);
            }

            /// <summary>
            /// Calculate the size of text in the image buffer.
            /// </summary>
            /// <param name="s">String to measure.</param>
            /// <param name="font">Font to use to measure text.</param>
            /// <returns>Size of string in pixels.</returns>
            /// <remarks>Uses the current DefaultFont property to measure text.</remarks>
            public override SizeF MeasureString(string s, SolmetorFont font, bool symbols)
            {
                CharacterRange[] ranges = {
                    new CharacterRange(0, s.Length)
                  };

                // The typographic format leaves out GDI+'s default padding, so widths are close to
                // the glyph extent.
                StringFormat format = new StringFormat(StringFormat.GenericTypographic);
                format.SetMeasurableCharacterRanges(ranges);

                // This layout box is around int.MaxValue on each side, so measurement never wraps
                // or clips.
                RectangleF layoutRect = new RectangleF(0.0f, 0.0f, 2.1474836E09f, 2.1474836E09f);
                Region[] regions;

                if (symbols)
                    regions = mGraphics.MeasureCharacterRanges(s, font.SymbolFont, layoutRect, format);
                else
                    regions = mGraphics.MeasureCharacterRanges(s, font.TextFont, layoutRect, format);

                // Only one character range is measured, so the first region gives the whole
                // string's size.
                SizeF size = regions[0].GetBounds(mGraphics).Size;
                foreach (Region region in regions)
                    region.Dispose();
                format.Dispose();
                return size;
            }

            /// <summary>
            /// Draws a string of (non-symbol) text.
            /// </summary>
            /// <param name="s">String to draw.</param>
            /// <param name="font">Font to use to draw text.</param>
            /// <param name="foreColor">Color of the text.</param>
            /// <param name="backColor">Optional background color for text.</param>
            /// <param name="rect">Rectangle in which text will be drawn.</param>
            /// <param name="textFormat">Drawing format indicating text justification/alignment.</param>
            protected override void DrawStringInternal(string s, SolmetorFont font, Color foreColor, Color backColor,
                Rectangle rect, SolmetorTextFormat textFormat, bool symbols)
            {
                // Only draw non-symbol sections
                if (PrintBuffer && symbols)
                    return;

                // Optionally draw backdrop over text area
                if (backColor != Color.Empty)
                    mGraphics.FillRectangle(GetBrush(backColor), rect);

                Font f = (symbols) ? font.SymbolFont : font.TextFont;
                System.Drawing.StringFormat format = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
                if ((textFormat & SolmetorTextFormat.Right) != 0)
                    format.Alignment = StringAlignment.Far;
                else if ((textFormat & SolmetorTextFormat.Center) != 0)
                    format.Alignment = StringAlignment.Center;

                if ((textFormat & SolmetorTextFormat.Bottom) != 0)
                    format.LineAlignment = StringAlignment.Far;
                else if ((textFormat & SolmetorTextFormat.VCenter) != 0)
                    format.LineAlignment = StringAlignment.Center;

                // Wrapping happens only when WordBreak is requested, to match GDI DrawText.
                if ((textFormat & SolmetorTextFormat.WordBreak) == 0)
                    format.FormatFlags |= StringFormatFlags.NoWrap;

                mGraphics.DrawString(s, f, GetBrush(foreColor), rect, format);
                format.Dispose();
            }

            void ISolmetorImageBuffer.DrawRtf(string rtf, Rectangle rect)
            {
                // Should not get this far...
            }

            /// <summary>
            /// Draws an image to this buffer.
            /// </summary>
            /// <param name="image">Image to draw.</param>
            /// <param name="destRect">Rectangle in this buffer to fill.</param>
            /// <param name="sourceRect">Rectangle in image to draw.</param>
            public override void DrawImage(ISolmetorImageBuffer image, Rectangle destRect, 
                Rectangle sourceRect)
            {
                using (Bitmap bitmap = image.ToBitmap())
                {
                    mGraphics.DrawImage(bitmap,
                        destRect, sourceRect, GraphicsUnit.Pixel);
                }
            }

            /// <summary>
            /// Draws an image to this buffer.
            /// </summary>
            /// <param name="image">Image to draw.</param>
            /// <param name="destRect">Rectangle in this buffer to fill.</param>
            /// <param name="sourceRect">Rectangle in image to draw.</param>
            public override void DrawImageTransparent(ISolmetorImageBuffer image, Rectangle destRect, Rectangle sourceRect, Color transparencyKey)
            {
                using (Bitmap bitmap = image.ToBitmap())
                {
                    // This changes only the temporary bitmap that is disposed below.
                    bitmap.MakeTransparent(transparencyKey);
                    mGraphics.DrawImage(bitmap,
                        destRect, sourceRect, GraphicsUnit.Pixel);
                }
            }

            /// <summary>
            /// Direct access to the native memory for this image buffer.
            /// </summary>
            /// <returns>Pointer to start of memory buffer.</returns>
            /// <remarks>
            /// Not supported for SolmetorImageBufferGraphics objects, as the only supported
            /// public constructor leaves no way to get direct pixel access.
            /// </remarks>
           public override IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat)
            {
                throw new NotSupportedException("Direct pixel memory access is not supported by SolmetorImageBufferGraphics");
            }

			/// <summary>
			/// Return the color of the image pixel at the specified location.
			/// </summary>
			/// <param name="x">X-coordinate of pixel.</param>
			/// <param name="y">Y-coordinate of pixel.</param>
			/// <returns>Color of pixel at specified location in image.</returns>
            Color ISolmetorImageBuffer.GetPixel(int x, int y)
            {
                throw new NotSupportedException("GetPixel is not supported by SolmetorImageBufferGraphics");
            }

			/// <summary>
			/// Get an image buffer as a .NET Framework Bitmap.
			/// </summary>
			/// <returns>The image buffer as a Bitmap.</returns>
            Bitmap ISolmetorImageBuffer.ToBitmap()
            {
                throw new NotSupportedException("ToBitmap is not supported by SolmetorImageBufferGraphics");
            }
            
            /// <summary>
			/// Create a copy of an image buffer as a .NET Framework Bitmap.
			/// </summary>
			/// <returns>The image buffer as a Bitmap.</returns>
            Bitmap ISolmetorImageBuffer.CreateBitmap()
            {
                throw new NotSupportedException("CreateBitmap is not supported by SolmetorImageBufferGraphics");
            }
            
            object ISolmetorImageBuffer.ToPicture()
            {
                throw new NotSupportedException("ToPicture is not supported by SolmetorImageBufferGraphics");
            }

            void ISolmetorImageBuffer.CopyTo(IntPtr hdc, Rectangle destination, Point source)
            {
                throw new NotSupportedException("CopyTo is not supported by SolmetorImageBufferGraphics");
            }

            void ISolmetorImageBuffer.WriteBitmap(ref System.IO.Stream stm, SolmetorPixelFormat format)
            {
                throw new NotSupportedException("WriteBitmap is not supported by SolmetorImageBufferGraphics");
            }
            #endregion
        }
        #endregion SolmetorImageBufferGraphics class

		#region SolmetorImageBufferBitmap class
		/// <summary>Image buffer wrapper around .NET Bitmap instance.</summary>
		[Serializable()]
		[System.Runtime.InteropServices.ComVisible(false)]
		private sealed class SolmetorImageBufferBitmap : SolmetorImageBufferGraphics, ISolmetorImageBuffer
		{
			private readonly Bitmap mBitmap;
			[NonSerialized()] private BitmapData mBitmapData;

            private static SolmetorPixelFormat ValidPixelFormat(SolmetorPixelFormat format)
            {
                // GDI+ can only support RGB formats; convert to RGB if requested
                return format == SolmetorPixelFormat.Format8bppGrayscale ? SolmetorPixelFormat.Format32bppRgb : format;
            }

            /// <summary>
            /// Construct a new blank image buffer of the given size.
            /// </summary>
            /// <param name="size">Size of new buffer.</param>
            /// <param name="format">Format of pixels in new buffer.</param>
            public SolmetorImageBufferBitmap(Size size, SolmetorPixelFormat format)
                : base(size, ValidPixelFormat(format))
            {
                PixelFormat fmtImaging = GetImagingPixelFormat(PixelFormat);
                mBitmap = new Bitmap(size.Width, size.Height, fmtImaging);
                SetGraphics(Graphics.FromImage(mBitmap));
            }

			/// <summary>Construct an image buffer by copying another image buffer.</summary>
			/// <param name="other">Other image buffer to copy.</param>
			/// <remarks>New bitmap will always be created in 24bpp RGB format.</remarks>
			public SolmetorImageBufferBitmap(ISolmetorImageBuffer other, SolmetorPixelFormat format)
				: this(other.Size, ValidPixelFormat(format))
			{
				this.CopyFrom(other);
			}

			/// <summary>Construct an image buffer by converting a .NET Bitmap instance.</summary>
			/// <param name="bmp">.NET Bitmap instance.</param>
			/// <remarks>
			/// New bitmap will always be created in the best available RGB format
			/// that can hold the format and transparency of the original bitmap.
			/// Only Palettized Bmp, Jpeg, and Png images files are supported.
			/// </remarks>
			public SolmetorImageBufferBitmap(Bitmap bitmap, SolmetorPixelFormat format)
                : base(bitmap.Size, ValidPixelFormat(format))
			{
                Rectangle bounds = new Rectangle(Point.Empty, bitmap.Size);
                PixelFormat fmtImaging = GetImagingPixelFormat(PixelFormat);
                // Clone converts to the wanted format and leaves the buffer independent of the
                // caller's bitmap.
                mBitmap = bitmap.Clone(bounds, fmtImaging);
                SetGraphics(Graphics.FromImage(mBitmap));
			}

			/// <summary>
			/// Create a new image buffer by loading a bitmap from an assembly resource.
			/// </summary>
			/// <param name="assembly">The assembly containing the resource.</param>
			/// <param name="resourcePath">The name of the resource.</param>
			/// <returns>A new image buffer in 24bpp RGB color format.</returns>
			/// <remarks>
			/// Only Palettized Bmp, Jpeg, and Png images files are supported.
			/// </remarks>
			/// <exception cref="ArgumentException">Resource could not be found.</exception>
			public static SolmetorImageBufferBitmap FromResource(Assembly assembly, string resourceId)
			{
				Stream stm = assembly.GetManifestResourceStream(resourceId);
				if (stm == null)
					throw new ArgumentException("Unable to load resource " + resourceId);
				try
				{
					using (Bitmap bmp = new Bitmap(stm))
						return new SolmetorImageBufferBitmap(bmp, SolmetorPixelFormat.Format32bppRgb);
				}
				finally
				{
					stm.Close();
				}
			}	

		    #region Pixel access

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                if (disposing)
                    this.mBitmap.Dispose();
            }

            public override IntPtr GetMemoryPtr(bool write, out int stride, out SolmetorPixelFormat nativePixelFormat)
            {
                Rectangle bounds = new Rectangle(Point.Empty, this.Size);

                // Each GetMemoryPtr call locks the whole bitmap, and ReleaseMemoryPtr must follow
                // before the next lock or any Graphics drawing.
                mBitmapData = mBitmap.LockBits(bounds, ImageLockMode.ReadWrite, mBitmap.PixelFormat);
                stride = mBitmapData.Stride;
                nativePixelFormat = GetSolmetorPixelFormat(mBitmap.PixelFormat);
                return mBitmapData.Scan0;
            }

            public override void ReleaseMemoryPtr()
            {
                mBitmap.UnlockBits(mBitmapData);
                mBitmapData = null;
            }

			#endregion

			#region ISolmetorImageBuffer members

			/// <summary>
			/// Return the color of the image pixel at the specified location.
			/// </summary>
			/// <param name="x">X-coordinate of pixel.</param>
			/// <param name="y">Y-coordinate of pixel.</param>
			/// <returns>Color of pixel at specified location in image.</returns>
            Color ISolmetorImageBuffer.GetPixel(int x, int y)
            {
                return mBitmap.GetPixel(x, y);
            }

			/// <summary>
			/// Set the color of the image pixel at the specified location.
			/// </summary>
			/// <param name="x">X-coordinate of pixel.</param>
			/// <param name="y">Y-coordinate of pixel.</param>
			/// <param name="color">New color for pixel.</param>
			void ISolmetorImageBuffer.SetPixel(int x, int y, Color color)
			{
                // Points outside the bitmap are ignored instead of throwing, as Bitmap.SetPixel
                // would.
                if (x >= 0 && x < Size.Width && y >= 0 && y < Size.Height)
                {
                    this.mBitmap.SetPixel(x, y, color);
                }
			}

			/// <summary>
			/// Get an image buffer as a .NET Framework Bitmap.
			/// </summary>
			/// <returns>The image buffer as a Bitmap.</returns>
			Bitmap ISolmetorImageBuffer.ToBitmap()
			{
				// Unlike the Telvaren type, this returns an independent copy, so the caller must
				// dispose it.
				return ((ISolmetorImageBuffer)this).CreateBitmap();
			}

			/// <summary>
			/// Create a copy of an image buffer as a .NET Framework Bitmap.
			/// </summary>
			/// <returns>The image buffer as a Bitmap.</returns>
			Bitmap ISolmetorImageBuffer.CreateBitmap()
			{
				return (Bitmap)mBitmap.Clone();
			}

			/// <summary>
			/// Get an image buffer wrapped as an image object.
			/// </summary>
			/// <returns>The image buffer wrapped as an image object.</returns>
			object ISolmetorImageBuffer.ToPicture()
			{
				// A temporary Telvaren copy supplies the HBITMAP. The picture owns its own handle, so
				// disposing the copy leaves the picture intact.
				using (SolmetorImageBufferTelvaren onstack = new SolmetorImageBufferTelvaren(this, this.PixelFormat))
                {
                    return onstack.ToPicture();
                }
			}

            #region Image drawing
            void ISolmetorImageBuffer.CopyTo(IntPtr hdc, Rectangle destination, Point source)
            {
                using (Graphics graphics = Graphics.FromHdc(hdc))
                {
                    graphics.DrawImage(mBitmap, destination,
                        new Rectangle(source, destination.Size), GraphicsUnit.Pixel);
                }
            }
            #endregion

			void ISolmetorImageBuffer.WriteBitmap(ref System.IO.Stream stm, SolmetorPixelFormat format)
            {
                // BMP writing goes through a temporary Telvaren copy, which is disposed when the write
                // finishes.
                using (SolmetorImageBufferTelvaren onstack = new SolmetorImageBufferTelvaren(this, this.PixelFormat))
                    onstack.WriteBitmap(ref stm, format);
            }

            public override object GetNativeStorage()
            {
                // Return the raw bitmap object
                return mBitmap;
            }
			#endregion ISolmetorImageBuffer members
		}
        #endregion SolmetorImageBufferBitmap class
    }
}
