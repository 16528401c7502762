/*
 * Lays out and draws an icon inside a view's client area. ComputeDrawingBounds shrinks the client
 * bounds by the border and scales the icon down to fit. It then places the icon by its horizontal
 * and vertical alignment and stores the icon box, icon size and remaining content box in fields.
 * DrawIcon reads those fields, so the bounds must be computed first, as InternalDraw does. When
 * the view is neither enabled nor selected, a grey copy of the icon is built once and cached until
 * the icon changes. A subclass can enable button styling through ShowIconAsButton, which halves
 * the icon's space and adds a 3D rounded frame.
 */
using System;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// A view with an icon and a background, dependant on the "Enabled" state of
    /// the view.
    /// </summary>
    public class TelvarenIconView : TelvarenView
    {
        #region Private fields

        /// <summary>
        /// The icon is reference counted; Dispose sets Icon to null so the count is released.
        /// </summary>
        internal TelvarenDynamicValueWithReferenceCount<ITelvarenImage> IconProperty =
            new TelvarenDynamicValueWithReferenceCount<ITelvarenImage>("Icon");

        /// <summary>
        /// Defaults to Center; the constructor hooks changes to invalidation.
        /// </summary>
        public readonly ITelvarenDynamicValue<TelvarenHorizontalAlignment> HorizontalIconAlignmentProperty =
            new TelvarenDynamicValue<TelvarenHorizontalAlignment>("HorizontalIconAlignment", TelvarenHorizontalAlignment.Center);

        public readonly ITelvarenDynamicValue<TelvarenVerticalAlignment> VerticalIconAlignmentProperty =
            new TelvarenDynamicValue<TelvarenVerticalAlignment>("VerticalIconAlignment", TelvarenVerticalAlignment.Center);

        /// <summary>
        /// When true, the icon is drawn with DrawImageTransparent, and the grey copy takes the
        /// icon's top-left pixel as its transparent colour.
        /// </summary>
        private bool _iconIsTransparent = true;

        /// <summary>
        /// Frame thickness around the icon in button mode and zero otherwise; it is set by
        /// ComputeDrawingBounds and read by DrawIcon.
        /// </summary>
        private int _iconBorder;
        private TelvarenRectangleF _iconDrawingBounds;
        /// <summary>
        /// The scaled icon size without the frame, which DrawIcon uses to center the image.
        /// </summary>
        private TelvarenVector2F _iconDrawingSize;
        /// <summary>
        /// The part of the bounds left for other content once the icon is placed beside it.
        /// </summary>
        private TelvarenRectangleF _contentDrawingBounds;

        /// <summary>
        /// Grey copy for the disabled look; it is cleared whenever Icon is set.
        /// </summary>
        private ITelvarenImage _grayIcon;

        #endregion

        #region Construction/destruction

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        /// <param name="name">Name to associate with this view.</param>
        public TelvarenIconView(ITelvarenNamedItem name)
            : base(name)
        {
            // Changes to the icon or either alignment redraw the view.
            IconProperty.ValueChanged += OnInvalidated;
            HorizontalIconAlignmentProperty.ValueChanged += OnInvalidated;
            VerticalIconAlignmentProperty.ValueChanged += OnInvalidated;
        }

        protected override void Dispose(bool disposing)
        {
            Icon = null;    // Just so that IconProperty.RefCount goes to zero.
            base.Dispose(disposing);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Dynamic icon.
        /// </summary>
        public ITelvarenImage Icon
        {
            get { return IconProperty.Value; }
            set 
            { 
                // The cached grey image was built from the previous icon and must not outlive it.
                // It is the icon itself when no grey image could be made, which IconProperty releases.
                if (_grayIcon != null && _grayIcon != IconProperty.Value)
                {
                    _grayIcon.Dispose();
                }
                _grayIcon = null;
                IconProperty.Value = value;
                OnInvalidated();
            }
        }

        /// <summary>
        /// Whether the image has a transparent background (defaults to true).
        /// </summary>
        public bool IconIsTransparent
        {
            get { return _iconIsTransparent; }
            set
            {
                // Invalidates only when the value actually changes.
                if (_iconIsTransparent != value)
                {
                    _iconIsTransparent = value;
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Alignment between the icon and the rest of the view content (if any).
        /// </summary>
        public TelvarenHorizontalAlignment HorizontalIconAlignment
        {
            get { return HorizontalIconAlignmentProperty.Value; }
            set { HorizontalIconAlignmentProperty.Value = value;}
        }

        /// <summary>
        /// Alignment between the icon and the rest of the view content (if any).
        /// </summary>
        public TelvarenVerticalAlignment VerticalIconAlignment
        {
            get { return VerticalIconAlignmentProperty.Value; }
            set { VerticalIconAlignmentProperty.Value = value;}
        }
        #endregion

        #region Protected properties

        /// <summary>
        /// True to draw icon as button.
        /// </summary>
        protected virtual bool ShowIconAsButton
        {
            // Subclasses override this to get the framed button look.
            get { return false; }
        }

        /// <summary>
        /// Icon drawing bounds.
        /// </summary>
        internal TelvarenRectangleF IconDrawingBounds
        {
            get { return _iconDrawingBounds; }
        }

        /// <summary>
        /// Content drawing bounds.
        /// </summary>
        protected TelvarenRectangleF ContentDrawingBounds
        {
            get { return _contentDrawingBounds; }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// offset shifts the inner area right and down by that many units; InternalDraw passes 0.
        /// Results go to the three drawing-bounds fields rather than being returned.
        /// </summary>
        protected void ComputeDrawingBounds(int offset)
        {
            TelvarenRectangleF bounds = ClientBounds;
            float borderSize = Border.Size + Border.IndentSize;

            // For a circular border only the shorter dimension is inset; for example, 100x40 with
            // border size 3 becomes y+3 and height 34, with the width unchanged.
            if (Border.Shape == TelvarenBorderShape.Circle)
            {
                if (bounds.SizeX >= bounds.SizeY)
                {
                    bounds.Y += borderSize;
                    bounds.SizeY -= 2 * borderSize;
                }
                else
                {
                    bounds.X += borderSize;
                    bounds.SizeX -= 2 * borderSize;
                }
            }
            else
            {
                bounds.Shrink(borderSize);
            }

            bounds.X += offset;
            bounds.Y += offset;

            ITelvarenImage icon = Icon;

            // With no usable icon, the empty icon box leaves all of the bounds to the content.
            if (icon == null || icon.IsDisposed)
            {
                _iconDrawingBounds = TelvarenRectangleF.Empty;
                _iconDrawingSize = TelvarenVector2F.Empty;
                _contentDrawingBounds = bounds;
                return;
            }

            TelvarenVector2F availableSize = bounds.Size;

            // In button mode the icon gets half the width, minus a frame of min(3, height/8) on
            // each side. For example, 80x16 bounds give a frame of 2 and 36x12 of space.
            if (ShowIconAsButton)
            {
                availableSize.X /= 2;
                _iconBorder = Math.Min(3, (int)bounds.SizeY / 8);
                availableSize.X -= _iconBorder * 2;
                availableSize.Y -= _iconBorder * 2;
            }
            else
            {
                _iconBorder = 0;
            }

            // The native size is scaled by DrawingScale before fitting.
            TelvarenVector2F iconSize = icon.Bounds.Size * DrawingScale;

            int margin = Border.Margin;

            // Scales uniformly by the tighter ratio; a 48x32 icon in 36x12 uses 0.375 and becomes
            // 18x12. The Min clamps absorb float rounding.
            if (iconSize.X > availableSize.X || iconSize.Y > availableSize.Y)
            {
                iconSize *= Math.Min(1.0f, Math.Min(availableSize.X/iconSize.X, availableSize.Y/iconSize.Y));
                iconSize.X = Math.Min(iconSize.X, availableSize.X);
                iconSize.Y = Math.Min(iconSize.Y, availableSize.Y);
            }

            // The box includes the frame on both sides; its position is set by the alignment
            // below.
            TelvarenRectangleF iconBounds = new TelvarenRectangleF(0, 0, iconSize.X + _iconBorder * 2, iconSize.Y + _iconBorder * 2);
            TelvarenRectangleF contentBounds = bounds;

            TelvarenHorizontalAlignment horizAlignment = HorizontalIconAlignment;
            TelvarenVerticalAlignment vertAlignment = VerticalIconAlignment;

            // When vertical alignment is Top or Bottom, Left and Right do not take width from the
            // content. Likewise, when horizontal alignment is Left or Right, Top and Bottom do not
            // take height from it.
            bool iconOnLeftRight = vertAlignment == TelvarenVerticalAlignment.Top || vertAlignment == TelvarenVerticalAlignment.Bottom;
            bool iconOnTopBottom = horizAlignment == TelvarenHorizontalAlignment.Left ||
                horizAlignment == TelvarenHorizontalAlignment.Right;

            // Automatic resolves to Right when the icon is not at the top or bottom, to Fill in
            // button mode, and otherwise to the text format's alignment. Any exception while
            // reading the format falls back to Center.
            if (horizAlignment == TelvarenHorizontalAlignment.Automatic)
            {
                try
                {
                    if (!iconOnLeftRight)
                        horizAlignment = TelvarenHorizontalAlignment.Right;
                    else if (ShowIconAsButton)
                        horizAlignment = TelvarenHorizontalAlignment.Fill;
                    else
                        horizAlignment = GetDrawingFormat().StringFormat.HorizontalAlignment;
                }
                catch
                {
                    horizAlignment = TelvarenHorizontalAlignment.Center;
                }
            }

            // Center and Fill leave the content bounds whole, so content shares the space with the
            // icon.
            switch (horizAlignment)
            {
                case TelvarenHorizontalAlignment.Center:
                    iconBounds.X = bounds.X + (bounds.SizeX - iconBounds.SizeX) / 2;
                    break;

                case TelvarenHorizontalAlignment.Left:
                    iconBounds.X = bounds.X + margin;
                    if (!iconOnLeftRight)
                    {
                        // The content starts one margin past the icon's right edge and loses the
                        // icon width plus one margin.
                        contentBounds.X = iconBounds.LastX + margin;
                        contentBounds.SizeX = bounds.SizeX - iconBounds.SizeX - margin;
                    }
                    break;

                case TelvarenHorizontalAlignment.Right:
                    // The icon is placed one margin in from the right edge, and the content keeps
                    // the left part.
                    iconBounds.X = bounds.LastX - iconBounds.SizeX - margin;
                    if (!iconOnLeftRight)
                    {
                        contentBounds.X = bounds.X;
                        contentBounds.SizeX = bounds.SizeX - iconBounds.SizeX - margin;
                    }
                    break;

                // Fill stretches the icon box over the full width, while DrawIcon still centers
                // the image in it.
                case TelvarenHorizontalAlignment.Fill:
                    iconBounds.X = bounds.X;
                    iconBounds.SizeX = bounds.SizeX;
                    break;
            }

            // This mirrors the horizontal resolution: Top when the icon is not at the left or
            // right, Fill in button mode, otherwise the text format's alignment, and Center on an
            // exception.
            if (vertAlignment == TelvarenVerticalAlignment.Automatic)
            {
                try
                {
                    if (!iconOnTopBottom)
                        vertAlignment = TelvarenVerticalAlignment.Top;
                    else if (ShowIconAsButton)
                        vertAlignment = TelvarenVerticalAlignment.Fill;
                    else
                        vertAlignment = GetDrawingFormat().StringFormat.VerticalAlignment;
                }
                catch
                {
                    vertAlignment = TelvarenVerticalAlignment.Center;
                }
            }

            switch (vertAlignment)
            {
                case TelvarenVerticalAlignment.Center:
                    iconBounds.Y = bounds.Y + (bounds.SizeY - iconBounds.SizeY) / 2;
                    break;

                case TelvarenVerticalAlignment.Top:
                    iconBounds.Y = bounds.Y + margin;
                    if (!iconOnTopBottom)
                    {
                        contentBounds.Y = iconBounds.LastY + margin;
                        contentBounds.SizeY = bounds.SizeY - iconBounds.SizeY - margin;
                    }
                    break;

                case TelvarenVerticalAlignment.Bottom:
                    iconBounds.Y = bounds.LastY - iconBounds.SizeY - margin;
                    if (!iconOnTopBottom)
                    {
                        contentBounds.Y = bounds.Y;
                        contentBounds.SizeY = bounds.SizeY - iconBounds.SizeY - margin;
                    }
                    break;

                case TelvarenVerticalAlignment.Fill:
                    iconBounds.Y = bounds.Y;
                    iconBounds.SizeY = bounds.SizeY;
                    break;
            }

            // The results are stored for DrawIcon and for subclasses through the bounds
            // properties.
            _iconDrawingBounds = iconBounds;
            _iconDrawingSize = iconSize;
            _contentDrawingBounds = contentBounds;
        }

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // This must run before DrawIcon, which relies on the icon size and frame computed
            // here.
            ComputeDrawingBounds(0);

            // The background is filled first so the icon is painted over it.
            FillBackground(surface, ClientBounds);
            
            DrawIcon(surface, IconDrawingBounds);
        }

        /// <summary>
        /// The image is centered in bounds at the size from the last ComputeDrawingBounds call, so
        /// the bounds passed in need not match that size.
        /// </summary>
        protected void DrawIcon(ITelvarenSurface surface, TelvarenRectangleF bounds)
        {
            ITelvarenImage icon = Icon;

            if (icon == null || icon.IsDisposed)
                return;

            // The grey look applies only when the view is disabled and not selected.
            if (!Enabled && !Selected)
            {
                if (_grayIcon == null)
                {
                    TelvarenColor iconTransparentColor = TelvarenColors.Empty;

                    if (IconIsTransparent)
                    {
                        try
                        {
                            // The top-left pixel is taken as the transparent colour; if reading it
                            // fails, Empty is used.
                            iconTransparentColor = icon.Buffer.GetPixel(TelvarenVector2.Empty);
                        }
                        catch
                        {
                            iconTransparentColor = TelvarenColors.Empty;
                        }
                    }
                    
                    // The brightness of the view's background colour is passed so the grey copy is
                    // made against it.
                    _grayIcon = TelvarenImage.CreateGrayImage(icon, iconTransparentColor, ViewDrawingBackgroundColor.Brightness, 80);
                }

                icon = _grayIcon;

                // Grey image creation can leave nothing usable, in which case nothing is drawn.
                if (icon == null || icon.IsDisposed)
                    return;
            }

            if (ShowIconAsButton)
            {
                ITelvarenDrawingFormat drawingFormat = GetDrawingFormat();

                // The frame uses the format's background, or the view's background colour when the
                // format's is empty.
                TelvarenDrawing.Draw3DRoundRectangle(surface, bounds,
                        _iconBorder, _iconBorder,
                        drawingFormat.Background.IsEmpty ? ViewDrawingBackgroundColor : drawingFormat.Background,
                        true, true, true, false);
            }

            TelvarenRectangleF iconRect = new TelvarenRectangleF(
                new TelvarenVector2F(bounds.X + (bounds.SizeX - _iconDrawingSize.X) / 2,
                                bounds.Y + (bounds.SizeY - _iconDrawingSize.Y) / 2),
                _iconDrawingSize);

            // Nothing is drawn when either side is under one unit, as when the layout leaves no
            // room.
            if (iconRect.SizeX >= 1.0 && iconRect.SizeY >= 1.0)
            {
                if (IconIsTransparent)
                {
                    surface.DrawImageTransparent(icon, iconRect, icon.Bounds, TelvarenColors.Empty);
                }
                else
                {
                    surface.DrawImage(icon, iconRect, icon.Bounds);
                }
            }
        }
        #endregion
    }
}
