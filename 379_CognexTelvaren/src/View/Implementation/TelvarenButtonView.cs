/*
 * A push button view that draws itself from three lazily built bitmaps: up, down and disabled.
 * Mouse down sets Value to True and captures the mouse. Mouse up releases it, resets Value and
 * calls OnClick, going first through a logon authorization request when Secured is set. Dragging
 * out of the bounds cancels the press. The cached bitmaps are dropped whenever the text or the
 * client size changes, and are rebuilt on the next draw. The _contentChanges flag decides whether
 * the icon and text are baked into those bitmaps or drawn live over them every frame.
 */
using System.ComponentModel;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;

using System.Windows.Automation.Provider;

namespace Cognex.Telvaren.View.Implementation
{
    public class TelvarenButtonView : TelvarenTextView
    {
        /// <summary>
        /// Extra descriptor that exposes the Click event; GetProperties merges it with the base
        /// properties.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]
        {
            new TelvarenEventPropertyDescriptor(typeof(TelvarenButtonView), "Click")
        };

        /// <summary>
        /// Pressed state: True from mouse down until release, cancel or disable.
        /// </summary>
        private TelvarenCondition _value;

        /// <summary>
        /// Client size the cached bitmaps were rendered at; InternalDraw compares it against the
        /// current size.
        /// </summary>
        private TelvarenVector2F _cachedImageSize;
        /// <summary>
        /// Image slots for each visual state; Set(null) empties a slot so the next draw rebuilds
        /// it.
        /// </summary>
        private TelvarenReferenceHandle<ITelvarenImage> _upImage;
        private TelvarenReferenceHandle<ITelvarenImage> _downImage;
        private TelvarenReferenceHandle<ITelvarenImage> _disabledImage;
        /// <summary>
        /// When true, the icon and text stay out of the cached bitmaps and are painted on every
        /// draw, so content changes need no rebuild.
        /// </summary>
        private readonly bool _contentChanges;

        /// <summary>
        /// Static, so one merged collection is shared by every button instance.
        /// </summary>
        private static TelvarenPropertyDescriptorCollection __properties;

        #region Construction

        /// <summary>
        /// The Enabled subscription lets disabling the button pop it back up; Dispose removes the
        /// handler.
        /// </summary>
        public TelvarenButtonView(ITelvarenNamedItem name, bool contentChanges)
            : base(name)
        {
            DrawingFormat = new TelvarenDrawingFormat(
                new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center,
                TelvarenStringFormatFlags.NoWrap),
                TelvarenFonts.SansSerif3, TelvarenColors.Black, TelvarenColors.Gray);
            _contentChanges = contentChanges;

            EnabledProperty.ValueChanged += EnabledProperty_ValueChanged;;
        }

        /// <summary>
        /// Resolves to the one-argument constructor, so contentChanges ends up false.
        /// </summary>
        public TelvarenButtonView()
            : this(null)
        {
        }

        public TelvarenButtonView(ITelvarenNamedItem name)
            : this(name, false)
        {
        }

        protected override TelvarenBorder CreateDefaultBorder()
        {
            return new TelvarenBorder(TelvarenBorderShape.Rectangular, TelvarenBorderEffect.ThreeDimensional, 
                4, 0, 2, false);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Frees any unmanaged or managed resources occupied by this view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Cached images are released only on an explicit dispose, and only the first time it
            // runs.
            if (disposing && !IsDisposed)
            {
                ClearCachedImages();
                EnabledProperty.ValueChanged -= EnabledProperty_ValueChanged;;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ITelvarenTypeDescriptorImpl Members

        public override PropertyDescriptorCollection GetProperties()
        {
            // Built on the first call and then returned unchanged to every later caller.
            if (__properties == null)
            {
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }
            return __properties;
        }

        #endregion

        #region Value

        public TelvarenCondition Value
        {
            get { return _value; }
            set
            {
                // Assigning the current value does nothing, so ValueChanged and invalidation fire
                // only on real transitions.
                if (_value != value)
                {
                    _value = value;
                    if (ValueChanged != null)
                        ValueChanged(this, System.EventArgs.Empty);
                    OnInvalidated();
                }
            }
        }

        #region Events

        public event System.EventHandler ValueChanged;

        #endregion

        #endregion

        #region Text

        /// <summary>
        /// Gets or sets the text contents of this view.
        /// </summary>
        /// <returns>The current text.</returns>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // The text may be baked into the cached bitmaps, so they are discarded.
                base.Text = value;
                ClearCachedImages();
            }
        }

        #endregion

        #region Draw

        public void ClearCachedImages()
        {
            _upImage.Set(null);
            _downImage.Set(null);
            _disabledImage.Set(null);
        }

        #endregion

        #region Mouse Events

        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            // Returns true even when disabled, so a containing aggregate view treats the press as
            // handled and stops looking at other views.
            if (Enabled)
            {
                Value = TelvarenCondition.True;
                // Capture makes later moves and the release reach this view first.
                MouseCaptured = true;
            }
            return true;
        }

        public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            // Only a press that started on this button and was not cancelled counts as a click.
            if (Enabled && MouseCaptured)
            {
                MouseCaptured = false;
                Value = TelvarenCondition.False;

                // Check for password-protection
                if (Secured)
                {
                    // On a secured button the click runs only inside the authorization callback,
                    // and only if it reports success. If no logon service is found, no click
                    // happens.
                    ITelvarenLogonService logonService = GetService(typeof (ITelvarenLogonService)) as ITelvarenLogonService;
                    if (logonService != null)
                        logonService.RequestAuthorization(delegate(bool bGoAhead)
                                                              {
                                                                  if (bGoAhead)
                                                                      OnClick();
                                                              });
                }
                else
                    OnClick();
            }
            return true;
        }

        public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            if (MouseCaptured)
            {
                // Leaving the bounds while pressed releases capture and pops the button up. A
                // later mouse up then produces no click, and moving back inside does not press it
                // again.
                if (!ClientBounds.Contains(location))
                {
                    MouseCaptured = false;
                    Value = TelvarenCondition.False;
                    return true;
                }
            }
            return base.OnMouseMove(location, buttons, modifiers);
        }

        #endregion

        #region InternalDraw

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // A disabled button never draws as down, even if Value is still True.
            bool down = Enabled && _value == TelvarenCondition.True;

            // Bounds are recomputed before any image is built, because CreateButtonImage reads
            // IconDrawingBounds and ContentDrawingBounds.
            ComputeDrawingBounds(down ? 1:0);

            // The bitmaps are rendered at a fixed pixel size, so any size change invalidates all
            // three.
            if (ClientBounds.Size != _cachedImageSize)
            {
                ClearCachedImages();
                // New size
                _cachedImageSize = ClientBounds.Size;
            }

            ITelvarenImage image;
            // The disabled state is checked first so it takes priority. Its image is rendered
            // unpushed.
            if (!Enabled)
            {
                if (_disabledImage.Get() == null)
                {
                    _disabledImage.Set(CreateButtonImage(false));
                }
                image = _disabledImage.Get();
            }
            else if (down)
            {
                if (_downImage.Get() == null)
                {
                    _downImage.Set(CreateButtonImage(true));
                }
                image = _downImage.Get();
            }
            else
            {
                if (_upImage.Get() == null)
                {
                    _upImage.Set(CreateButtonImage(false));
                }
                image = _upImage.Get();
            }

            // The whole cached bitmap is drawn into the current client bounds.
            surface.DrawImage(image, ClientBounds, image.Bounds);

            if (_contentChanges)
            {
                DrawIcon(surface, IconDrawingBounds);
                DrawText(surface, ContentDrawingBounds);
            }
        }

        private ITelvarenImage CreateButtonImage(bool pushed)
        {
            ITelvarenDrawingFormat format = GetDrawingFormat();

            // The image starts at the origin, so everything drawn into it uses coordinates local
            // to the button.
            TelvarenRectangle imageBounds = new TelvarenRectangle(TelvarenVector2.Empty, ClientBounds.Size.Round());
            TelvarenImage buttonImage = new TelvarenImage(imageBounds,
                TelvarenCoordinateOrientation.UpperLeft, TelvarenImage.CreateBuffer(imageBounds.Size), imageBounds);
            using (ITelvarenSurface drawingSurface =
                        TelvarenDrawing.CreateSurface(buttonImage.Buffer))
            {
                drawingSurface.ContentScale = DrawingScale;
                TelvarenColor bg = TelvarenColors.Empty;
                // A container paint service draws whatever lies behind the button into the image
                // and reports its color. Without a container service, only a non-empty format
                // background is filled.
                if (Container is ITelvarenServiceProvider)
                {
                    ITelvarenPaintBackgroundService srv =
                        (ITelvarenPaintBackgroundService)((ITelvarenServiceProvider)Container).GetService(typeof(ITelvarenPaintBackgroundService));
                    if (srv != null)
                    {
                        srv.PaintBackground(imageBounds, ClientBounds.Location, drawingSurface);
                        bg = srv.PaintBackgroundColor;
                    }
                }
                else
                {
                        if (!format.Background.IsEmpty)
                            drawingSurface.FillRectangle(TelvarenBrush.Get(format.Background), imageBounds);
                }

                TelvarenRectangle r = imageBounds;
                // The indent is drawn around the edge first, and the rectangle is shrunk so the
                // button face sits inside it.
                if (Border.IndentSize != 0)
                {
                    DrawIndent(drawingSurface, r);
                    r.Shrink(Border.IndentSize);
                }

                // Draw the background
                if (!format.Background.IsEmpty || bg.A == 0 || Border.Size == 0)
                {
                    DrawButton(drawingSurface, r,
                        TelvarenBrush.Get(format.Background), CornerRadius, Border, pushed);
                }
                else
                {
                    using (ITelvarenBrush backBrush = TelvarenBrush.Get(bg))
                    {
                        DrawButton(drawingSurface, r,
                            backBrush, CornerRadius, Border, pushed);
                    }
                }

                // When content is baked in, its bounds are shifted by the button's location into
                // image coordinates. For example, an icon at (55,25) on a button at (50,20) is
                // drawn at (5,5).
                if (!_contentChanges)
                {
                    TelvarenRectangleF iconBounds = IconDrawingBounds;
                    iconBounds.Location = iconBounds.Location - ClientBounds.Location;
                    DrawIcon(drawingSurface, iconBounds);

                    TelvarenRectangleF contentBounds = ContentDrawingBounds;
                    contentBounds.Location = contentBounds.Location - ClientBounds.Location;
                    DrawText(drawingSurface, contentBounds);
                }
            }
            return buttonImage;
        }

        public static void DrawButton(ITelvarenSurface surface, TelvarenRectangleF rect, 
            ITelvarenBrush backBrush, int radius, TelvarenBorder border, bool pushed)
        {
            // A null brush becomes an empty color for the 3D helpers. The flat branch passes the
            // brush through unchanged.
            TelvarenColor color = backBrush == null ? TelvarenColors.Empty : backBrush.Color;

            if (border.Effect == TelvarenBorderEffect.ThreeDimensional)
            {
                // Rectangular and any unlisted shape share the square 3D style. Elliptical and
                // Default both use rounded corners of the given radius.
                switch (border.Shape)
                {
                    case TelvarenBorderShape.Rectangular:
                    default:
                        TelvarenDrawing.Draw3DSquareRectangle(surface, rect,
                            border.Size, color, !pushed, true, true, pushed);
                        break;

                    case TelvarenBorderShape.Block:
                        TelvarenDrawing.Draw3DStrip(surface, rect,
                            border.Size, color, !pushed, true, true, pushed);
                        break;

                    case TelvarenBorderShape.Elliptical:
                    case TelvarenBorderShape.Default:
                        TelvarenDrawing.Draw3DRoundRectangle(surface, rect,
                            border.Size, radius, color, !pushed, true, true, pushed);
                        break;
                }
            }
            else
            {
                // Without the 3D effect only the face is filled; no border is drawn.
                switch (border.Shape)
                {
                    case TelvarenBorderShape.Rectangular:
                    case TelvarenBorderShape.Block:
                    default:
                        surface.FillRectangle(backBrush, rect);
                        break;


                    case TelvarenBorderShape.Elliptical:
                    case TelvarenBorderShape.Default:
                        surface.FillRoundRectangle(backBrush, rect,
                            new TelvarenVector2F(radius, radius));
                        break;
                }
            }
        }

        /// <summary>
        /// A positive radius is returned unchanged. Otherwise the result is an eighth of the
        /// shorter side, rounded half up and clamped to 2..8. For example, 100x30 gives 30/8+0.5 =
        /// 4.25, so 4. A 10x200 rectangle gives 1.75, which truncates to 1 and is clamped up to 2.
        /// </summary>
        public static int NominalBorderSize(TelvarenRectangleF rect, int radius)
        {
            if (radius > 0)
                return radius;
            int size = (int) ((rect.SizeX < rect.SizeY ? rect.SizeX : rect.SizeY)/8 + 0.5);
            if (size < 2)
                size = 2;
            if (size > 8)
                size = 8;
            return size;
        }

#endregion

        #region SetDefaultAttributes

        /// <summary>
        /// Replaces the constructor's look with bold text, an elliptical 3D border and a text
        /// decoration. The normal and disabled formats are identical, so disabled text looks the
        /// same as enabled text.
        /// </summary>
        internal void SetDefaultAttributes()
        {
            DrawingFormat = new TelvarenDrawingFormat(
                new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center,
                    TelvarenStringFormatFlags.NoWrap),
                TelvarenFonts.SansSerifBold4, TelvarenColors.LightYellow, TelvarenColors.BlueGray);
            DisabledDrawingFormat = new TelvarenDrawingFormat(
                new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center,
                    TelvarenStringFormatFlags.NoWrap),
                TelvarenFonts.SansSerifBold4, TelvarenColors.LightYellow, TelvarenColors.BlueGray);
            TextDecoration = new TelvarenDecoration(true, System.Drawing.Color.Empty, 0);
            Border = new TelvarenBorder(TelvarenBorderShape.Elliptical, TelvarenBorderEffect.ThreeDimensional, 8, 0, 5, true);
        }

        #endregion

        #region Events

        /// <summary>
        /// Disabling the button while it is pressed resets Value, which raises ValueChanged and
        /// invalidates the view.
        /// </summary>
        private void EnabledProperty_ValueChanged(object sender, System.EventArgs e)
        {
            if (!Enabled)
                Value = TelvarenCondition.False;
        }

        #endregion

        /// <summary>
        /// The automation provider is created by type name on first access and then reused from
        /// ProviderFragment.
        /// </summary>
        public override IRawElementProviderFragment Provider { 
          get { 
            return ProviderFragment ?? (ProviderFragment = CreateProvider(
                "Cognex.Telvaren.Controls.UIA.View.TelvarenButtonViewProvider")); 
            } 
        }
    }
}
