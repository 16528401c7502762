using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Automation.Provider;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.View.Implementation
{   // Cognex.Telvaren.View.Implementation.TelvarenButtonView
    /// <summary>
    /// TelvarenButtonView implements a button by using 
    /// 3D effects and images, and event handlers to
    /// create a pushbutton.
    /// </summary>
    /// <remarks>
    /// The view implements all the necessary states
    /// of a pushbutton: Active, Inactive, and Selected,
    /// plus all three states also pushed.  The Up and
    /// Down images are created when the button changes
    /// state.
    /// 
    /// By default the button is drawn with a thick border.
    /// Like any other view in TELVAREN, the view supports borders
    /// to separate the actual button from the object container.
    /// The style of the border is Raised, but can be changed
    /// to Inset, or any other border style supported by the 
    /// library.
    /// 
    /// The client area of the TelvarenButtonView can be 
    /// colored by changing the view's background color.
    /// 
    /// The object is composed of 3 images:
    /// 
    /// The first is a drawing in the Up position.  The second
    /// is a different way to draw a button that has been pushed.
    /// It is usually emphasized by having the border concave
    /// instead of raised.  Finally the third image is drawn to 
    /// show the pushbutton "grayed out". 
    /// </remarks>
    public class TelvarenButtonView : TelvarenTextView
    {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView
        private TelvarenCondition     _value;
        private TelvarenVector2F      _cachedImageSize;
        private TelvarenReferenceHandle<ITelvarenImage> _upImage;
        private TelvarenReferenceHandle<ITelvarenImage> _downImage;
        private TelvarenReferenceHandle<ITelvarenImage> _disabledImage;
        private readonly bool       _contentChanges;

        public TelvarenButtonView(ITelvarenNamedItem name, bool contentChanges)
          : base(name)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.TelvarenButtonView(Cognex.Telvaren.ComponentModel.ITelvarenNamedItem,bool)
            // A new button defaults to centred and middle-aligned text in black on gray, replacing
            // the label defaults it inherits.
            DrawingFormat = new TelvarenDrawingFormat(new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Middle),
                                                   TelvarenFonts.SansSerif3,
                                                   TelvarenColors.Black,
                                                   TelvarenColors.Gray);
            _contentChanges = contentChanges;
            ((ITelvarenDynamicValue)EnabledProperty).ValueChanged += EnabledProperty_ValueChanged;
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.TelvarenButtonView(Cognex.Telvaren.ComponentModel.ITelvarenNamedItem,bool)

        public TelvarenButtonView()
          : this(null)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.TelvarenButtonView()
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.TelvarenButtonView()

        public TelvarenButtonView(ITelvarenNamedItem name)
          : this(name, false)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.TelvarenButtonView(Cognex.Telvaren.ComponentModel.ITelvarenNamedItem)
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.TelvarenButtonView(Cognex.Telvaren.ComponentModel.ITelvarenNamedItem)

        /// <summary>
        /// Creates the default border 
        /// </summary>
        /// <returns>
        /// A raised border
        /// </returns>
        protected override TelvarenBorder CreateDefaultBorder()
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateDefaultBorder()
            return new TelvarenBorder(TelvarenBorderShape.Stroke, TelvarenBorderEffect.Raised, 4, 0, 2, false);
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateDefaultBorder()

        /// <summary>
        /// Dispose(bool) Releases the unmanaged resources used by the object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Dispose(bool)
            // The images are cleared and the handler is detached only once, on explicit disposal.
            // The base class is called in every case.
            if (disposing && IsDisposed == false)
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Dispose(bool)
                // Release any cached images.

                ClearCachedImages();

                // Remove the event handler from EnabledProperty.
                // (If necessary, we could have avoided referencing
                // EnabledProperty by adding an EnabledChanged event to
                // the TelvarenView class.)
                ((ITelvarenDynamicValue)EnabledProperty).ValueChanged -= EnabledProperty_ValueChanged;
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Dispose(bool)

            // Call the base class to let it release resources, too.
            base.Dispose(disposing);
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Dispose(bool)

        public override PropertyDescriptorCollection GetProperties()
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.GetProperties()
            // The collection is static, so it is built once from the first instance's base
            // properties and shared by every button. It adds a Click event descriptor.
            if (__properties == null) 
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            return __properties;
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.GetProperties()
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.__propertyDescriptors
            new TelvarenEventPropertyDescriptor(typeof(TelvarenButtonView), "Click")
        };   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.__propertyDescriptors
        private static TelvarenPropertyDescriptorCollection __properties;

        /// <summary>
        /// Gets or sets the item that represents the state of the button. This value can
        /// be TelvarenCondition.Active or TelvarenCondition.Inactive. When user interacts with the button, the value
        /// gets changed according to the changes in the state of the button.
        /// </summary>
        public TelvarenCondition Value
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Value
            get
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Value.get
                return _value;
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Value.get
            set
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Value.set
                // Both the event and the redraw happen only on a real change. The event fires
                // before invalidation.
                if (_value != value)
                {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Value.set(Cognex.Telvaren.ComponentModel.TelvarenCondition)
                    _value = value;
                    if (ValueChanged != null)
                        ValueChanged(this, EventArgs.Empty);
                    OnInvalidated();
                }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Value.set(Cognex.Telvaren.ComponentModel.TelvarenCondition)
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Value.set
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Value

        /// <summary>
        /// Occurs when the value of Value property changes.
        /// </summary>
        public event EventHandler ValueChanged;
        
        /// <summary>
        /// Gets or sets the value of the text property. Used
        /// in case a data dependency isn't connected. Also removes images which
        /// are cached when one of these becomes necessary to be drawn.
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
        public override string Text
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Text
            get
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Text.get
                return base.Text;
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Text.get
            set
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Text.set
                base.Text = value;
                // The text is baked into the cached images when content does not change, so any
                // text change discards them.
                ClearCachedImages();
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Text.set
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Text

        /// <summary>
        /// Clears the up/down cached images.
        /// 
        /// This should be called whenever an attribute leading to the generation of 
        /// the cached images changes.
        /// </summary>
        public 
        void 
        ClearCachedImages()
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.ClearCachedImages()
            // Setting the handles to null drops the images. They are rebuilt lazily at the next
            // draw for the state that is needed.
            _upImage.Set(null);
            _downImage.Set(null);
            _disabledImage.Set(null);
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.ClearCachedImages()

        /// <summary>
        /// MouseDown default override.
        /// </summary>
        /// <param name="location">The location. </param>
        /// <param name="buttons">The click buttons.</param>
        /// <param name="clicks">The click count.</param>
        /// <param name="modifiers">The modifiers.</param>
        /// 
        /// <returns>true if the event was processed, false otherwise.</returns>
        public override bool 
        OnMouseDown(
            TelvarenVector2F location, 
            TelvarenMouseButtons buttons, 
            int clicks, 
            TelvarenModifierKeys modifiers)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseDown(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,int,Cognex.Telvaren.Drawing.TelvarenModifierKeys)
            // Only an enabled button goes Active and captures the mouse. The event is always
            // reported as handled, even when the button is disabled.
            if (Enabled == true)
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseDown(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,int,Cognex.Telvaren.Drawing.TelvarenModifierKeys).Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseDown#1
                Value = TelvarenCondition.Active;

                // Note: We need to Capture the mouse while the button
                // is down. This means if the user moves the mouse 
                // outside the button window, we'll continue to receive
                // the MouseMove events and can redraw the button.
                
                MouseCaptured = true;
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseDown(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,int,Cognex.Telvaren.Drawing.TelvarenModifierKeys)
            return true;
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseDown(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,int,Cognex.Telvaren.Drawing.TelvarenModifierKeys)

        /// <summary>
        /// MouseUp default override.
        /// </summary>
        /// <param name="location">The location </param>
        /// <param name="buttons">The click buttons.</param>
        /// <param name="modifiers">The modifiers.</param>
        /// 
        /// <returns>true if the event was processed, false otherwise.</returns>
        public override bool 
        OnMouseUp(
            TelvarenVector2F location, 
            TelvarenMouseButtons buttons, 
            TelvarenModifierKeys modifiers)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseUp(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys)
            // A click requires both an enabled button and a press that started here and was not
            // cancelled by leaving the view.
            if (Enabled == true && MouseCaptured == true)
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseUp(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys).Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseUp#1
                // Release the MouseCapture
                MouseCaptured = false;
                // The value returns to Inactive and redraws before any click handler runs, so
                // handlers see the released state.
                Value = TelvarenCondition.Inactive;

                // fire the Click event...
                if (Secured)
                {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseUp(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys).Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseUp#1.If0
                    ITelvarenLogonService userLog = GetService(typeof(ITelvarenLogonService)) as ITelvarenLogonService;
                    if (userLog != null)
                        userLog.RequestAuthorization(delegate(bool bGoAhead) { if (bGoAhead) { OnClick(); } });
                }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseUp(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys).Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseUp#1.If0
                else
                    // If the user isn't required to log in, just call
                    // OnClick.
                    OnClick();
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseUp(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys)
            return true;
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseUp(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys)

        /// <summary>
        /// Default OnMouseMove event
        /// </summary>
        /// <param name="location">The location. </param>
        /// <param name="buttons">The click buttons. The default calls
        /// the base class.
        /// </param>
        /// <param name="modifiers">The modifiers.</param>
        /// 
        /// <returns>true if the event was processed, false otherwise.</returns>
        public override bool 
        OnMouseMove(
            TelvarenVector2F location, 
            TelvarenMouseButtons buttons, 
            TelvarenModifierKeys modifiers)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseMove(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys)
            // Leaving the client area while pressed releases the capture and the pressed state.
            // The later MouseUp then finds no capture, so no click fires.
            if (MouseCaptured == true)
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseMove(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys).Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseMove#1
                // If the mouse was captured, check for when it is moved outside 
                // the client area of this view, and stop capturing if that happens.
                // The advantage of this is to allow users to move the mouse away 
                // from the view while holding the button down. This feature prevents 
                // the view image from not being refreshed when the mouse is not 
                // captured and is no longer on top of the view.
                
                if (!ClientBounds.Contains(location))
                {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseMove(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys).Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseMove#1.If0
                    MouseCaptured = false;
                    Value = TelvarenCondition.Inactive;// Redraw if the mouse is moved outside of the client area.
                    return true;
                }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseMove(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys).Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseMove#1.If0

            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseMove(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys)
            return base.OnMouseMove(location, buttons, modifiers);
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.OnMouseMove(Cognex.Telvaren.Geometry.TelvarenVector2F,Cognex.Telvaren.Drawing.TelvarenMouseButtons,Cognex.Telvaren.Drawing.TelvarenModifierKeys)

        /// <summary>
        /// Draws the view.
        /// </summary>
        /// <remarks>
        /// The view picks an image depending on the state of the button.
        /// </remarks>
        protected override void InternalDraw(ITelvarenSurface surface)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface)
            // The button looks pushed only while it is enabled and Active. An Active but disabled
            // button draws as disabled. ComputeDrawingBounds(1) shifts the content for the pushed
            // look.
            bool pushed = Enabled && (Value == TelvarenCondition.Active);
            ComputeDrawingBounds(pushed ? 1 : 0);

            // The cached images are built at the client size. Any change of size discards all
            // three and records the new size.
            if (ClientBounds.Size != _cachedImageSize)
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface).If0
                ClearCachedImages();
                _cachedImageSize = ClientBounds.Size;
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface).If0

            ITelvarenImage buttonImage;

            // The disabled and up images are both built with pushed false. They are cached apart
            // because whatever CreateButtonImage draws while Enabled is false is kept in its own
            // slot.
            if (Enabled == false)
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface).If1
                if (_disabledImage.Get() == null)
                    _disabledImage.Set(CreateButtonImage(false));
                buttonImage = _disabledImage.Get();
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface).If1
            else if (pushed)
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface).If2
                if (_downImage.Get() == null)
                    _downImage.Set(CreateButtonImage(true));
                buttonImage = _downImage.Get();
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface).If2
            else
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface).If3
                if (_upImage.Get() == null)
                    _upImage.Set(CreateButtonImage(false));
                buttonImage = _upImage.Get();
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface).If3

            // The cached image is stretched to the client bounds. It was built at the rounded
            // client size, so the scale is about one.
            surface.DrawImage(buttonImage, ClientBounds, buttonImage.Bounds);

            // When content changes, the icon and text are drawn fresh each frame over the cached
            // body. Otherwise they are baked into the cached image by CreateButtonImage.
            if (_contentChanges)
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface).If.If4
                DrawIcon(surface, IconDrawingBounds);
                DrawText(surface, ContentDrawingBounds);
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface).If.If4
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface)

        /// <summary>
        /// Creates a button image for a given TelvarenButtonView.
        /// </summary>
        /// <param name="pushed">
        /// A flag indicating whether the button is drawn 
        /// in the pushed or un-pushed state.
        /// </param>
        /// <return>
        /// A ITelvarenImage containing the rendered button.
        /// </return>
        private 
            ITelvarenImage 
        CreateButtonImage(bool pushed)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool)
            ITelvarenDrawingFormat drawStyle = GetDrawingFormat();

            // Accessing the Size here ensures that the preferred size is computed
            // before we read out the value.

            TelvarenRectangle imageBounds = new TelvarenRectangle(TelvarenVector2.Empty, ClientBounds.Size.Round());
            // The image buffer matches the rounded client size with Y increasing downward, the
            // same orientation as the view surface.
            ITelvarenImage image = new TelvarenImage(imageBounds, TelvarenCoordinateOrientation.YDown, TelvarenImage.CreateBuffer(imageBounds.Size), imageBounds);

            using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(image.Buffer))
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0
                // The scale must be set before any drawing, so that the border and text in the
                // cached image match the view's drawing scale.
                surface.ContentScale = DrawingScale;

                TelvarenColor backgroundColor = TelvarenColors.Empty;

                // A service-providing container paints its own background into the image, so the
                // parent's look shows through the button corners. Otherwise the image is filled
                // with the style background, unless that background is empty.
                if (Container is ITelvarenServiceProvider)
                {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If0
                    ITelvarenPaintBackgroundService paintBackgroundService = (ITelvarenPaintBackgroundService)((ITelvarenServiceProvider)Container).GetService(typeof(ITelvarenPaintBackgroundService));

                    if (paintBackgroundService != null)
                    {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If0.If0
                        paintBackgroundService.PaintBackground(imageBounds, ClientBounds.Location, surface);

                        backgroundColor = paintBackgroundService.PaintBackgroundColor;

                        // Note: we want to paint the background, since it may 
                        // have been in a parent container, and will no longer 
                        // be seen if we don't paint it.
                    }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If0.If0
                }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If0
                else
                {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If1
                    TelvarenColor backBrushColor = drawStyle.Background;

                    if (!backBrushColor.IsEmpty)
                        surface.FillRectangle(TelvarenBrush.Get(drawStyle.Background), imageBounds);
                }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If1

                TelvarenRectangle rect = imageBounds;

                if (Border.IndentSize != 0)
                {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If2
                    DrawIndent(surface, rect);
                    rect.Shrink(Border.IndentSize);
                }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If2

                // The button is drawn inside the indent using the style background when a
                // background is set, when the container gave no opaque colour, or when there is no
                // border. Otherwise it is drawn inside the indent in the container colour.
                if (drawStyle.Background.IsEmpty == false || backgroundColor.A == 0 || Border.Size == 0)
                {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If3
                    DrawButton(surface, rect, TelvarenBrush.Get(drawStyle.Background), CornerRadius, Border, pushed);
                }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If3
                else
                {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If4
                    using (ITelvarenBrush brush = TelvarenBrush.Get(backgroundColor))
                        DrawButton(surface, rect, brush, CornerRadius, Border, pushed);
                }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If4

                // The content is baked into the image only when it is not drawn live. The view
                // bounds are moved into image coordinates, whose origin is the client location.
                if (!_contentChanges)
                {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If.If5
                    TelvarenRectangleF iconDrawingBounds = IconDrawingBounds;
                    // For example, content at (120, 40) in a client area starting at (100, 30)
                    // lands at (20, 10) in the image.
                    iconDrawingBounds.Location = iconDrawingBounds.Location - ClientBounds.Location;
                    DrawIcon(surface, iconDrawingBounds);

                    TelvarenRectangleF contentDrawingBounds = ContentDrawingBounds;
                    contentDrawingBounds.Location = contentDrawingBounds.Location - ClientBounds.Location;
                    DrawText(surface, contentDrawingBounds);
                }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0.If.If5
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool).Using0

            return image;
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.CreateButtonImage(bool)

        /// <summary>
        /// Disabling the button forces Inactive, which raises ValueChanged. Enabling it leaves the
        /// value alone.
        /// </summary>
        private void EnabledProperty_ValueChanged(object sender, EventArgs e)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.EnabledProperty_ValueChanged(object,System.EventArgs)
            if (!Enabled)
                Value = TelvarenCondition.Inactive;
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.EnabledProperty_ValueChanged(object,System.EventArgs)

        /// <summary>
        /// Draws a button bordered rectangle.
        /// </summary>
        /// <param name="surface">
        /// The surface on which the button is drawn.
        /// </param>
        /// <param name="rect">
        /// The spatial extent of the button.
        /// </param>
        /// <param name="backBrush">
        /// The brush drawing the background of the button.
        /// </param>
        /// <param name="border">
        /// The border to be drawn around the button.
        /// </param>
        /// <param name="pushed">
        /// Determines if the effect of be button being pushed should be drawn.
        /// </param>
        public static
        void
        DrawButton(
            ITelvarenSurface surface,
            TelvarenRectangleF rect,
            ITelvarenBrush backBrush,
            int radius,
            TelvarenBorder border,
            bool pushed)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.DrawButton(Cognex.Telvaren.Drawing.ITelvarenSurface,Cognex.Telvaren.Geometry.TelvarenRectangleF,Cognex.Telvaren.Drawing.ITelvarenBrush,int,Cognex.Telvaren.Drawing.TelvarenBorder,bool)
            // A null brush yields an empty colour for the 3D paths. The flat paths pass the brush
            // itself on to the fill calls.
            TelvarenColor backColor = backBrush == null ? TelvarenColors.Empty : backBrush.Color;
            switch (border.Effect)
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.DrawButton(Cognex.Telvaren.Drawing.ITelvarenSurface,Cognex.Telvaren.Geometry.TelvarenRectangleF,Cognex.Telvaren.Drawing.ITelvarenBrush,int,Cognex.Telvaren.Drawing.TelvarenBorder,bool).SwitchStatement0
                // For the raised effect, the pushed flag is passed both as its negation and as
                // itself to the 3D helpers, so the pushed and unpushed looks differ by these two
                // arguments.
                case TelvarenBorderEffect.Raised:
                    switch (border.Shape)
                    {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.DrawButton(Cognex.Telvaren.Drawing.ITelvarenSurface,Cognex.Telvaren.Geometry.TelvarenRectangleF,Cognex.Telvaren.Drawing.ITelvarenBrush,int,Cognex.Telvaren.Drawing.TelvarenBorder,bool).Case0.SwitchStatement0
                        case TelvarenBorderShape.RoundRectangle:
                        case TelvarenBorderShape.Rectangle:
                            TelvarenDrawing.Draw3DRoundRectangle(surface, rect, border.Size, radius, backColor, !pushed, true, true, pushed);
                            break;
                        case TelvarenBorderShape.Strip:
                            TelvarenDrawing.Draw3DStrip(surface, rect, border.Size, backColor, !pushed, true, true, pushed);
                            break;
                        case TelvarenBorderShape.Stroke:
                        // The stroke shape and any unknown shape fall through to the square 3D
                        // rectangle. The radius is ignored there.
                        default:
                            TelvarenDrawing.Draw3DSquareRectangle(surface, rect, border.Size, backColor, !pushed, true, true, pushed);
                            break;
                    }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.DrawButton(Cognex.Telvaren.Drawing.ITelvarenSurface,Cognex.Telvaren.Geometry.TelvarenRectangleF,Cognex.Telvaren.Drawing.ITelvarenBrush,int,Cognex.Telvaren.Drawing.TelvarenBorder,bool).Case0.SwitchStatement0
                    break;
                case TelvarenBorderEffect.Flat:
                // Every effect other than raised draws a plain fill with no pushed difference.
                // Only the two rectangle shapes use the corner radius.
                default:
                    switch (border.Shape)
                    {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.DrawButton(Cognex.Telvaren.Drawing.ITelvarenSurface,Cognex.Telvaren.Geometry.TelvarenRectangleF,Cognex.Telvaren.Drawing.ITelvarenBrush,int,Cognex.Telvaren.Drawing.TelvarenBorder,bool).Case1.SwitchStatement0
                        case TelvarenBorderShape.RoundRectangle:
                        case TelvarenBorderShape.Rectangle:
                            surface.FillRoundRectangle(backBrush, rect, new TelvarenVector2F(radius, radius));
                            break;
                        case TelvarenBorderShape.Strip:
                        case TelvarenBorderShape.Stroke:
                        default:
                            surface.FillRectangle(backBrush, rect);
                            break;
                    }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.DrawButton(Cognex.Telvaren.Drawing.ITelvarenSurface,Cognex.Telvaren.Geometry.TelvarenRectangleF,Cognex.Telvaren.Drawing.ITelvarenBrush,int,Cognex.Telvaren.Drawing.TelvarenBorder,bool).Case1.SwitchStatement0
                    break;
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.DrawButton(Cognex.Telvaren.Drawing.ITelvarenSurface,Cognex.Telvaren.Geometry.TelvarenRectangleF,Cognex.Telvaren.Drawing.ITelvarenBrush,int,Cognex.Telvaren.Drawing.TelvarenBorder,bool).SwitchStatement0
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.DrawButton(Cognex.Telvaren.Drawing.ITelvarenSurface,Cognex.Telvaren.Geometry.TelvarenRectangleF,Cognex.Telvaren.Drawing.ITelvarenBrush,int,Cognex.Telvaren.Drawing.TelvarenBorder,bool)

        /// <summary>
        /// Returns a nominal border thickness for buttons, given
        /// a corner radius (the input) and the size of the bounding
        /// rectangle
        /// </summary>
        /// <param name="rect">
        /// The bounding rectangle
        /// </param>
        /// <param name="radius">
        /// Radius of the corners
        /// </param>
        /// <returns>
        /// A border thickness for the button in units of pixels.
        /// </returns>
        /// <remarks>
        /// The border thickness is computed as 1/8th of the smallest 
        /// side of the bounding rectangle (with round-off). But if
        /// the radius of the buttons corners is positive, it will
        /// return the radius instead.
        ///
        /// The computed border thickness is not allowed to be smaller than 
        /// two pixels or larger than eight.
        /// </remarks>
        /// 
        public 
            static 
            int
        NominalBorderSize(
            TelvarenRectangleF rect,
            int radius)
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.NominalBorderSize(Cognex.Telvaren.Geometry.TelvarenRectangleF,int)
            // A positive radius is returned as it is, without the 2 to 8 clamp that applies to the
            // computed size.
            if (radius > 0) // Take the radius directly, if possible
                return radius;

            // One eighth of the shorter side, rounded. For example, 30x100 gives 3.75+0.5 = 4.25,
            // which is 4; 10x10 gives 1.75, which is 1 and is raised to 2; 100x200 gives 13, which
            // is capped at 8.
            int size = (int) (((rect.SizeX < rect.SizeY) ? rect.SizeX : rect.SizeY)/8.0f + 0.50);
            if (size < 2) size = 2;
            if (size > 8) size = 8;
            return size;
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.NominalBorderSize(Cognex.Telvaren.Geometry.TelvarenRectangleF,int)

        internal void SetDefaultAttributes()
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.SetDefaultAttributes()
            // The enabled and disabled formats are set to the same font, colours and alignment, so
            // a disabled button with these defaults keeps its colours.
            DrawingFormat = new TelvarenDrawingFormat(new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Middle), TelvarenFonts.SansSerifBold4, TelvarenColors.LightYellow, TelvarenColors.BlueGray);
            DisabledDrawingFormat = new TelvarenDrawingFormat(new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Middle), TelvarenFonts.SansSerifBold4, TelvarenColors.LightYellow, TelvarenColors.BlueGray);
            TextDecoration = new TelvarenDecoration(true, Color.Empty, 0);

            // The default border shape becomes a raised round rectangle, replacing the raised
            // stroke from CreateDefaultBorder.
            Border = new TelvarenBorder(TelvarenBorderShape.RoundRectangle, TelvarenBorderEffect.Raised, 8, 0, 5, true);

        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.SetDefaultAttributes()

        public override IRawElementProviderFragment Provider
        {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Provider
            get
            {   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Provider.get
                const string telvarenProvider = "Cognex.Telvaren.Controls.UIA.View.TelvarenButtonViewProvider";
                // Created once on first request and then cached, as in the text view.
                return ProviderFragment ?? (ProviderFragment = CreateProvider(telvarenProvider));
            }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Provider.get
        }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView.Provider
    }   // Cognex.Telvaren.View.Implementation.TelvarenButtonView
}   // Cognex.Telvaren.View.Implementation
