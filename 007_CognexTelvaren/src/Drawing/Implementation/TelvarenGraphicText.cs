using System;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing.Implementation
{
    /// <summary>
    /// Represents text
    /// </summary>
    [TelvarenSerializableAttribute]
    public class TelvarenGraphicText : TelvarenGraphicBase
    {
        private string _text;
        private ITelvarenFont _font;
        private ITelvarenBrush _background;
        private TelvarenRectangleF _layoutRectangle;
        /// <summary>
        /// Fixed at construction: selects whether the box is measured from the scaled font or
        /// scaled from the layout rectangle.
        /// </summary>
        private readonly bool _autoSize;
        private TelvarenStringFormat _format;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenGraphicText"/> class.
        /// </summary>
        /// <param name="brush">The color to use when drawing the text. Cannot be null.</param>
        /// <param name="pen">The color to use when outlining the text.  May be null.</param>
        /// <param name="text">The text to display.  Cannot be null.</param>
        /// <param name="background">The brush that defines the background behind the text.
        /// May be null to display normal background color.</param>
        /// <param name="font">The font.  Cannot be null.</param>
        /// <param name="layoutRectangle">The rectangle in which to draw the text.</param>
        /// <param name="autoSize">if set to <c>true</c> then the size of the text is measured
        /// with the scaled font instead of scaling the layoutRectangle.</param>
        /// <param name="format">The alignment of text.</param>
        public TelvarenGraphicText(ITelvarenBrush brush, ITelvarenPen pen, ITelvarenBrush background, string text, ITelvarenFont font, TelvarenRectangleF layoutRectangle, bool autoSize, TelvarenStringFormat format)
            : base(brush, pen)
        {
            // Text, font and brush are all used unconditionally when drawing, so null is rejected
            // here; the property setters do not repeat this check.
            if (text == null) { throw new ArgumentNullException("text"); }
            if (font == null) { throw new ArgumentNullException("font"); }
            if (brush == null) { throw new ArgumentNullException("brush"); }
            _text = text;
            _font = font;
            _background = background;
            _layoutRectangle = layoutRectangle;
            _autoSize = autoSize;
            _format = format;
        }

        #region Text drawing properties
        // required for netCf serialization
        private TelvarenGraphicText(){}

        /// <summary>
        /// Gets or sets the text to be rendered.
        /// </summary>
        /// <value>The text to be rendered.</value>
        public string Text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the font to be used rendering the text.
        /// Scales up with increasing scale.
        /// </summary>
        /// <value>The graphic's font.</value>
        public ITelvarenFont Font
        {
            get { return _font; }
            set
            {
                if (_font != value)
                {
                    _font = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the brush used to fill the background of the text.
        /// If no brush is specified then the background of the surface
        /// will be used.  Scales up with increasing scale.
        /// </summary>
        /// <value>The background brush for the text.</value>
        public ITelvarenBrush Background
        {
            get { return _background; }
            set
            {
                if (_background != value)
                {
                    _background = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the rectangle where the text should be laid out.
        /// Scales up with increasing scale.
        /// </summary>
        public TelvarenRectangleF LayoutRectangle
        {
            get { return _layoutRectangle; }
            set
            {
                if (_layoutRectangle != value)
                {
                    _layoutRectangle = value;
                    Invalidate();
                }
            }
        }

        /// <inheritdoc/>
        public override TelvarenVector2F Location
        {
            get { return LayoutRectangle.Center; }
            // The setter does nothing; text is placed only through LayoutRectangle.
            set { }
        }

        public TelvarenStringFormat Format
        {
            get { return _format; }
            set
            {
                if (_format != value)
                {
                    _format = value;
                    Invalidate();
                }
            }
        }
        #endregion

        /// <inheritdoc />
        public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            // The brush argument only acts as an on/off switch; the text is drawn with this
            // graphic's own Brush.
            if (brush != null)
            {
                TelvarenRectangleF boundingBox = GetBoundingBox(surface);
                // The background goes down first so the text is drawn on top of it.
                if (Background != null)
                {
                    surface.FillRectangle(Background, boundingBox);
                }
                // scale up the font if necessary, for display
                ITelvarenFont scaledFont = GetScaledFont(surface, _font);
                // in this case, we have already computed the scaling factor, and incorporated it into 
                // the text dimensions.  So draw without scaling the text.
                float saveScale = surface.ContentScale;
                // The font is already scaled, so content scale is forced to 1 to avoid scaling
                // twice; finally puts the surface's scale back even if drawing throws.
                try
                {
                    surface.ContentScale = 1.0f;
                    surface.DrawString(_text, scaledFont, this.Brush, boundingBox, _format);
                }
                finally
                {
                    surface.ContentScale = saveScale;
                }
            }
        }

        /// <inheritdoc />
        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            // Checks and uses this graphic's Pen, not the pen argument.
            if (Pen != null)
            {
                TelvarenRectangleF boundingBox = GetBoundingBox(surface);
                surface.DrawRectangle(Pen, boundingBox);
            }
        }

        /// <inheritdoc />
        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            if (surface == null)
            {
                return _layoutRectangle;
            }
            TelvarenRectangleF boundingBox = new TelvarenRectangleF();
            // Only the top-left corner is mapped; the size is worked out separately below.
            boundingBox.Location = surface.FrameToClientTransform.MapPoint(_layoutRectangle.Location);
            if (_autoSize)
            {
                // if autosizing, ignore the transform and compute actual string size / layout rectangle size
                // compute the actual position of the text
                // scale up the font if necessary, for measurement
                float saveScale = surface.ContentScale;
                try
                {
                    ITelvarenFont scaledFont = GetScaledFont(surface, _font);
                    // in this case, we have already computed the scaling factor, and incorporated it into 
                    // the text dimensions.  So draw without scaling the text.
                    surface.ContentScale = 1.0f;
                    // The measured size follows the text, not the layout rectangle's size.
                    boundingBox.Size = surface.MeasureString(_text, scaledFont);
                }
                finally
                {
                    surface.ContentScale = saveScale;
                }
            }
            else
            {
                // to determine scaling, map a unit vector and adjust the layout rectangle to match
                // can be used for size and location
                TelvarenVector2F mappedUnitVector = surface.FrameToClientTransform.MapVector(new TelvarenVector2F(1f, 0f));
                // Length of the mapped unit X vector, measured as |x|+|y|. It equals the true
                // scale only when there is no rotation: a pure 2x zoom maps (1,0) to (2,0), factor
                // 2.
                float scalingFactor = Math.Abs(mappedUnitVector.X) + Math.Abs(mappedUnitVector.Y);
                // Both width and height use this one factor, so aspect ratio is kept.
                boundingBox.Size = _layoutRectangle.Size * scalingFactor;
            }
            return boundingBox;
        }
    }
}
