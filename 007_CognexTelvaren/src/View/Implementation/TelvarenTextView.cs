using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows.Automation.Provider;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.View.Implementation
{   // Cognex.Telvaren.View.Implementation.TelvarenTextView
    public class TelvarenTextView : TelvarenIconView
    {   // Cognex.Telvaren.View.Implementation.TelvarenTextView

        public TelvarenTextView(ITelvarenNamedItem name)
          : base(name)
        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TelvarenTextView(Cognex.Telvaren.ComponentModel.ITelvarenNamedItem)
            // Labels have no back brush by default, and their icon sits to the right on the text
            // baseline.
            BackBrush = null;
            HorizontalIconAlignment = TelvarenHorizontalAlignment.Right;
            VerticalIconAlignment = TelvarenVerticalAlignment.Baseline;
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TelvarenTextView(Cognex.Telvaren.ComponentModel.ITelvarenNamedItem)

        public TelvarenTextView()
          : this(null)
        { // Cognex.Telvaren.View.Implementation.TelvarenTextView.TelvarenTextView()
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TelvarenTextView()

        /// <summary>
        /// Gets or sets the value of the text property. Used
        /// in case a data dependency isn't connected.
        /// </summary>
        /// <value>
        /// The Text property represents the label displayed in the object.
        /// </value>
        /// <seealso cref="P:Cognex.Telvaren.View.Implementation.TelvarenRichTextView.Content" />
        /// <seealso cref="P:Cognex.Telvaren.View.Implementation.TelvarenRichTextView.ContentBinding" />
        /// <seealso cref="T:Cognex.Telvaren.Data.TelvarenBinding" />
        /// <example>The following example shows how you can 
        /// programmatically set this property at run-time.
        /// Note that this property will be ignored if a data
        /// provider has been connected with the IDataBindings
        /// interface.
        /// <code lang="C#">
        /// TelvarenTextView view = new TelvarenTextView();
        /// view.Text = "This is the Text.";
        /// </code>
        /// </example>
        /// 
        public virtual string Text
        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.Text
            get
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.Text.get
                // With no content there is no text, so this returns null rather than an empty
                // string. When a binding has a source, that source's string wins over the
                // converted content.
                if (Content == null)
                    return null;
                
                ITelvarenBinding contentBinding = ContentBinding;
                if ((contentBinding != null) && (contentBinding.Source != null))
                    return contentBinding.Source.ToString();
                else
                    return TelvarenConvert.ToString(Content, CultureInfo.CurrentUICulture);
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.Text.get
            set
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.Text.set
                // Setting Text replaces Content. A bound source still takes precedence when
                // reading.
                Content = value;
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.Text.set
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.Text

        /// <summary>
        /// Gets or sets the amount of space between the label
        /// and the boundaries of the object. The amount of space 
        /// is specified in pixels.
        /// </summary>
        /// <value>
        /// The TextGap property
        /// specifies the amount of space that is applied between 
        /// the bounding rectangle and the label itself.
        /// Normally, the label is aligned to either the object
        /// boundaries or the boundaries of its icon. Giving the
        /// TextGap a non-zero value wiill separate the two.
        /// </value>
        /// <seealso cref="P:Cognex.Telvaren.View.Implementation.TelvarenIconView.HorizontalIconAlignment" />
        /// <seealso cref="P:Cognex.Telvaren.View.Implementation.TelvarenIconView.VerticalIconAlignment" />
        /// <remarks>
        /// By default, the TextGap property will have a value of zero.
        /// </remarks>
        public float TextGap
        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextGap
            get
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextGap.get
                return _textGap;
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextGap.get
            set
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextGap.set
                // Redraw is requested only on a real change, so setting the same value repeatedly
                // costs nothing.
                if (_textGap != value)
                {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextGap.set(float)
                    _textGap = value;
                    OnInvalidated();
                }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextGap.set(float)
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextGap.set
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextGap

        /// <summary>
        /// Gets or sets the Decoration property for the 
        /// object. This property
        /// indicates the visual effects to apply to the
        /// label before being drawn.
        /// </summary>
        /// <value>
        /// The TextDecoration property specifies the visual 
        /// embellishments that will be applied to a view to
        /// enhance its appearance. Such attributes may include
        /// having the text appear opaque, drop shadowed, outlined,
        /// or glowing. Each effect is configurable with a color.
        /// </value>
        public TelvarenDecoration TextDecoration
        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextDecoration
            get
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextDecoration.get
                return _textDecoration;
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextDecoration.get
            set
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextDecoration.set
                // Compared by reference or equality as TelvarenDecoration defines it. A new but
                // equal decoration may still count as unchanged.
                if (_textDecoration != value)
                {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextDecoration.set(Cognex.Telvaren.Drawing.TelvarenDecoration)
                    _textDecoration = value;
                    OnInvalidated();
                }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextDecoration.set(Cognex.Telvaren.Drawing.TelvarenDecoration)
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextDecoration.set
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.TextDecoration

        protected override TelvarenVector2F ComputePreferredSize(float scale)
        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.ComputePreferredSize(float)
            // The preferred size is the measured text plus the border indent on both sides, plus
            // the margin and gap on each aligned side, plus the icon width. The icon height does
            // not add to it.
            ITelvarenSurface meas = TelvarenDrawing.GetMeasureSurface(scale);
            ITelvarenDrawingFormat drawStyle = GetDrawingFormat();
            TelvarenVector2F size = meas.MeasureString(Text, drawStyle.Font);
            int borderIndent = Border.IndentSize * 2;
            // For example, an indent of 3 gives 6 extra pixels in both X and Y.
            size += new TelvarenVector2F(borderIndent, borderIndent);
            // Only left or right alignment adds the margin and gap to the width. Centred text adds
            // nothing horizontally.
            switch (drawStyle.StringFormat.HorizontalAlignment)
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.ComputePreferredSize(float).SwitchStatement0
                case TelvarenHorizontalAlignment.Left:
                case TelvarenHorizontalAlignment.Right:
                    size.X += Border.Margin + TextGap;
                    break;
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.ComputePreferredSize(float).SwitchStatement0
            switch (drawStyle.StringFormat.VerticalAlignment)
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.ComputePreferredSize(float).SwitchStatement1
                case TelvarenVerticalAlignment.Top:
                case TelvarenVerticalAlignment.Bottom:
                    size.Y += Border.Margin;
                    // The gap counts vertically only for centred text. This is the same rule
                    // DrawText uses when it takes the gap off.
                    if (drawStyle.StringFormat.HorizontalAlignment == TelvarenHorizontalAlignment.Center)
                        size.Y += TextGap;
                    break;
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.ComputePreferredSize(float).SwitchStatement1
            if (Icon != null)
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.ComputePreferredSize(float)
                // The icon bounds are filled in lazily. If they are still empty, compute them now
                // without a pushed offset, so the icon width can be added.
                if (IconDrawingBounds.IsEmpty)
                    ComputeDrawingBounds(0);
                TelvarenVector2F iconSize = IconDrawingBounds.Size;
                size.X += iconSize.X;
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.ComputePreferredSize(float)
            return size;
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.ComputePreferredSize(float)

        /// <summary>
        /// Draws the view
        /// </summary>
        /// <remarks>
        /// This method draws the icon
        /// with a border around it.
        /// </remarks>
        protected override void InternalDraw(ITelvarenSurface surface)
        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface)
            // The bounds must be computed first, because the icon and text rectangles used below
            // come from this call. Zero means no pushed offset.
            ComputeDrawingBounds(0);
            PaintViewBackground(ClientBounds, TelvarenVector2F.Empty, surface);

            TelvarenRectangleF clientRect = new TelvarenRectangleF(ClientBounds.Location, ClientBounds.Size);
            // The body fill sits inside the indent. A fully transparent background skips the fill,
            // so whatever was painted behind stays visible.
            clientRect.Shrink(Border.IndentSize);
            ITelvarenDrawingFormat drawStyle = GetDrawingFormat();
            if (drawStyle.Background.A > 0)
                DrawControlBody(surface, clientRect, TelvarenBrush.Get(drawStyle.Background));
            // The icon is drawn before the text, so the text, its glow and its shadow draw over
            // any overlap.
            DrawIcon(surface, IconDrawingBounds);
            DrawText(surface, ContentDrawingBounds);
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface)

        // For text alignment in bug-for-bug backwards compatibility, see:
        // bugs86235_textview_size_to_position
        /// <summary>
        /// Compute a TelvarenRectangleF within a bounding TelvarenRectangleF given a text TelvarenStringFormat, a bounding box in the TelvarenRectangleF and the size of the text.
        /// By computing this as a separate function, it is possible for multiple objects using the same TelvarenTextView to share this function
        /// for their alignment, rather than going through a TelvarenRichTextView.
        /// </summary>
        /// <param name="strFormat">
        /// This parameter describes the alignment requested by the textview. This describes alignment in terms of baselines.
        /// </param>
        /// <param name="ctrl">
        /// This parameter describes the outer TelvarenRectangleF that needs to get text shrunk to the size parameter and moved
        /// to respect the strFormat.
        /// </param>
        /// <param name="size">
        /// The parameter describes the actual size of the text as drawn on the measurecursor device.
        /// </param>
        public static TelvarenRectangleF GetTextRectangle(TelvarenStringFormat strFormat, TelvarenRectangleF ctrl, TelvarenVector2F size)
        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.GetTextRectangle(Cognex.Telvaren.Drawing.TelvarenStringFormat, Cognex.Telvaren.Geometry.TelvarenRectangleF, Cognex.Telvaren.Geometry.TelvarenVector2F)
            // The width is capped at the layout width, but the height is kept as measured. A text
            // that is too tall is trimmed further down.
            TelvarenRectangleF cr = new TelvarenRectangleF(0, 0, Math.Min(size.X, ctrl.SizeX), size.Y);
            switch (strFormat.HorizontalAlignment)
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.GetTextRectangle(Cognex.Telvaren.Drawing.TelvarenStringFormat, Cognex.Telvaren.Geometry.TelvarenRectangleF, Cognex.Telvaren.Geometry.TelvarenVector2F).SwitchStatement0
                case TelvarenHorizontalAlignment.Center:
                    cr.X = ctrl.SizeX / 2 - cr.SizeX / 2;
                    break;
                case TelvarenHorizontalAlignment.Right:
                    // This uses the uncapped size.X. A text wider than the box gives a negative
                    // offset. For example, a box 100 wide with text 60 wide gives 100-60-1 = 39,
                    // but text 120 wide gives -21, which is clamped to the left edge below.
                    cr.X = ctrl.SizeX - size.X - 1;
                    break;
                case TelvarenHorizontalAlignment.Left:
                    /* There's no reason for a switch statement for this case.
                     * However, this switch is left here to help make it obvious
                     * that no change is made to the location variable in this case.
                     */
                    break;
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.GetTextRectangle(Cognex.Telvaren.Drawing.TelvarenStringFormat, Cognex.Telvaren.Geometry.TelvarenRectangleF, Cognex.Telvaren.Geometry.TelvarenVector2F).SwitchStatement0
            switch (strFormat.VerticalAlignment)
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.GetTextRectangle(Cognex.Telvaren.Drawing.TelvarenStringFormat, Cognex.Telvaren.Geometry.TelvarenRectangleF, Cognex.Telvaren.Geometry.TelvarenVector2F).SwitchStatement1
                case TelvarenVerticalAlignment.Middle:
                    cr.Y = ctrl.SizeY / 2 - cr.SizeY / 2;
                    break;
                case TelvarenVerticalAlignment.Bottom:
                    // As with Right, the offset can go negative when the text is taller than the
                    // box, and it is not clamped. The height trim below deals with it.
                    cr.Y = ctrl.SizeY - size.Y - 1;
                    break;
                case TelvarenVerticalAlignment.Top:
                    /* There's no reason for a switch statement for this case.
                     * However, this switch is left here to help make it obvious
                     * that no change is made to the location variable in this case.
                     */
                    break;
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.GetTextRectangle(Cognex.Telvaren.Drawing.TelvarenStringFormat, Cognex.Telvaren.Geometry.TelvarenRectangleF, Cognex.Telvaren.Geometry.TelvarenVector2F).SwitchStatement1
            // A horizontal offset of zero or less snaps to the left edge, so right-aligned or
            // centred text that is too wide starts at ctrl.X. Vertical offsets are kept as they
            // are and may place Y above ctrl.Y.
            cr.X = (cr.X > 0) ? (ctrl.X + cr.X) : (ctrl.X);
            cr.Y = ctrl.Y + cr.Y;
            // Bug 15176: The following has been inserted to clip the y coordinate position of the text surface
            // so that the text is always drawn within the layout rectangle, rather than appearing above it and 
            // continuing beyond the bottom edge of the layout rectangle. For version 5.2 of the runtime, the layout
            // rectangle is clipped within the DrawString function itself
            if (ctrl.SizeY < cr.SizeY)
                cr.SizeY = ctrl.LastY - cr.Y;

            return cr;
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.GetTextRectangle(Cognex.Telvaren.Drawing.TelvarenStringFormat, Cognex.Telvaren.Geometry.TelvarenRectangleF, Cognex.Telvaren.Geometry.TelvarenVector2F)

        /// <summary>
        /// Draws text
        /// </summary>
        /// <remarks>
        /// This method draws text
        /// with a decoration around it.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1")]
        protected void DrawText(ITelvarenSurface surface, TelvarenRectangleF rect)
        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF)
            if (string.IsNullOrEmpty(Text))
                return;
            // A text whose first character is one of these key glyphs is not drawn here at all.
            // Delete in particular is shown as a custom image.
            if (Text[0] == RightArrow || Text[0] == LeftArrow || Text[0] == Delete)
                return;

            ITelvarenDrawingFormat drawStyle = GetDrawingFormat();

            // This is where the content is actually drawn, so establish
            // the clipping rectangle
            TelvarenRectangleF oldClipBounds = surface.ClipBounds;
            // Drawing is clipped to the intersection of the existing clip and the content
            // rectangle. The finally block always restores the old clip, even if drawing throws.
            surface.ClipBounds = TelvarenRectangleF.Intersect(oldClipBounds, rect);

            try
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Try0

                // shrink the bounding rect by the the border indent size:
                // the Border.Size and the Border.Margin
                // (Actually, we're only going to shrink the
                // rectangle by the Border.Margin, the Border.Size
                // will have been adjusted for by the ContentDrawingBounds
                // and the clientBounds of the view itself.
                TelvarenRectangleF boundingRect = rect;
                {   // scope
                    // Shrink returns false when the margins consume the whole rectangle. The
                    // rectangle then becomes empty, and the steps below work on zero sizes.
                    bool shrunkRect = boundingRect.Shrink(Border.Margin);
                    // if the margins were completely eaten away,
                    // there's nothing left to draw
                    if (!shrunkRect)
                        boundingRect = TelvarenRectangleF.Empty;
                }   // scope

                // The gap is taken from the side facing the icon. Left-aligned text loses width on
                // the right, and right-aligned text is pushed right. Centred text gets its gap
                // vertically instead, and only when aligned to the top or bottom. This matches
                // ComputePreferredSize.
                switch (drawStyle.StringFormat.HorizontalAlignment)
                {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).SwitchStatement0
                    case TelvarenHorizontalAlignment.Left:
                        boundingRect.SizeX -= TextGap;
                        break;
                    case TelvarenHorizontalAlignment.Right:
                        boundingRect.X += TextGap;
                        boundingRect.SizeX -= TextGap;
                        break;
                }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).SwitchStatement0
                switch (drawStyle.StringFormat.VerticalAlignment)
                {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).SwitchStatement1
                    case TelvarenVerticalAlignment.Top:
                        if (drawStyle.StringFormat.HorizontalAlignment == TelvarenHorizontalAlignment.Center)
                            boundingRect.SizeY -= TextGap;
                        break;
                    case TelvarenVerticalAlignment.Bottom:
                        if (drawStyle.StringFormat.HorizontalAlignment == TelvarenHorizontalAlignment.Center)
                        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#0
                            boundingRect.SizeY -= TextGap;
                            boundingRect.Y += TextGap;
                        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#0
                        break;
                }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).SwitchStatement1

                // Subtracting the gap from a small or empty box can make it negative. The sizes
                // are clamped to zero before measuring and layout.
                if (boundingRect.SizeX < 0)
                    boundingRect.SizeX = 0;
                if (boundingRect.SizeY < 0)
                    boundingRect.SizeY = 0;

                // Bug 15084: Turn off NoWordWrap if formatFlag is set to NoWordWrap so that the text can wrap if it's larger than the box.
                bool NoWordWrap = ((drawStyle.StringFormat.FormatFlags & TelvarenStringFormatFlags.NoWordWrap) == 0);
                string manualWrappedText = Text;
                TelvarenVector2F stringBounds;
                if (NoWordWrap)
                {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#1
                    // The limited measure uses the box size, so its width tells whether any single
                    // line is still wider than the box after DrawString's own wrapping.
                    TelvarenVector2F extraStringBounds = surface.MeasureStringLtd(manualWrappedText, drawStyle.Font, boundingRect.Size);
                    // Since with NoWordWrap, there are no line breaks automatically inserted in the string, we need to
                    // insert them manually so that the string will fit in the space allotted before running DrawString
                    if (extraStringBounds.X > boundingRect.SizeX)
                    {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#1.Scope#0
                        // Break the text by hand and measure again, so stringBounds describes the
                        // string that will actually be drawn.
                        manualWrappedText = TelvarenDrawing.ManualWordBreak(surface, Text, drawStyle.Font, boundingRect.Size);
                        extraStringBounds = surface.MeasureStringLtd(manualWrappedText, drawStyle.Font, boundingRect.Size);
                    }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#1.Scope#0
                    stringBounds = extraStringBounds;
                }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#1
                else
                    stringBounds = surface.MeasureString(manualWrappedText, drawStyle.Font);
                if (stringBounds.Y > boundingRect.SizeY)
                {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#2
                    // Bug 15086: Have string bounds expand out to the view's client bounds if the text is too large for it
                    int ctrlInrease = Math.Min(((int)stringBounds.Y - (int)boundingRect.SizeY) / 2, Border.Margin);
                    boundingRect.Y -= ctrlInrease;
                    boundingRect.SizeY += (2 * ctrlInrease);
                    // Bug 41190: If the string bounds is changed, then the string may not wrap correctly and longer than the bounding rect;
                    // therefore, re-measure the string and make sure it is within the rectangle by cutting off the last bit of text
                    if (NoWordWrap && (stringBounds.Y > boundingRect.SizeY))
                    {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#2.Scope#0
                        float minimumStringHeight = surface.MeasureString(manualWrappedText, drawStyle.Font).Y;
                        // If the grown box cannot hold two single-line heights, wrapping is
                        // dropped. The raw text is drawn on one left-aligned line with NoWordWrap
                        // forced on, so the overflow is clipped at the right edge instead of
                        // producing lines that fall below the box.
                        if (boundingRect.SizeY < 2 * minimumStringHeight)
                        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#2.Scope#0.Scope#0
                            manualWrappedText = Text;

                            TelvarenStringFormat _drawFormat = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, drawStyle.StringFormat.VerticalAlignment, drawStyle.StringFormat.FormatFlags | TelvarenStringFormatFlags.NoWordWrap);
                            drawStyle = new TelvarenDrawingFormat(_drawFormat, drawStyle.Font, drawStyle.Foreground, drawStyle.Background);
                            stringBounds = surface.MeasureString(manualWrappedText, drawStyle.Font);
                            // Clearing the flag keeps this state consistent with the single-line
                            // format now held in drawStyle.
                            NoWordWrap = false;
                        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#2.Scope#0.Scope#0
                        /* The preferred size limits the total size of the view to that which is visible in a window, 
                         * so this ensures that the object will only grow out to its size, and not go beyond it.  
                         */ 
                    }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#2.Scope#0
                }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Scope#2

                // From here on, boundingRect is the rectangle of the text itself, not the layout
                // box. The glow, the shadow and the final text all use it.
                boundingRect = GetTextRectangle(drawStyle.StringFormat, boundingRect, stringBounds);

                int glow = _textDecoration.GlowSize;
                if (glow > 0)
                {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow
                    // The glow is skipped for a disabled view or a fully transparent glow colour,
                    // even when GlowSize is positive.
                    if (_textDecoration.GlowColor.A > 0 && Enabled)
                    {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2
                        // The text moves inward by the glow size on the side it is aligned to, so
                        // the halo drawn around it stays inside the layout area. Centred and
                        // middle alignment do not move.
                        switch (drawStyle.StringFormat.HorizontalAlignment)
                        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2.SwitchStatement0
                            case TelvarenHorizontalAlignment.Left:
                                boundingRect.X += glow;
                                break;
                            case TelvarenHorizontalAlignment.Right:
                                boundingRect.X -= glow;
                                break;
                        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2.SwitchStatement0
                        switch (drawStyle.StringFormat.VerticalAlignment)
                        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2.SwitchStatement1
                            case TelvarenVerticalAlignment.Top:
                                boundingRect.Y += glow;
                                break;
                            case TelvarenVerticalAlignment.Bottom:
                                boundingRect.Y -= glow;
                                break;
                        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2.SwitchStatement1
                        TelvarenRectangleF bounds = new TelvarenRectangleF(boundingRect.Location, boundingRect.Size);
                        // The glow image covers the text rectangle plus the glow size on every
                        // side. For example, text 50x12 with a glow of 3 needs 56x18.
                        bounds.Grow(glow);
                        // Note that at the moment, the render image only uses the surface to get its 
                        // device context for buffer creation. To cache the glow image between runs, 
                        // there would need to be a change to the TelvarenImage class. 
                        if (_glowImage == null || _glowImage.Bounds.Size != bounds.Size)
                        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2
                            if (_glowImage != null)
                            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2.DisposeObject#0
                                ((IDisposable)_glowImage).Dispose();
                                _glowImage = null;
                            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2
                            // The size is rounded up so that fractional bounds are never
                            // truncated. The pixel format has no alpha, so the image must be
                            // filled with an opaque background before the glow runs.
                            _glowImage = new TelvarenImage(bounds.Size.Ceiling(), TelvarenPixelFormat.Rgb888x, null);
                        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2

                        if (_glowImage != null)
                        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3
                            TelvarenColor c = _textDecoration.TelvarenGlowColor;
                            TelvarenColor b1;   // there is a problem when this is set to TelvarenColor.Empty due to the performance issues (Bug41944).
                            try
                            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3.Try0
                                // The colour under the text origin is sampled to be the glow's
                                // base colour. If sampling throws, the fallback order is the view
                                // background, then the paint-background service colour, then
                                // Graphite. Each step is tried only when the previous one is fully
                                // transparent.
                                b1 = surface.GetPixel(boundingRect.Location);
                            }
                            catch {
                                b1 = Background;
                                if (b1.A == 0)
                                {
                                    ITelvarenPaintBackgroundService pb = PaintBackgroundService;
                                    if (pb != null)
                                        b1 = pb.PaintBackgroundColor;
                                    if (b1.A == 0)
                                        b1 = TelvarenColors.Graphite;
                                }
                            }   // Bug:50466

                            using (ITelvarenSurface glowSurface = TelvarenDrawing.CreateSurface(_glowImage))
                            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3.Using0
                                // bugs53726_textview_with_wrap_glow_is_not_working
                                // fill the surface with a color such that when
                                // we use our glow algorithm on the surface, we'll
                                // get the original color of the object back
                                if (b1 == Background)
                                    FillBackground(glowSurface, _glowImage.Bounds);
                                else   // bug:80028_onBoarding_problwm_dilaog_text_glow_unNecessary_overlap
                                {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3.Using0.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3.Using0
                                    using (ITelvarenBrush backgroundBrush = TelvarenBrush.Get(b1))
                                        glowSurface.FillRectangle(backgroundBrush, _glowImage.Bounds);
                                }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3.Using0.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3.Using0

                                using (ITelvarenBrush cyanBrush = TelvarenBrush.Get(c))
                                {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3.Using0.Using1
                                    // The text is drawn in the glow image at the origin, inset by
                                    // the glow size, so it lands at the same spot as boundingRect
                                    // once the image is drawn at bounds.
                                    TelvarenRectangleF textBounds = new TelvarenRectangleF(new TelvarenVector2F(), bounds.Size);
                                    textBounds.Shrink(glow);
                                    DrawString(glowSurface, manualWrappedText, drawStyle.Font, cyanBrush, textBounds, drawStyle.StringFormat);
                                }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3.Using0.Using1
                            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3.Using0

                            // if you're really wondering what the following lines do, look at 
                            // the comment for TelvarenDrawing.DrawShadow() 
                            TelvarenDrawing.DrawGlow(_glowImage, c, b1, glow);

                            surface.DrawImage(_glowImage, bounds, _glowImage.Bounds);
                        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#3
                    }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow.Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#2
                }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Glow

                if (_textDecoration.DropShadow)
                {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#4

                    // The shadow is the same string offset by one pixel down and to the right. It
                    // is drawn after the glow and before the text, so the text ends up on top.
                    boundingRect.X += 1;
                    boundingRect.Y += 1;

                    using (ITelvarenBrush shadow = TelvarenBrush.Get(TelvarenDrawing.ShadowColor(drawStyle.Foreground, drawStyle.Background)))
                        DrawString(surface, manualWrappedText, drawStyle.Font, shadow, boundingRect, drawStyle.StringFormat);

                    // Undo the offset, so that the main text draws at the unshifted position.
                    boundingRect.X -= 1;
                    boundingRect.Y -= 1;
                }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText#4

                // Actually draw the text.
                using (ITelvarenBrush foreground = TelvarenBrush.Get(drawStyle.Foreground))
                    DrawString(surface, manualWrappedText, drawStyle.Font, foreground, boundingRect, drawStyle.StringFormat);
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Try0
            finally
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Finally0.0
                // Restore the old clip bounds from before we're done.
                surface.ClipBounds = oldClipBounds;
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF).Finally0.0
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawText(Cognex.Telvaren.Drawing.ITelvarenSurface, Cognex.Telvaren.Geometry.TelvarenRectangleF)


        /// <summary>
        /// Draws a string
        /// </summary>
        /// <param name="surface">The surface on which to draw</param>
        /// <param name="txt">The string to draw</param>
        /// <param name="font">The font to draw it with</param>
        /// <param name="brush">The brush to draw it with</param>
        /// <param name="layoutRectangle">The area in which to draw the string</param>
        /// <param name="format">The format to draw the string</param>
        /// <remarks>
        /// This method was abstracted so that TelvarenCodeReadingView can override it
        /// to draw the embedded ocr fonts differently.
        /// </remarks>
        /// 
        protected virtual void DrawString(ITelvarenSurface surface, string txt, ITelvarenFont font, ITelvarenBrush brush, TelvarenRectangleF layoutRectangle, TelvarenStringFormat format)
        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawString(Cognex.Telvaren.Drawing.ITelvarenSurface, System.String, Cognex.Telvaren.Drawing.ITelvarenFont, Cognex.Telvaren.Drawing.ITelvarenBrush, Cognex.Telvaren.Geometry.TelvarenRectangleF, Cognex.Telvaren.Drawing.TelvarenStringFormat)
            // This is the single point where every text pass goes through: glow, shadow and main
            // text. An override changes all three.
            surface.DrawString(txt, font, brush, layoutRectangle, format);
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.DrawString(Cognex.Telvaren.Drawing.ITelvarenSurface, System.String, Cognex.Telvaren.Drawing.ITelvarenFont, Cognex.Telvaren.Drawing.ITelvarenBrush, Cognex.Telvaren.Geometry.TelvarenRectangleF, Cognex.Telvaren.Drawing.TelvarenStringFormat)

        public override IRawElementProviderFragment Provider
        {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.Provider
            get
            {   // Cognex.Telvaren.View.Implementation.TelvarenTextView.Provider.get
                const string telvarenProvider = "Cognex.Telvaren.Controls.UIA.View.TelvarenTextViewProvider";
                // The provider is created once on first request and then cached in
                // ProviderFragment.
                return ProviderFragment ?? (ProviderFragment = CreateProvider(telvarenProvider));
            }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.Provider.get
        }   // Cognex.Telvaren.View.Implementation.TelvarenTextView.Provider

        private ITelvarenImage _glowImage = null;
        private TelvarenDecoration _textDecoration = new TelvarenDecoration();
        private float _textGap = 0;
        private const char RightArrow = '⇨';
        private const char LeftArrow = '⇦';
        private const char Delete = '\u007f';   // rendered as a custom back-space key image (when the backspace key is enabled).
    }   // Cognex.Telvaren.View.Implementation.TelvarenTextView
}   // Cognex.Telvaren.View.Implementation
