using System;
using System.Collections.Generic;

using Cognex.Telvaren.Core;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.ComponentModel.Implementation;



namespace Cognex.Telvaren.Drawing.Implementation
{
    using Strings = Cognex.Telvaren.Core.Strings;
    /// <summary>
    /// Provides a base implementation for custom graphic classes.
    /// </summary>
    /// <remarks>
    /// This class supplies the basic properties and event handling.  This
    /// class does not implement the GetBoundingBox method.
    /// As for the drawing methods, only the <see cref="Fill(ITelvarenSurface,ITelvarenBrush)"/>
    /// and <see cref="Outline(ITelvarenSurface,ITelvarenPen)"/> methods are implemented
    /// (performing nothing).  All other drawing and hit test methods are
    /// left to derived classes to implement using the foundation methods.
    /// </remarks>
    [TelvarenSerializable]
    public abstract partial class TelvarenGraphicBase : TelvarenComponentBase, ITelvarenEditableGraphic, ITelvarenOrderedGraphic, ITelvarenGraphic
    {
        private ITelvarenBrush _brush;
        private ITelvarenPen _pen;
        private ITelvarenEditableGraphicHandle[] _handles;
        private string _lblText;
        private int _zOrder;
        private TelvarenGraphicChangeMode _editFlags = TelvarenGraphicChangeMode.All;
        private ITelvarenFont _lblFont = TelvarenFonts.SansSerif2;
        private TelvarenColor _lblForeColor = TelvarenColors.Black;
        private TelvarenColor _lblBackColor = TelvarenColors.Empty;
        private TelvarenTextScaleMode _lblScaleMode = TelvarenTextScaleMode.UIScale;


        // Constructors and Disposables

        /// <summary>
        /// This constructor is used by derived classes.
        /// </summary>
        /// <param name="brush">
        /// A <see cref="TelvarenBrush" /> object to use to fill in the interior
        /// of the graphic.
        /// </param>
        /// <param name="pen">
        /// A <see cref="TelvarenPen" /> object to use to stroke the border
        /// and edges of the graphic.
        /// </param>
        protected TelvarenGraphicBase(ITelvarenBrush brush, ITelvarenPen pen)
          : base("Graphic", "Graphic", null)
        {
            _brush = brush;
            _pen = pen;
        }

        /// <summary>
        /// This constructor is used by derived classes.
        /// </summary>
        protected TelvarenGraphicBase()
            : base("Graphic", "Graphic", null)
        { }


        // Public Properties

        /// <summary>
        /// Gets or sets the <see cref="TelvarenPen"/> object used to stroke the
        /// outline of the graphic.
        /// </summary>
        /// <remarks>
        /// Setting the value of this property fires an Invalidated event.
        /// </remarks>
        public ITelvarenPen Pen
        {
            get { return _pen; }
            set
            {
                if (_pen != value)
                {
                    _pen = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="TelvarenBrush"/> object used to fill in
        /// the interior of the graphic.
        /// </summary>
        /// <remarks>
        /// Setting the value of this property fires an Invalidated event.
        /// </remarks>
        public ITelvarenBrush Brush
        {
            get { return _brush; }
            set
            {
                if (_brush != value)
                {
                    _brush = value;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The flags indicating which attributes of the graphic can be edited.
        /// </summary>
        public TelvarenGraphicChangeMode EditFlags
        {
            get
            {
                return _editFlags;
            }
            set
            {
                if (_editFlags != value)
                {
                    _editFlags = value;
                    InvalidateHandles();
                    Invalidate();
                }
            }
        }

        public virtual TelvarenVector2F Location
        {
            get { return GetBoundingBox(null).Center; }
            set { }
        }

        public int ZOrder
        {
            get { return _zOrder; }
            set { _zOrder = value; }
        }

        public bool CanEdit(TelvarenGraphicChangeMode mode)
        {
            return (_editFlags & mode) == mode;
        }

        /// <summary>
        /// Calculates the bounding box of this graphic.
        /// </summary>
        /// <param name="surface">
        /// The surface this graphic will be drawn on.
        /// </param>
        public abstract TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface);

        protected virtual void Invalidate(TelvarenRectangleF rect)
        { if (Invalidated != null) Invalidated(this, new TelvarenInvalidatedEventArgs(rect)); }

        protected void Invalidate() { Invalidate(TelvarenRectangleF.Infinite); }


        /// <summary>
        /// Raised when the graphic changes in some way.
        /// </summary>
        /// <remarks>
        /// <para>
        /// A custom graphic type may be designed to raise this event when
        /// changes are made to the graphic that may affect its appearance,
        /// bounding shape, or hit detection.  The event arguments may be used
        /// to determine the area impacted by the change.
        /// </para>
        /// </remarks>
        public event TelvarenInvalidatedEventHandler Invalidated;


        /// <summary>
        /// Calculates the distance between this graphic and the specified point.
        /// </summary>
        /// <param name="surface">
        /// The surface this graphic will be drawn on.
        /// </param>
        /// <param name="point">
        /// The X,Y position to calculate the distance from, in frame coordinates.
        /// </param>
        /// <returns>
        /// The calculated distance between the two points.
        /// </returns>
        /// <remarks>
        /// The default calculation simply gets the distance between the 
        /// bounds rectangle edges, and is not very performance intensive.
        /// Custom graphics classes my optionally implement a more precise
        /// edge-to-edge distance computation if available.
        /// </remarks>
        public virtual float GetDistance(ITelvarenSurface surface, TelvarenVector2F point)
        {
            return TelvarenMath.PointToRectangleDist(point, GetBoundingBox(surface));
        }


        //- Drawing Operations ------------------------------------------------------

        /// <summary>
        /// Draws this graphic on a display surface.
        /// </summary>
        /// <param name="surface">
        /// The surface to draw this graphic on.
        /// </param>
        /// <remarks>
        /// Clients should not call this method directly.  Instead, they should
        /// draw this graphic through a <see cref="TelvarenGraphic"/>.  By calling
        /// this method, the surface should draw the graphic as if its frame of
        /// reference was (0,0 1,1), and not worry about scaling, rotating, or
        /// repositioning the graphic.
        /// <para>
        /// When this graphic is drawn, any label text it has will be drawn
        /// first, followed by the fill and outline that the custom graphic
        /// class implements.     
        /// </para>
        /// <para>
        /// Clients that do not want to draw the label should instead call
        /// <see cref="DrawWithoutLabel(ITelvarenSurface)"/>.
        /// </para>
        /// </remarks>
        public virtual void Draw(ITelvarenSurface surface)
        {
            DrawGraphicLabel(surface);
            Fill(surface, Brush);
            Outline(surface, Pen);
        }

        /// <summary>
        /// Draws this graphic on a display surface without any label text.
        /// </summary>
        /// <param name="surface">
        /// The surface to draw this graphic on.
        /// </param>
        /// <remarks>
        /// No label text will be drawn for this graphic.  Additionally, the
        /// outline and fill will still be drawn, just as in
        /// <see cref="Draw(ITelvarenSurface)"/>.
        /// </remarks>
        public virtual void DrawWithoutLabel(ITelvarenSurface surface)
        {
            Fill(surface, Brush);
            Outline(surface, Pen);
        }

        /// <summary>
        /// Fills the interior of this graphic on a surface.
        /// </summary>
        /// <param name="surface">
        /// The surface to draw this graphic on.
        /// </param>
        /// <param name="brush">
        /// A <see cref="TelvarenBrush" /> object to use to fill in the interior
        /// of this graphic.
        /// </param>
        /// <remarks>
        /// The default implementation of this method is empty.  Custom graphic
        /// classes should provide an override of this method to perform the
        /// filling portion of drawing this graphic.  This method should not
        /// draw any labels that this graphic may have.  Additionally, custom
        /// graphics should draw this graphic as if it were in a (0,0 1,1)
        /// frame of reference.
        /// <para>
        /// This method is called by the derived class <see cref="TelvarenGraphic"/>.
        /// As such, this method may be called with a <see cref="TelvarenBrush"/>
        /// that is different from the brush currently set for this graphic.
        /// This is done when someone using a <see cref="TelvarenGraphic"/> sets
        /// different brushes for it (unfilled, selected, in-error, etc).
        /// </para>
        /// <para>
        /// When custom graphic classes need to fill the entire interior
        /// with this brush, or just the interior pixels (and not the
        /// outline), then they may call one of the foundation methods
        /// <see cref="FillWithMask(ITelvarenSurface,ITelvarenBrush)"/> or
        /// <see cref="CreateMaskImage(ITelvarenSurface,ITelvarenBrush,ITelvarenBrush,TelvarenRectangleF)"/>.
        /// </para>
        /// </remarks>
        public virtual void Fill(ITelvarenSurface surface, ITelvarenBrush brush) { }

        /// <summary>
        /// Draws the outline of this graphic on a surface.
        /// </summary>
        /// <param name="surface">
        /// The surface to draw this graphic on.
        /// </param>
        /// <param name="pen">
        /// A <see cref="TelvarenPen" /> object to use to draw the outline
        /// of this graphic.
        /// </param>
        /// <remarks>
        /// The default implementation of this method is empty.  Custom graphic
        /// classes should provide an override of this method to perform the
        /// outlining portion of drawing this graphic.  This method should not
        /// draw any labels that this graphic may have.  Additionally, custom
        /// graphics should draw this graphic as if it were in a (0,0 1,1)
        /// frame of reference.
        /// <para>
        /// This method is called by the derived class <see cref="TelvarenGraphic"/>.
        /// As such, this method may be called with a <see cref="TelvarenPen"/>
        /// that is different from the brush currently set for this graphic.
        /// This is done when someone using a <see cref="TelvarenGraphic"/> sets
        /// different brushes for it (unfilled, selected, in-error, etc).
        /// </para>
        /// <para>
        /// The current foundation API for creating shapes does not allow for
        /// a custom stroke type.  Therefore, the line segments of this graphic
        /// should be drawn as regular lines, segmenting them if they need to
        /// be curved.  Custom graphic implementations should therefore set
        /// Pen.PenStyle to TelvarenPenStyle.Solid when performing the actual line
        /// drawing so as to avoid drawing problems when switching to/from
        /// unfilled or other brushes.
        /// </para>
        /// </remarks>
        public virtual void Outline(ITelvarenSurface surface, ITelvarenPen pen) { }


        /// <summary>
        /// Fills the image and interior of this graphic with the specified
        /// brush.
        /// </summary>
        /// <param name="surface">
        /// The surface to draw this graphic on.
        /// </param>
        /// <param name="brush">
        /// The <see cref="TelvarenBrush"/> to use when on a pixel that this graphic covers.
        /// </param>
        /// <remarks>
        /// Use this method from within your brush's implementation of
        /// <see cref="Fill(ITelvarenSurface,ITelvarenBrush)"/>.
        /// <para>
        /// This method will call your object's implementation of
        /// <see cref="FillMask(ITelvarenSurface,ITelvarenBrush,ITelvarenBrush)"/>, giving it
        /// the specified brush and an appropriate transparent color.  The
        /// result will be a bitmap of the specified filling, masked to just
        /// the non-transparent pixels.  That bitmap can then be drawn to the
        /// surface with transparency.
        /// </para>
        /// <para>
        /// The net result is that this method will fill just the interior
        /// of this graphic with the specified brush.
        /// </para>
        /// </remarks>
        protected void FillWithMask(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            // A null brush draws nothing. No mask image is created and the surface is left
            // unchanged.
            if (brush != null)
            {
                // Get pixel-aligned bounding box, clipped to surface clip.
                TelvarenRectangleF destBounds = TelvarenRectangleF.Intersect(GetBoundingBox(surface), surface.ClipBounds).Round();

                // When the bounding box lies outside the clip, the rounded intersection has zero
                // size. Returning here avoids asking CreateMaskImage for an empty bitmap, which
                // would yield null.
                if (destBounds.IsZeroSize) return;

                // Create colored bitmap mask in transparent color
                TelvarenColor transpColor = (brush.Color == TelvarenColors.Magenta ? TelvarenColors.Green : TelvarenColors.Magenta);
                // This mask brush paints the pixels outside the shape. DrawImageTransparent then
                // leaves exactly those pixels undrawn.
                ITelvarenBrush mask = TelvarenBrush.Get(transpColor);

                try
                {
                    using (ITelvarenImage maskImage = CreateMaskImage(surface, brush, mask, destBounds))
                    {
                        surface.DrawImageTransparent(maskImage, destBounds, maskImage.Bounds, transpColor);
                    }
                }
                finally
                {
                    // The mask brush is disposed even when creating or drawing the image throws.
                    if (mask != null) mask.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a transparent image of the specified brush suitable
        /// for alpha-blit to filling this graphic.
        /// </summary>
        /// <param name="surface">
        /// The surface to draw this graphic on.
        /// </param>
        /// <param name="foreground">
        /// The <see cref="TelvarenBrush"/> to fill in pixels that this graphic covers.
        /// </param>
        /// <param name="background">
        /// The <see cref="TelvarenBrush"/> to fill in pixels that this graphic does not cover.
        /// </param>
        /// <param name="destBounds">
        /// The rectangle (relative to the surface frame) in which you intend
        /// to draw the image.
        /// </param>
        /// <remarks>
        /// The image is created without ANY filtering (anti-aliasing).  The
        /// image may contain pixels with no filling (100% transparent)
        /// and pixels filled with the foreground brush.  No pixels will have
        /// a background fill.
        /// <para>
        /// To avoid allocating excessively large bitmaps, the created bitmap
        /// is created at the same scale as the surface frame.  That is, if
        /// the destBounds provided is (1000, 1000), and the frame is
        /// (0,0 10,10), then the resulting image will be 100x100 pixels, not
        /// 1000x1000.  This will avoid allocating a very large bitmap, but
        /// means the image cannot be with regular, non-scaling transforms.
        /// If you do want a full-resolution implementation, you can simply
        /// use this method as an example to create your own mask-creation
        /// code and do not call this method.
        /// </para>
        /// <para>
        /// This method is typically called from within your implementation
        /// of the <see cref="Fill(ITelvarenSurface, ITelvarenBrush)">Fill</see> method.
        /// When called within your Fill implementation, you will typically
        /// want to call your <see cref="FillMask(ITelvarenSurface,ITelvarenBrush,ITelvarenBrush)"/>
        /// to generate this image.  (Note that this method is the one you
        /// get by deriving from <see cref="TelvarenGraphicBase"/>.)
        /// </para>
        /// </remarks>
        protected ITelvarenImage CreateMaskImage(ITelvarenSurface surface, ITelvarenBrush foreground, ITelvarenBrush background, TelvarenRectangleF destBounds)
        {
            // The mask is sized from the rounded size of destBounds and anchored at the origin.
            // Bounds of 10.4 by 20.6, for example, give an 10 by 21 pixel buffer.
            TelvarenRectangle maskRect = new TelvarenRectangle(TelvarenVector2.Empty, destBounds.Size.Round());

            // Number wheels give us bad destination bounds from time to time.
            if (maskRect.IsZeroSize)
                return null;

            ITelvarenImageBuffer buffer = TelvarenImage.CreateBuffer(maskRect.Size, TelvarenPixelFormat.Format24RGB);
            // The image maps destBounds onto the whole buffer rectangle. This lets the caller blit
            // it straight back into destBounds.
            ITelvarenImage maskImage = new TelvarenImage(destBounds, TelvarenCoordinateOrientation.Normal, buffer, maskRect);

            using (ITelvarenSurface surf = TelvarenDrawing.CreateSurface(buffer))
            {
                // Using the position of the mask as an offset to our transform is
                // probably best done in a derived subclass of TelvarenSurface.  The base
                // version of TelvarenSurface doesn't know what type of transform it's
                // using.  TelvarenClientSurface knows what transform class it defines,
                // so it can offset the transform.
                TelvarenTransform2DLinear xform = new TelvarenTransform2DLinear((TelvarenTransform2DLinear)surface.FrameToClientTransform);
                // Subtracting destBounds.Location moves the shape so that the corner of the
                // clipped box lands at buffer pixel (0,0). Without this, FillMask would draw at
                // full surface coordinates, mostly outside the small buffer.
                xform.Offset = xform.Offset - destBounds.Location;
                surf.FrameToClientTransform = xform;

                FillMask(surf, foreground, background);
            }

            // The caller owns the returned image and must dispose it. FillWithMask does this with
            // a using block.
            return maskImage;
        }

        /// <summary>
        /// Draws the graphic into a mask for a transparency effect; graphics that support masks override it.
        /// </summary>
        protected virtual void FillMask(ITelvarenSurface surface, ITelvarenBrush foreground, ITelvarenBrush background)
        {
            throw new System.NotSupportedException();
        }


        #region TelvarenGraphic Label Implementation

        /// <summary>
        /// Gets or sets the text label for this graphic to display.
        /// </summary>
        /// <remarks>
        /// The default value is null, indicating that no label should be
        /// drawn.
        /// </remarks>
        public string LabelText
        {
            get { return _lblText; }
            set { _lblText = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="TelvarenFont"/> to use to draw the text label.
        /// </summary>
        /// <remarks>
        /// By default the font is a sans serif font.
        /// </remarks>
        public ITelvarenFont LabelFont
        {
            get { return _lblFont; }
            set { _lblFont = value; }
        }

        /// <summary>
        /// Gets or sets the foreground <see cref="TelvarenColor"/> of the text label.
        /// </summary>
        /// <remarks>
        /// By default the foreground color is
        /// <see cref="TelvarenColors.Black">TelvarenColors.Black</see>,
        /// </remarks>
        public TelvarenColor LabelForeColor
        {
            get { return _lblForeColor; }
            set { _lblForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the background <see cref="TelvarenColor"/> of the text label.
        /// </summary>
        /// <remarks>
        /// By default the background color is
        /// <see cref="TelvarenColors.Empty">TelvarenColors.Empty</see>, meaning transparent.
        /// </remarks>
        public TelvarenColor LabelBackColor
        {
            get { return _lblBackColor; }
            set { _lblBackColor = value; }
        }

        /// <summary>
        /// Gets or sets the mode for scaling the font of the text label.
        /// </summary>
        /// <remarks>
        /// By default, the font is scaled with the UI.  To scale the text
        /// only when zoomed in, specify
        /// <see cref="TelvarenTextScaleMode.ZoomIn">ZoomIn</see>.  To scale when
        /// zoomed out, specify
        /// <see cref="TelvarenTextScaleMode.ZoomOut">ZoomOut</see>.  The font
        /// may be fixed in size by specifying a value of
        /// <see cref="TelvarenTextScaleMode.Fixed">Fixed</see>,
        /// but this value is not intended to be used by you.
        /// </remarks>
        public TelvarenTextScaleMode LabelScaleMode
        {
            get { return _lblScaleMode; }
            set { _lblScaleMode = value; }
        }

        /// <summary>
        /// Draws the text label onto the surface.
        /// </summary>
        /// <param name="surface">
        /// The surface to draw this graphic on.
        /// </param>
        /// <remarks>
        /// You do not call this method; this method is called from within
        /// the <see cref="Draw(ITelvarenSurface)"/> implementation.
        /// <para>
        /// The graphic label is only drawn if the value of the 
        /// <see cref="LabelText"/> is non-null and non-empty ("").
        /// </para>
        /// <para>
        /// The label is drawn centered above the centerline of the
        /// custom graphic.  No effort is made to avoid any data
        /// drawn by the custom graphic.
        /// </para>
        /// </remarks>
        protected virtual void DrawGraphicLabel(ITelvarenSurface surface)
        {
            // A null or empty label skips all drawing, so ContentScale is never touched.
            if (!string.IsNullOrEmpty(_lblText))
            {
                // Save size and color params
                float oldScale = surface.ContentScale;

                try
                {
                    // The font is scaled before ContentScale is forced to 1. GetScaledFont reads
                    // the surface's real scale to choose the size.
                    ITelvarenFont font = GetScaledFont(surface, _lblFont);
                    // Measuring at scale 1 gives the text size in device pixels, matching the
                    // already scaled font.
                    surface.ContentScale = 1.0f;
                    TelvarenVector2F stringSize = surface.MeasureString(_lblText, font);

                    // Margin around text in device pixels.  This is slightly
                    // padded on each side - we don't want the text to touch
                    // the selected rectangle!
                    stringSize.X += 4.0f;

                    // The real scale is restored before GetLabelPoint, because mapping Location to
                    // client coordinates may depend on it.
                    surface.ContentScale = oldScale;

                    // Initial bounding box for label text area.
                    TelvarenVector2F boxSize = stringSize;
                    TelvarenVector2F labelLoc = GetLabelPoint(surface);

                    // Get text area in device pixel terms.
                    surface.ContentScale = 1.0f;
                    // The box sits above the label point with a 4-pixel gap. For text 20 high at
                    // Y=100, the top edge is at 100-24=76.
                    labelLoc.Y -= (stringSize.Y + 4.0f);
                    // Horizontal centring uses the padded width. The 4 extra pixels therefore
                    // split 2 on each side.
                    labelLoc.X -= stringSize.X / 2.0f;

                    TelvarenRectangleF stringBox = new TelvarenRectangleF(labelLoc, boxSize);

                    // Fill and decorate in world pixels...
                    if (_lblBackColor.A != 0)
                    {
                        using (ITelvarenBrush brush = TelvarenBrush.Get(_lblBackColor))
                        {
                            surface.FillRectangle(brush, stringBox);
                        }
                    }

                    // Choose color using this precedence: FG, outline, fill, 
                    TelvarenColor interiorColor = LabelForeColor;

                    // Fallback order: LabelForeColor, then pen colour, then brush colour. Each one
                    // is used only when the previous one is fully transparent.
                    if ((interiorColor.A == 0) && (Pen != null))
                    {
                        interiorColor = Pen.Color;
                    }

                    if ((interiorColor.A == 0) && (Brush != null))
                    {
                        interiorColor = Brush.Color;
                    }

                    // When all three colours are transparent, no text is drawn, though the
                    // background may already have been filled.
                    if (interiorColor.A > 0)
                    {
                        using (ITelvarenBrush brush = TelvarenBrush.Get(interiorColor))
                        {
                            surface.DrawString(_lblText, font, brush, stringBox,
                              new TelvarenStringFormat(TelvarenHorizontalAlignment.Center,
                                TelvarenVerticalAlignment.Center, 0));
                        }
                    }
                }
                finally
                {
                    // The finally block restores ContentScale on every path, including exceptions
                    // from measuring or drawing, because other drawing after this relies on the
                    // surface's scale.
                    surface.ContentScale = oldScale;
                }
            }
        }

        /// <summary>
        /// Calculates the center of this graphic on the specified surface.
        /// </summary>
        /// <param name="surface">
        /// The surface to draw this graphic on.
        /// </param>
        /// <returns>
        /// The calculated center of the graphic, in client coordinates.
        /// </returns>
        /// <remarks>
        /// The default behavior is to call this graphic's Location property
        /// directly.  It then transforms this location from frame coordinates
        /// to client coordinates using the surface's transforms.
        /// <para>
        /// You can override this method to provide a different algorithm to
        /// be used to calculate the center.
        /// </para>
        /// </remarks>
        protected virtual TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
        {
            try
            {
                // Any failure in mapping, such as a transform that cannot map the point or a
                // failing Location getter, falls back to the client origin, so the label is still
                // drawn.
                return surface.FrameToClientTransform.MapPoint(Location);
            }
            catch (Exception)
            {
                return TelvarenVector2F.Empty;
            }
        }

        /// <summary>
        /// Gets an adjusted font of the appropriate size, based on our
        /// LabelScaleMode and the surface's current zoom and UIScale.
        /// </summary>
        /// <param name="surface">
        /// The surface to draw this graphic on.
        /// </param>
        /// <param name="font">
        /// The original font to adjust for scaling.
        /// </param>
        /// <returns>
        /// A modified font required for display.  This may or may not be
        /// the same object as the original font.
        /// </returns>
        protected ITelvarenFont GetScaledFont(ITelvarenSurface surface, ITelvarenFont font)
        {
            // A scale of exactly 1, or no surface, needs no adjustment and returns the same font
            // object.
            if ((surface == null) || (surface.ContentScale == 1.0f))
            {
                return font;
            }

            float effectiveContentScale;

            switch (_lblScaleMode)
            {
                case TelvarenTextScaleMode.Fixed:
                    effectiveContentScale = 1.0f;
                    break;

                case TelvarenTextScaleMode.ZoomIn:
                    // ZoomIn caps the factor at 1, so text shrinks when zoomed out but never grows
                    // past its own size. A scale of 2 gives 1, and 0.5 stays 0.5.
                    effectiveContentScale = Math.Min(surface.ContentScale, 1.0f);
                    break;

                case TelvarenTextScaleMode.ZoomOut:
                    // ZoomOut keeps the factor at least 1, so text grows when zoomed in but never
                    // shrinks. A scale of 0.5 gives 1.
                    effectiveContentScale = Math.Max(surface.ContentScale, 1.0f);
                    break;

                case TelvarenTextScaleMode.UIScale:
                default:
                    effectiveContentScale = surface.ContentScale;
                    break;
            }

            // The size is rounded down to a supported font size, so the label never draws larger
            // than the scaled request.
            float scaledSize = TelvarenFont.SupportedSizeNoBiggerThan(font.Size*effectiveContentScale);
            return TelvarenFont.Get(font.Family, scaledSize, font.Style);
        }

        #endregion

        #region TelvarenEditableGraphic Handle Implementation

        /// <summary>
        /// Handles are built once and cached. InvalidateHandles clears the cache so that an
        /// EditFlags change rebuilds them on the next call.
        /// </summary>
        public ITelvarenEditableGraphicHandle[] GetHandles()
        {
            if (_handles == null)
            {
                _handles = CreateHandles();
            }

            return _handles;
        }

        protected virtual ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            var handles = new List<ITelvarenEditableGraphicHandle>();

            // A Move handle exists only while the Move flag is editable. Changing EditFlags clears
            // the cache so this is checked again.
            if (CanEdit(TelvarenGraphicChangeMode.Move))
            {
                handles.Add(new MoveEditHandle(this));
            }

            return handles.ToArray();
        }

        protected void InvalidateHandles()
        {
            _handles = null;
        }

        protected class MoveEditHandle : TelvarenEditableGraphicHandle
        {
            private readonly TelvarenGraphicBase _graphic;

            public MoveEditHandle(TelvarenGraphicBase graphic)
                : base(Strings.Move, TelvarenGraphicChangeMode.Move, TelvarenCardinalDirections.All, null, null)
            {
                _graphic = graphic;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
            }

            public override TelvarenVector2F Location
            {
                get { return _graphic.Location; }
            }

            public override void DragTo(TelvarenVector2F location)
            {
                // ClippedLocation returns a mouse position kept within Bounds. Adding the
                // mouse-to-handle offset from BeginDrag turns it back into a graphic location, so
                // the shape does not jump to the cursor.
                _graphic.Location = ClippedLocation(location) + MouseToHandleOffset;
                // This raises the event itself rather than calling base.DragTo, which would invoke
                // the null drag delegate.
                OnHandleMoved();
            }
        }

        internal class RotateEditHandle : TelvarenEditableGraphicHandle
        {
            protected ITelvarenRotatableGraphic _graphic;
            protected TelvarenVector2F _rotateCenter;
            protected TelvarenVector2F _dragStart;
            protected float _dragStartAngle;
            private readonly bool _supportParameter;

            public RotateEditHandle(ITelvarenRotatableGraphic graphic, bool supportParameter)
                : base(Strings.Rotate, TelvarenGraphicChangeMode.Rotate, TelvarenCardinalDirections.Horizontal, null, null)
            {
                _graphic = graphic;
                _supportParameter = supportParameter;
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    TelvarenRectangleF bounds = _graphic.GetBoundingBox(null).Normalize();
                    // The handle sits at the horizontal centre of the lower edge of the normalised
                    // bounding box.
                    return new TelvarenVector2F(bounds.Center.X, bounds.LastY);
                }
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
                _dragStart = Location;
                // TelvarenGraphicBase graphics rotate about their Location. Other graphics rotate
                // about their bounding-box centre.
                _rotateCenter = _graphic is TelvarenGraphicBase ? (_graphic as TelvarenGraphicBase).Location : _graphic.GetBoundingBox(null).Center;
                _graphic.StartRotation();
                _dragStartAngle = _graphic.Angle;
            }

            public override void DragTo(TelvarenVector2F location)
            {
                // The angle swept about the centre since the mouse went down is measured from
                // DragStart each time. Every DragTo passes the total change since the start and
                // not a step, and the graphic applies it relative to StartRotation.
                double deltaAngle = TelvarenMath.PointToPointAngle(_rotateCenter, location)
                  - TelvarenMath.PointToPointAngle(_rotateCenter, this.DragStart);

                _graphic.RotateBy((float)TelvarenMath.NormalizeAngle(deltaAngle), _rotateCenter, TelvarenRotateDirection.Clockwise);

                OnHandleMoved();
            }

            public override void EndDrag()
            {
                base.EndDrag();

                _graphic.FinishRotation();
                // The centre is cleared only after FinishRotation has used the rotation that is in
                // progress.
                _rotateCenter = TelvarenVector2F.Empty;
                OnHandleMoved();
            }

            public override void Nudge(float distance, TelvarenCardinalDirections direction)
            {
                try
                {
                    // Each nudge is a full drag cycle, so the graphic gets a
                    // StartRotation/FinishRotation pair around it.
                    BeginDrag(Location);

                    double deltaAngle = direction == TelvarenCardinalDirections.East ? distance : -distance;
                    // The resulting angle is rounded to one decimal. Nudging 1 from 12.34 gives
                    // 13.3, a delta of 0.96, which keeps angles on the 0.1 grid that GetParameters
                    // shows.
                    double currentAngle = Math.Round(_dragStartAngle + deltaAngle, 1);
                    deltaAngle = currentAngle - _dragStartAngle;
                    _graphic.RotateBy((float)deltaAngle, _rotateCenter, TelvarenRotateDirection.NoRotate);
                    EndDrag();

                    OnHandleMoved();
                }
                catch
                {
                }
            }

            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic != null && _supportParameter)
                {
                    double min = double.NegativeInfinity;
                    double max = double.PositiveInfinity;
                    // The resolution of 0.1 and one decimal place match the rounding used in Nudge
                    // and SetParameter.
                    double resolution = 0.1;
                    int decimalPlaces = 1;

                    var angle = _graphic.Angle;
                    return (new ITelvarenEditableNumber[] {
                        new TelvarenEditableNumber(null, angle, angle,
                            Strings.Angle + "{0:F1}°", min, max, resolution, decimalPlaces)});
                }

                return null;
            }

            public override void SetParameter(int index, double value)
            {
                try
                {
                    if (_graphic != null && _supportParameter)
                    {
                        // Only one parameter, the angle, exists, so index is ignored. A rounded
                        // target equal to the current angle makes no change and raises no events.
                        double deltaAngle = Math.Round(value, 1) - _graphic.Angle;

                        if (deltaAngle != 0)
                        {
                            // East means a positive delta in Nudge, so the signed delta passes
                            // through unchanged.
                            Nudge((float)deltaAngle, TelvarenCardinalDirections.East);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        #endregion


        #region IDisposable Implementation
    
        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether the Dispose or the Finalize is doing the clean-up.
        /// </param>
        /// <remarks>
        /// <para>
        /// This method sets <see cref="EditFlags"/> to <see cref="TelvarenGraphicChangeMode.None"/>.
        /// This effectively means that no end-user editing can occur against this
        /// graphic.  Additionally, all outstanding handles are destroyed as well.
        /// </para>
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            // Clear out stuff that's "left over" to avoid any future problems.
            _editFlags = TelvarenGraphicChangeMode.None;
            _handles = null;

            // Now let the base do its stuff.
            base.Dispose(disposing);
        }
        #endregion
    }
}
