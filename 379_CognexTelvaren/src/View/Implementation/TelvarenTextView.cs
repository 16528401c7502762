/*
 * Measures and paints a view's content as text, set beside the icon the view inherits.
 * ComputePreferredSize measures Text on the measure surface for the given scale, then adds the
 * border indent, margin, TextGap and icon width. InternalDraw paints the background and an
 * optional body fill, then the icon, then calls DrawText with ContentDrawingBounds. DrawText
 * narrows the clip, trims the margin and gap according to alignment, and measures the text with or
 * without word wrapping. It places the text with GetTextRectangle, then draws an optional glow, an
 * optional one-pixel drop shadow and finally the foreground text, and restores the clip at the
 * end. The glow bitmap is kept in _glowImage between paints and is replaced only when its size
 * changes.
 */
using System;
using System.Globalization;

using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Data.Implementation;
using System.Windows;
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.View.Implementation
{

    /// <summary>
    /// Any view that displays text should derive from this view.
    /// </summary>
    public class TelvarenTextView : TelvarenIconView
    {
        /// <summary>
        /// DrawText draws nothing for any Text whose first character is one of these three
        /// constants.
        /// </summary>
        private const char RightArrow = (char)0x21e8;
        private const char LeftArrow = (char)0x21e6;
        private const char Delete = (char)127;

        /// <summary>
        /// Holds the glow size, glow color and drop-shadow settings that DrawText reads. It starts
        /// as a default decoration, and assigning a different one invalidates the view.
        /// </summary>
        private TelvarenDecoration _textDecoration = new TelvarenDecoration();
        /// <summary>
        /// Offscreen image reused across paints for the glow effect. It is recreated only when the
        /// glow area changes size, and the old image is disposed first.
        /// </summary>
        private ITelvarenImage _glowImage;
        private float _textGap;

        /// <summary>
        /// Clears the back brush and puts the icon on the right, vertically centered. The
        /// parameterless constructor passes a null name here.
        /// </summary>
        public TelvarenTextView(ITelvarenNamedItem name)
            : base(name)
        {
            BackBrush = null;
            HorizontalIconAlignment = TelvarenHorizontalAlignment.Right;
            VerticalIconAlignment = TelvarenVerticalAlignment.Middle;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public TelvarenTextView()
            : this((ITelvarenNamedItem)null)
        {
        }

        #region Public Properties
        /// <summary>
        /// Reading returns null when Content is null. Otherwise it returns the binding source's
        /// ToString when a bound source exists, or else Content converted with the current UI
        /// culture. Setting stores the string as Content.
        /// </summary>
        public virtual string Text
        {
            get
            {
                if (Content == null) return null;
                if ((ContentBinding != null) && (ContentBinding.Source != null))
                {

                    return ContentBinding.Source.ToString();
                }
                return TelvarenConvert.ToString(Content, CultureInfo.CurrentUICulture);
            }
            set
            {
                Content = value;
            }
        }

        /// <summary>
        /// Distance to put bewteen content and icon if both available
        /// </summary>
        public float TextGap
        {
            get {return _textGap;}
            set
            {
                // Only a real change invalidates, so assigning the same value again causes no
                // redraw.
                if (_textGap != value)
                {
                    _textGap = value;
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Some elemental effects that can be applied to the string on the screen
        /// </summary>
        public TelvarenDecoration TextDecoration
        {
            get { return _textDecoration; }
            set
            {
                if (_textDecoration != value)
                {
                    _textDecoration = value;
                    OnInvalidated();
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Example: text measuring 50x12, indent 2, margin 3, gap 4, left and top aligned. Adding
        /// twice the indent gives 54x16, the margin and gap on the left side give a width of 61,
        /// and the margin gives a height of 19. The gap is not added to the height because the text
        /// is not horizontally centered.
        /// </summary>
        protected override TelvarenVector2F ComputePreferredSize(float scale)
        {
           //Support Zoomed Fonts.
            ITelvarenSurface surface = TelvarenDrawing.GetMeasureSurface(scale);
            ITelvarenDrawingFormat f = GetDrawingFormat();
            TelvarenVector2F prefSize = surface.MeasureString(Text, f.Font);

            // first add the gap between the text and the border
            int bw = Border.IndentSize * 2;
            prefSize += new TelvarenVector2F(bw, bw);

            // now add part of the margin
            TelvarenHorizontalAlignment cs = f.StringFormat.HorizontalAlignment;
            // The margin and gap are added to the width only for left- or right-aligned text, so
            // horizontally centered text gets neither.
            if (cs == TelvarenHorizontalAlignment.Left || (cs == TelvarenHorizontalAlignment.Right))
            {
                prefSize.X += (Border.Margin + TextGap);
            }
            TelvarenVerticalAlignment us = f.StringFormat.VerticalAlignment;
            if (us == TelvarenVerticalAlignment.Bottom || (us == TelvarenVerticalAlignment.Top))
            {
                prefSize.Y += Border.Margin;
                // The gap goes into the height only for horizontally centered text, which matches
                // DrawText taking it from the top or bottom in that same case.
                if (f.StringFormat.HorizontalAlignment == TelvarenHorizontalAlignment.Center)
                {
                    prefSize.Y += TextGap;
                }
            }
            if (Icon != null) // add any space to hold the icon
            {
                // When no layout has run yet, the icon bounds are computed here so that the icon
                // width is known before the first paint.
                if (IconDrawingBounds.IsEmpty)
                {
                    ComputeDrawingBounds(0);
                }
                TelvarenVector2F iconSize = IconDrawingBounds.Size;
                // Only the icon's width is added, so a tall icon does not raise the preferred
                // height.
                prefSize.X += iconSize.X;
            }
            return prefSize;
        }

        /// <summary>
        /// ComputeDrawingBounds(0) runs first so that IconDrawingBounds and ContentDrawingBounds
        /// are current for this paint.
        /// </summary>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // Paint the background of the view 
            ComputeDrawingBounds(0);
            PaintViewBackground(ClientBounds, TelvarenVector2F.Empty, surface);
            TelvarenRectangleF drawingRect = new TelvarenRectangleF(ClientBounds.Location, ClientBounds.Size);
            drawingRect.Shrink(Border.IndentSize);
            ITelvarenDrawingFormat drawFormat = GetDrawingFormat();
            // The body is filled only when the format's background has non-zero alpha. A fully
            // transparent one leaves what PaintViewBackground painted.
            if (drawFormat.Background.A > 0)
            {
                DrawControlBody(surface, drawingRect, TelvarenBrush.Get(drawFormat.Background));
            }
            // The icon is drawn before the text, so any overlapping text paints over it.
            DrawIcon(surface, IconDrawingBounds);
            DrawText(surface, ContentDrawingBounds);
        }

        #endregion

        #region public and static methods
        /// <summary>
        /// Calculate the text rectangle based on 
        /// the string format, control rectangel, and
        /// needed text size
        /// control rect can include margins, they are ignored
        /// </summary>
        /// <param name="strFormat"></param>
        /// <param name="ctrl"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static TelvarenRectangleF GetTextRectangle(
            TelvarenStringFormat strFormat,
            TelvarenRectangleF ctrl,
            TelvarenVector2F size)
        {
            // The width is capped at the control width while the measured height is kept. The
            // position starts at the origin and is offset by ctrl further down.
            TelvarenRectangleF result = new TelvarenRectangleF(
                0,
                0,
               Math.Min(size.X, ctrl.SizeX),
                size.Y);
            switch (strFormat.HorizontalAlignment)
            {
                case TelvarenHorizontalAlignment.Center:
                    // Example: a control 100 wide and text 40 wide give an X of 50 - 20 = 30,
                    // relative to ctrl.
                    result.X = ctrl.SizeX / 2 - result.SizeX / 2;
                    break;
                case TelvarenHorizontalAlignment.Right:
                    // Right and bottom placement leave one pixel at the far edge: a control 100
                    // wide and text 40 wide give 59. The uncapped text width is used here, so text
                    // wider than the control yields a negative offset.
                    result.X = ctrl.SizeX - size.X - 1;
                    break;
                default: // TelvarenHorizontalAlignment.Left:
                    break;
            }
            switch (strFormat.VerticalAlignment)
            {
                case TelvarenVerticalAlignment.Center:
                    result.Y = ctrl.SizeY / 2 - result.SizeY / 2;
                    break;
                case TelvarenVerticalAlignment.Bottom:
                    result.Y = ctrl.SizeY - size.Y - 1;
                    break;
                default: //TelvarenVerticalAlignment.Top:
                    break;
            }
            // A negative horizontal offset is clamped to the control's left edge, which makes
            // overly wide text left-aligned. A negative vertical offset is kept as is.
            result.X = result.X > 0 ? ctrl.X + result.X : ctrl.X;
            result.Y += ctrl.Y;
            // When the text is taller than ctrl, the height is cut so that the rectangle ends at
            // ctrl.LastY.
            if (ctrl.SizeY < result.SizeY)
            {
                result.SizeY = ctrl.LastY - result.Y;
            }
            return result;
        }
        #endregion

        #region private Drawing Methods
        protected void DrawText(ITelvarenSurface surface, TelvarenRectangleF rect)
        {
            if (string.IsNullOrEmpty(Text))
                return;
            // Text starting with one of the arrow or delete constants is treated as having nothing
            // to draw.
            if ((Text[0] == LeftArrow) || (Text[0] == RightArrow) || (Text[0] == Delete)) return;

            ITelvarenDrawingFormat drawFormat = GetDrawingFormat();

            // The caller's clip is saved here and restored in finally, so it is put back even if a
            // draw throws.
            TelvarenRectangleF oldClipBounds = surface.ClipBounds;
            surface.ClipBounds = TelvarenRectangleF.Intersect(oldClipBounds, rect);
            try
            {

                // compute the size of the rectangle and apply any necesary margins
                TelvarenRectangleF drawingBounds = rect;
                if (!drawingBounds.Shrink(Border.Margin))
                {
                    // The margin was larger than the intersection so empty it out.
                    drawingBounds = TelvarenRectangleF.Empty;
                }

                // strip the margin from the sides only
                TelvarenHorizontalAlignment cs = drawFormat.StringFormat.HorizontalAlignment;
                // Left-aligned text loses the gap from its right side, and right-aligned text
                // loses it from its left side. Centered text loses no width.
                switch (cs)
                {
                    case TelvarenHorizontalAlignment.Left:
                        drawingBounds.SizeX -= TextGap;
                        break;

                    case TelvarenHorizontalAlignment.Right:
                        drawingBounds.X += TextGap;
                        drawingBounds.SizeX -= TextGap;
                        break;
                }

                // compute the size of the rectangle and apply any necesary margins
                switch (drawFormat.StringFormat.VerticalAlignment)
                {
                    case TelvarenVerticalAlignment.Top:
                        if (drawFormat.StringFormat.HorizontalAlignment == TelvarenHorizontalAlignment.Center)
                        {
                            drawingBounds.SizeY -= TextGap;
                        }
                        break;

                    case TelvarenVerticalAlignment.Bottom:
                        if (drawFormat.StringFormat.HorizontalAlignment == TelvarenHorizontalAlignment.Center)
                        {
                            drawingBounds.SizeY -= TextGap;
                            drawingBounds.Y += TextGap;
                        }
                        break;
                }

                // Subtracting the gap can make the sizes negative, so they are clamped to zero
                // before measuring and drawing.
                if (drawingBounds.SizeX < 0)
                    drawingBounds.SizeX = 0;
                if (drawingBounds.SizeY < 0)
                    drawingBounds.SizeY = 0;

                string drawingString = Text;
                // Wrapping is allowed unless the format carries NoWordBreak.
                bool canWordBreak = (drawFormat.StringFormat.FormatFlags & TelvarenStringFormatFlags.NoWordBreak) == 0;
                TelvarenVector2F txtSize;
                if (canWordBreak)
                {
                    txtSize = surface.MeasureStringLtd(drawingString, drawFormat.Font,
                        drawingBounds.Size);
                    // Break lines manually, instead of calling the MeasureString() method with the value specified by the StringFormat.Word parameter.
                    if (txtSize.X > drawingBounds.SizeX)
                    {
                        // The inserted line breaks make the string narrower, and it is measured
                        // again so that txtSize matches what will be drawn.
                        drawingString = TelvarenDrawing.ManualWordBreak(
                            surface, Text,
                            drawFormat.Font, drawingBounds.Size);
                        txtSize = surface.MeasureStringLtd(drawingString, drawFormat.Font, drawingBounds.Size);
                    }
                }
                else
                {
                    // Measuring text without word wrapping.
                    txtSize = surface.MeasureString(drawingString, drawFormat.Font);
                }
                // Text taller than the bounds borrows up to one margin above and below. Example:
                // text 30 high in bounds 20 high with a margin of 3 gives min(5, 3) = 3, so the
                // bounds start 3 higher and become 26 high.
                if (txtSize.Y > drawingBounds.SizeY)
                {
                    int hDelta = Math.Min((int)(txtSize.Y - drawingBounds.SizeY) / 2,
                        Border.Margin);
                    drawingBounds.Y -= hDelta;
                    drawingBounds.SizeY += 2 * hDelta;
                    if ((canWordBreak) && (txtSize.Y > drawingBounds.SizeY))
                    {
                        float string_sizeY = surface.MeasureString(
                            drawingString,
                            drawFormat.Font).Y;
                        // If word wrap causes the drawing bounds to be cut off,
                        // revert back to the original string (this can happen
                        // with wide labels which don't really fit properly into
                        // the drawing region)
                        if (drawingBounds.SizeY < 2 * string_sizeY)
                        {
                            drawingString = Text;
                            // The replacement format keeps the font and colors but forces left
                            // alignment and adds NoWordBreak. The unwrapped string is then drawn
                            // as one clipped line.
                            drawFormat = new TelvarenDrawingFormat(
                                new TelvarenStringFormat(
                                    TelvarenHorizontalAlignment.Left,
                                    drawFormat.StringFormat.VerticalAlignment,
                                    drawFormat.StringFormat.FormatFlags | TelvarenStringFormatFlags.NoWordBreak),
                                drawFormat.Font,
                                drawFormat.Foreground,
                                drawFormat.Background);
                            txtSize = surface.MeasureString(drawingString, drawFormat.Font);
                            canWordBreak = false;
                        }
                    }
                }

                // Final placement uses the format and measured size as they stand now, which may
                // be the left-aligned fallback from above.
                drawingBounds = GetTextRectangle(
                    drawFormat.StringFormat,
                    drawingBounds,
                    txtSize);


                #region Drawing of "glow"
                int gs = _textDecoration.GlowSize;
                if (gs > 0)
                {
                    // A glow is drawn only when its size is positive, its color has non-zero alpha
                    // and the view is enabled.
                    if (_textDecoration.GlowColor.A > 0 && Enabled)
                    {
                        // Left- or top-aligned text moves right or down by the glow size, and
                        // right- or bottom-aligned text moves the other way. This leaves room for
                        // the glow inside the bounds, while centered text does not move.
                        switch (drawFormat.StringFormat.HorizontalAlignment)
                        {
                            case TelvarenHorizontalAlignment.Left:
                                drawingBounds.X += gs;
                                break;
                            case TelvarenHorizontalAlignment.Right:
                                drawingBounds.X -= gs;
                                break;
                        }
                        switch (drawFormat.StringFormat.VerticalAlignment)
                        {
                            case TelvarenVerticalAlignment.Top:
                                drawingBounds.Y += gs;
                                break;
                            case TelvarenVerticalAlignment.Bottom:
                                drawingBounds.Y -= gs;
                                break;
                        }

                        // allocate image for glow effect (if needed -- or use existing!)
                        TelvarenRectangleF grBounds = new TelvarenRectangleF(drawingBounds.Location, drawingBounds.Size);
                        // The glow area is the text rectangle grown by gs on each side, and its
                        // size rounded up becomes the image size.
                        grBounds.Grow(gs);
                        // An image whose size already matches is reused, so a steady layout does
                        // not allocate a new image on each paint.
                        if (_glowImage == null || _glowImage.Bounds.Size != grBounds.Size)
                        {
                            if (_glowImage != null)
                            {
                                _glowImage.Dispose();
                                _glowImage = null;
                            }
                            _glowImage = new TelvarenImage(
                                grBounds.Size.Ceiling(),
                                TelvarenPixelFormat.Normal,
                                null,
                                false);
                        }
                        if (_glowImage != null)
                        {
                            TelvarenColor glowColor = _textDecoration.TelvarenGlowColor;
                            TelvarenColor bkgrndColor;
                            try
                            {
                                // Fetch pixel at drawing location, where text is about
                                // to be drawn, to use as the background for puffing up.
                                bkgrndColor = surface.GetPixel(drawingBounds.Location);
                            }
                            catch
                            {
                                // What if the surface is RenderTarget-based?  Better use
                                // the view's background.  If that's funky, use Graphite.
                                bkgrndColor = Background;
                                // The fallback order is the view's Background, then the
                                // paint-background service color, then Graphite, and each is taken
                                // only when the one before it has zero alpha.
                                if (bkgrndColor.A == 0)
                                {
                                    var pntSvc = PaintBackgroundService;
                                    if (pntSvc != null)
                                    {
                                        bkgrndColor = pntSvc.PaintBackgroundColor;
                                    }
                                    if (bkgrndColor.A == 0)
                                    {
                                        bkgrndColor = TelvarenColors.Graphite;   // Final fallback!
                                    }
                                }
                            }

                            // The surface over the glow image is disposed after use. When the
                            // sampled color equals the view's Background, FillBackground paints
                            // the image as the view paints itself; otherwise a solid brush of that
                            // color is used.
                            using (ITelvarenSurface dest = TelvarenDrawing.CreateSurface(_glowImage))
                            {
                                // fill the gr. area with background color of text just like 'bkgrndColor'
                                if (bkgrndColor == Background)
                                {
                                    FillBackground(dest, _glowImage.Bounds);
                                }
                                else
                                {
                                    using (ITelvarenBrush telvarenBrush = TelvarenBrush.Get(bkgrndColor))
                                    {
                                        dest.FillRectangle(telvarenBrush, _glowImage.Bounds);
                                    }
                                }
                                using (ITelvarenBrush telvarenBrush = TelvarenBrush.Get(glowColor))
                                {
                                    // Draw text in glow color
                                    TelvarenRectangleF textBounds = new TelvarenRectangleF(new TelvarenVector2F(), grBounds.Size);
                                    // Insetting by gs puts the text at the same place inside the
                                    // image as it has inside grBounds on screen.
                                    textBounds.Shrink(gs);
                                    DrawString(dest, drawingString, drawFormat.Font, telvarenBrush, textBounds, drawFormat.StringFormat);
                                }
                            }

                            // Puff up in some low-brow pixel-by-pixel fashion.
                            TelvarenDrawing.DrawGlow(
                                _glowImage,
                                glowColor, bkgrndColor, gs);

                            // The image is copied onto grBounds, so the glowing copy lies under
                            // the foreground text drawn later at drawingBounds.
                            surface.DrawImage(
                                _glowImage,
                                grBounds,
                                _glowImage.Bounds);
                        }
                    }
                } // glow effect
                #endregion glow

                #region Drop shadow effect
                // The shadow is the same string drawn first, one pixel right and down, so the
                // foreground text painted afterwards covers it.
                const int dropOffset = 1;
                // drop shadow, if requested
                if (_textDecoration.DropShadow)
                {
                    // offset text while drawing for shadowing, then restore text bound before drawing the main text
                    drawingBounds.X += dropOffset;
                    drawingBounds.Y += dropOffset;

                    // Shadow color is an interpolation of the foreground and background colors
                    using (ITelvarenBrush telvarenBrush = TelvarenBrush.Get(TelvarenDrawing.ShadowColor(drawFormat.Foreground, drawFormat.Background)))
                    {
                        DrawString(surface, drawingString, drawFormat.Font,
                            telvarenBrush, drawingBounds, drawFormat.StringFormat);
                    }

                    // The offset is undone so that the main text uses the unshifted bounds.
                    drawingBounds.X -= dropOffset;
                    drawingBounds.Y -= dropOffset;
                }
                #endregion Drop shadow

                // (finally!) draw the darn thing...
                using (ITelvarenBrush foreground = TelvarenBrush.Get(drawFormat.Foreground))
                {
                    DrawString(
                        surface,
                        drawingString,
                        drawFormat.Font,
                        foreground,
                        drawingBounds,
                        drawFormat.StringFormat);
                }
            }
            finally
            {
                surface.ClipBounds = oldClipBounds;
            }
        }

        /// <summary>
        /// Glow, shadow and foreground text all pass through this method, so a derived view that
        /// overrides it changes how all three are rendered.
        /// </summary>
        protected virtual void DrawString(
            ITelvarenSurface surface,
            string txt,
            ITelvarenFont font,
            ITelvarenBrush brush,
            TelvarenRectangleF layoutRectangle,
            TelvarenStringFormat format)
        {
            surface.DrawString(txt, font, brush, layoutRectangle, format);
        }

        #endregion

        #region IRawElementProvider Interface

        /// <summary>
        /// The automation provider is created by type name on first access and then cached in
        /// ProviderFragment.
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
        {
            get
            {
                return ProviderFragment ??
                    (ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenTextViewProvider"));
            }
        }

        #endregion

    }
}
