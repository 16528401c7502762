//==============================================================================
// File: TelvarenViewControl.cs
//==============================================================================
namespace Cognex.Telvaren.Controls
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Drawing.Implementation;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.UserInterface;
    using Cognex.Telvaren.View;
    using Cognex.Telvaren.View.Implementation;

    /// <summary>
    /// Represents a control that renders a view onto the control's default surface.
    /// </summary>
    public class TelvarenViewControl : TelvarenControl, ITelvarenComponent, ITelvarenNamedItem, ITelvarenHighlightService
    {
        /// <summary>
        /// Owned view; the setter and Dispose unhook its Invalidated handler and dispose it before
        /// it is dropped or replaced.
        /// </summary>
        TelvarenView _view;
        /// <summary>
        /// Returned through ITelvarenComponent.Components; it is created once, so that property
        /// never yields null.
        /// </summary>
        readonly TelvarenComponentList _components = new TelvarenComponentList();
        /// <summary>
        /// Area in control coordinates to outline; Empty means no highlight is requested.
        /// </summary>
        TelvarenRectangleF _highlightRect = TelvarenRectangleF.Empty;
        /// <summary>
        /// Reset before each view draw and set by HighlightedItemDrawn; a false value after drawing
        /// clears the highlight request.
        /// </summary>
        bool _highlightedItemDrawn;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenViewControl"/> class.
        /// </summary>
        public TelvarenViewControl()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenViewControl"/> class
        /// based on another instance of the same class.
        /// </summary>
        /// <param name="other">
        /// A previously instantiated instance of the same class.
        /// This object is used as a template when initializing the new 
        /// instance of the class.
        /// </param>
        public TelvarenViewControl(TelvarenViewControl other)
            : base(other)
        {
            // Only these three appearance settings are copied here; the view is not shared with
            // the template.
            DisabledForeColor = other.DisabledForeColor;
            ImageAlign = other.ImageAlign;
            TextAlign = other.TextAlign;
        }

        ///<summary>
        /// Disposes the owned and/or referenced resources (if any) that are used
        /// by this instance.
        ///</summary>
        ///<param name="disposing">
        /// When <c>true</c> the <see cref="M:IDisposable.Dispose()"/> method of all owned
        /// members of this instance will be called to enable resource release.  Unowned
        /// (i.e., referenced) instances are dereferenced.  When <c>false</c> no dispose or
        /// dereferencing actions will occur (primarily for use by the
        /// <see cref="M:IDisposable.Dispose()"/> method).
        ///</param>
        protected override void Dispose(bool disposing)
        {
            // Unhooking before disposing keeps a late Invalidated event from reaching a control
            // that is going away.
            if (disposing && _view != null)
            {
                _view.Invalidated -= View_Invalidated;
                _view.Dispose();
                _view = null;
            }

            base.Dispose(disposing);
        }

        #region ITelvarenComponent Members

        object ITelvarenComponent.Container
        {
            get { return Parent; }
            // The container is always the parent control and cannot be reassigned through this
            // interface.
            set { throw new System.NotSupportedException(); }
        }

        bool ITelvarenComponent.IsDisposed
        {
            // Reports whether Dispose has run on this control.
            get { return IsDisposed; }
        }

        #endregion

        #region ITelvarenNamedItem Members

        string ITelvarenNamedItem.DisplayName
        {
            get { return Name; }
        }

        string ITelvarenNamedItem.BrowseName
        {
            get { return Name; }
        }

        string ITelvarenNamedItem.Description
        {
            get { return Name; }
        }

        #endregion

        /// <summary>
        /// Rebuilds the view's normal, selected and disabled formats from the control's current
        /// alignment, font and colors; nothing happens while no view is set.
        /// </summary>
        void UpdateViewDrawingFormats()
        {
            if (_view != null)
            {
                // Called before the three formats are assigned, so the view holds formats of its
                // own rather than inherited ones.
                _view.EnsureLocalDrawingFormats();

                var format = new TelvarenStringFormat(HorizontalContentAlignment, VerticalContentAlignment, 0);
                // Only size and style come from the control's font; the family is always the
                // library default.
                var font = TelvarenFont.Get(TelvarenFontFamily.Default, Font.Size, Font.Style);

                _view.DrawingFormat = new TelvarenDrawingFormat(format, font, ForeColor, BackColor);
                // Selected and normal formats are built the same; only the disabled format
                // differs, using DisabledForeColor.
                _view.SelectedDrawingFormat = new TelvarenDrawingFormat(format, font, ForeColor, BackColor);
                _view.DisabledDrawingFormat = new TelvarenDrawingFormat(format, font, DisabledForeColor, BackColor);
            }
        }

        #region ITelvarenComponent Members

        /// <summary>
        /// Gets the list of <see cref="ITelvarenComponent"/> members
        /// directly contained in this object.
        /// </summary>
        /// <value>
        /// The <see cref="ITelvarenComponentList"/> containing the direct contents
        /// of this object.
        /// <para>Never <c>null</c>.</para>
        /// </value>
        ITelvarenComponentList ITelvarenComponent.Components
        {
            get { return _components; }
        }

        #endregion

        #region Public Properties 
        /// <summary>
        /// Gets or sets the view to be rendered.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ITelvarenView View
        {
            get { return _view; }
            set
            {
                // Assigning a new view disposes the previous one, so a caller must not keep using
                // a view it has just replaced.
                if (_view != value)
                {
                    if (_view != null)
                    {
                        _view.Invalidated -= View_Invalidated;
                        ((TelvarenComponentBase)_view).Container = null;
                        _view.Dispose();
                    }
                    // The cast requires any non-null value to be an TelvarenView; another
                    // ITelvarenView implementation throws InvalidCastException.
                    _view = (TelvarenView)value;
                    if (_view != null)
                    {
                        // Formats, enabled state and border are pushed before the Invalidated
                        // handler is attached, so these settings do not trigger per-region
                        // repaints.
                        UpdateViewDrawingFormats();
                        ((ITelvarenReferenceCount)_view).AddReference();
                        _view.Enabled = Enabled;
                        _view.Border = Border;
                        ((TelvarenComponentBase)_view).Container = this;
                        _view.Invalidated += View_Invalidated;
                        // Called after the container is set so the view is sized to this control's
                        // current client area.
                        UpdateViewBounds();
                    }
                    Invalidate();
                }
                else if (_view != null)
                {
                    // Reassigning the same view resyncs it without disposing it; removing the
                    // handler first keeps it from being attached twice.
                    _view.Invalidated -= View_Invalidated;
                    UpdateViewDrawingFormats();
                    _view.Enabled = Enabled;
                    _view.Border = Border;
                    ((TelvarenComponentBase)_view).Container = this;
                    _view.Invalidated += View_Invalidated;
                    UpdateViewBounds();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the foreground color for this control.
        /// </summary>
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                UpdateViewDrawingFormats();
            }
        }

        /// <summary>
        /// Gets or sets the background color for this control.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                UpdateViewDrawingFormats();
            }
        }

        /// <summary>
        /// Gets or sets the font of the text displayed by the control.
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                UpdateViewDrawingFormats();
            }
        }

        /// <summary>
        /// Gets or sets the location of the text in the control.
        /// </summary>
        public override TelvarenAlignment TextAlign
        {
            get { return base.TextAlign; }
            set
            {
                base.TextAlign = value;
                UpdateViewDrawingFormats();
            }
        }

        /// <summary>
        /// Gets or sets the text text decoration.
        /// </summary>
        public override TelvarenDecoration TextDecoration
        {
            get
            {
                // Only text views carry their own decoration; any other view, or no view, uses the
                // value stored on the control.
                if (!(_view is TelvarenTextView))
                {
                    return base.TextDecoration;
                }
                else
                {
                    return (_view as TelvarenTextView).TextDecoration;
                }
            }
            set
            {
                if (_view is TelvarenTextView)
                {
                    (_view as TelvarenTextView).TextDecoration = value;
                }
                else
                {
                    base.TextDecoration = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the border thickness around this control.
        /// </summary>
        public override TelvarenBorder Border
        {
            get { return base.Border; }
            set
            {
                // The view receives the border first so its drawing matches the control's stored
                // value.
                if (_view != null)
                {
                    _view.Border = value;
                }
                base.Border = value;
                Invalidate();
            }
        }

        #endregion

        #region Protected Properties

        ///<summary>
        /// Handles the <see cref="M:TelvarenControl.PaintControlBackground"/> event.
        ///</summary>
        ///<param name="bounds">
        /// A <see cref="TelvarenRectangleF"/> whose boundaries circumscribe the portion of the
        /// target <paramref name="surface"/> to be modified.
        ///</param>
        ///<param name="sourceOffset">
        /// A <see cref="TelvarenVector2F"/> indicating the frame origin of the source
        /// of the background pain.
        ///</param>
        ///<param name="surface">
        /// An <see cref="ITelvarenSurface"/> receiving the painting actions.
        ///</param>
        protected override void PaintControlBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
        {
            ITelvarenPaintBackgroundService backPainter = PaintBackgroundService;
            if (backPainter != null)
            {
                // The control's own position is added so a shared background painter can draw the
                // part of the background that lies behind this control.
                backPainter.PaintBackground(
                    bounds,
                    sourceOffset + new TelvarenVector2F(Left, Top),
                    surface);
            }
        }

        /// <summary>
        /// Gets the color supplied by the background paint service, or an
        /// empty color when no such service is available.
        /// </summary>
        protected override TelvarenColor PaintControlBackgroundColor
        {
            get
            {
                ITelvarenPaintBackgroundService backPainter = PaintBackgroundService;
                if (backPainter != null)
                {
                    return backPainter.PaintBackgroundColor;
                }
                return TelvarenColors.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Raises the <see cref="Control.EnabledChanged"/> event. 
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            // Only a real change is forwarded, so repeated notifications cause no extra repaint.
            if (_view != null && _view.Enabled != Enabled)
            {
                _view.Enabled = Enabled;
                Invalidate();
            }
            base.OnEnabledChanged(e);
        }

        void View_Invalidated(object sender, TelvarenInvalidatedEventArgs e)
        {
            // Invalidations raised by the view while it is being drawn are ignored so drawing
            // cannot queue another paint of itself.
            if (!Painting)
            {
                // Rounded outward to whole pixels so a fractional region is fully repainted.
                var r = (Rectangle)e.InvalidRect.Ceiling();
                if (TelvarenTrace.Switch.TraceVerbose)
                {
                    TelvarenTrace.TraceWithTimestamp("TelvarenViewControl.View_Invalidated {0}", r);
                }
                Invalidate(r);
            }
        }

        #region Painting

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="surface">
        /// The <see cref="ITelvarenSurface"/> onto which to do the painting.
        /// </param>
        protected override void OnPaintBackground(ITelvarenSurface surface)
        {
            // This is handled in OnPaint
        }

        /// <summary>
        /// Paints the view on the supplied surface.
        /// </summary>
        /// <param name="surface">
        /// The <see cref="ITelvarenSurface"/> onto which to do the painting.
        /// </param>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            // Saved and put back in the finally block, because the highlight logic may widen the
            // clip. The surface is read here before the null check below, so a null surface throws
            // at this point.
            TelvarenRectangleF clipBounds = surface.ClipBounds;
            try
            {
                if (surface == null)
                {
                    return;
                }

                if (_view != null)
                {
                    _highlightedItemDrawn = false;
                    surface.FrameToClientTransform = _view.FrameToClientTransform;
                    // When the highlight lies wholly outside the area being repainted, the clip is
                    // widened to the union of both, limited to the client area; otherwise part of
                    // the outline could be left stale.
                    if (!_highlightRect.IsEmpty)
                    {
                        // if there's an area to be highlighted, the clip area should include it.
                        var i = TelvarenRectangleF.Intersect(_highlightRect, clipBounds);
                        if (i.IsZeroSize)
                        {
                            surface.ClipBounds = (TelvarenRectangleF)Rectangle.Intersect(
                                (Rectangle)TelvarenRectangleF.Union(_highlightRect, clipBounds).Ceiling(),
                                ClientRectangle);
                        }
                    }
                    _view.Draw(surface);
                    // The view reports drawing the highlighted item through HighlightedItemDrawn;
                    // if it did not, the request is dropped so no outline is left around an item
                    // that is no longer shown.
                    if (!_highlightRect.IsEmpty && !_highlightedItemDrawn)
                    {
                        _highlightRect = TelvarenRectangleF.Empty;
                    }
                }
                else
                {
                    //paint background.
                    var bounds = new TelvarenRectangleF(0, 0, ClientSize.Width, ClientSize.Height);
                    // Without a view, only the background is painted, across the whole client
                    // area.
                    base.PaintControlBackground(bounds, new TelvarenVector2F(), surface);
                }

                //Draw highlight.
                DoHighlight(surface, _highlightRect);
            }
            finally
            {
                surface.ClipBounds = clipBounds;
            }
        }

        #endregion

        /// <summary>
        /// Keeps the view's client bounds equal to this control's client rectangle; called on
        /// resize and whenever a view is attached.
        /// </summary>
        void UpdateViewBounds()
        {
            if (_view != null)
            {
                var clientBounds = ClientRectangle;
                var rect = new TelvarenRectangleF(clientBounds.Left, ClientRectangle.Top, ClientRectangle.Width, ClientRectangle.Height);
                _view.ClientBounds = rect;
            }
        }

        /// <summary>
        /// Raises the resize event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> object that contains the event data.</param>
        protected override void OnResize(System.EventArgs e)
        {
            UpdateViewBounds();
            base.OnResize(e);
            // Bounds are updated before the base resize handling runs, then the whole control is
            // repainted.
            Invalidate();
        }

        #region Input Event Handling

        /// <summary>
        /// Does the processing of the mouse down input event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void InternalMouseDown(MouseEventArgs e)
        {
            // During automated testing, clicks on ignored controls are dropped before they reach
            // the view or the base handler.
            if (TelvarenBullInChinaShop.AutomatedTestingActive)
            {
                if (TelvarenBullInChinaShop.Ignore(UniqueName))
                {
                    return;
                }
                TelvarenTrace.TraceInformation("BICS:" + UniqueName + ".Click");
            }
            if (_view != null)
            {
                // Every press is passed to the view as a single click.
                const int clickCount = 1;
                // Modifiers are captured at press time and reused for the following move and up
                // events; the up event resets them to zero afterwards.
                MouseModifiers = ModifierKeys;
                _view.OnMouseDown(new TelvarenVector2F(e.X, e.Y), e.Button, clickCount, MouseModifiers);
            }
            base.InternalMouseDown(e);
        }

        /// <summary>
        /// Does the processing of the mouse up input event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void InternalMouseUp(MouseEventArgs e)
        {
            if (_view != null)
            {
                _view.OnMouseUp(new TelvarenVector2F(e.X, e.Y), e.Button, MouseModifiers);
            }
            base.InternalMouseUp(e);
            //Clear out modifiers.
            MouseModifiers = 0;
        }

        /// <summary>
        /// Does the processing of the mouse move input event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void InternalMouseMove(MouseEventArgs e)
        {
            if (_view != null)
            {
                _view.OnMouseMove(new TelvarenVector2F(e.X, e.Y), e.Button, MouseModifiers);
            }
            base.InternalMouseMove(e);
            //Clear out modifiers once no button is held.
            if (e.Button == MouseButtons.None)
            {
                MouseModifiers = 0;
            }
        }

        #region Keyboard input

        /// <summary>
        /// Does the processing of the key down input event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="KeyEventArgs"/> that contains the event data.
        /// </param>
        protected override void InternalKeyDown(KeyEventArgs e)
        {
            if (_view != null)
            {
                // An earlier handler's Handled flag is kept; the view only adds to it.
                e.Handled = e.Handled || _view.OnKeystroke(Keystroke(e));
            }
            base.InternalKeyDown(e);
        }

        /// <summary>
        /// Does the processing of the key press input event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="KeyPressEventArgs"/> that contains the event data.
        /// </param>
        protected override void InternalKeyPress(KeyPressEventArgs e)
        {
            if (_view != null)
            {
                e.Handled = e.Handled || _view.OnKeystroke(Keystroke(e));
            }
            base.InternalKeyPress(e);
        }
        #endregion
        #endregion

        #region ITelvarenHighlightService Members

        /// <summary>
        /// Request that the control draw a highlight indication around elements of the display.
        /// </summary>
        /// <param name="bounds">
        /// A <see cref="TelvarenRectangleF"/> whose boundaries determine the extents in control
        /// coordinates of the highlight.  Set the bounds to an empty rectangle in order to
        /// stop rendering a highlight indication.
        /// </param>
        void ITelvarenHighlightService.RequestHighlight(TelvarenRectangleF bounds)
        {
            // Repeating the same bounds causes no repaint; passing an empty rectangle clears the
            // highlight.
            if (bounds != _highlightRect)
            {
                _highlightRect = bounds;
                Invalidate();
            }
        }

        /// <summary>
        /// Indicates that the item being highlighted was actually drawn.
        /// </summary>
        void ITelvarenHighlightService.HighlightedItemDrawn()
        {
            _highlightedItemDrawn = true;
        }


        #endregion

        /// <summary>
        /// Do the highlight drawing for this instance.
        /// </summary>
        /// <param name="surface">
        /// A <see cref="ITelvarenSurface"/> onto which the highlight should be drawn.
        /// </param>
        /// <param name="bounds">
        /// A <see cref="TelvarenRectangleF"/> around which the highlight is drawn.
        /// </param>
        protected virtual void DoHighlight(ITelvarenSurface surface, TelvarenRectangleF bounds)
        {
            // Zero-size bounds draw nothing, which includes the Empty value used to mean no
            // highlight.
            if (!bounds.IsZeroSize)
            {
                using (var pen = TelvarenPen.Get(TelvarenColors.Pumpkin, 5.0F, TelvarenDashStyle.Solid))
                {
                    var highlightRect = bounds;
                    // Grown by 3 on each side so the 5-wide pen sits just outside the item. A 10
                    // by 10 item becomes 16 by 16, offset by -3.
                    highlightRect.Grow(3.0F);
                    surface.DrawRectangle(pen, highlightRect);
                }
            }
        }

        public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
        {
            get
            {
                // Created on first use and cached afterwards.
                return _provider ??
                    (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenViewControlProvider"));
            }
        }
    }
}
