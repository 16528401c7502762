/*
 * Implements a base view that holds content, fits itself into given bounds, picks drawing formats
 * through its container chain and turns mouse input into Click events. Content, scale, bounds,
 * transform and drawing-format values are dynamic values. Their change handlers, attached in the
 * constructor and detached in Dispose, run inside BeginUpdate/EndUpdate, so nested changes
 * collapse into one Invalidated event when the outermost update ends. Enabled, secured, standby,
 * drawing scale, drawing formats, background painting, invalidation and service lookup all combine
 * with or fall back to the containing view. The static CreateNew factories pick a concrete view
 * type from a component or from a dynamic value, and bind a dynamic value one-way to the new view.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Drawing.Implementation;
using System.Globalization;

using System.Windows.Automation.Provider;
using System.Reflection;

namespace Cognex.Telvaren.View.Implementation {
    /// <summary>
    /// Base view component that holds content, layout bounds, drawing formats and input handling.
    /// </summary>
    public class TelvarenView : TelvarenComponentBase, ITelvarenView, ITelvarenComponent, ITelvarenNamedItem, ITelvarenGraphic,
        ITelvarenTagContainer, ITelvarenPaintBackgroundService, ITelvarenReferenceCount, IDisposable
    {

        /// <summary>
        /// Combined scale of this view and its TelvarenView containers. Each Draw with a non-zero
        /// client size recomputes it through GetDrawingScale, and DrawingScale reads it back. It
        /// keeps the last computed value between draws and is zero before the first one.
        /// </summary>
        private float _drawingScale;
        /// <summary>
        /// Size at scale 1, set by SetPreferredSizeUnscaled. ComputePreferredSize multiplies it by
        /// the requested scale when Width or Height is NaN.
        /// </summary>
        private TelvarenVector2F _preferredSizeUnscaled;
        /// <summary>
        /// This view's own frame bounds, used only while no base view is set. FrameBounds and
        /// SetFrameBounds defer to the base view otherwise. Its change handler raises
        /// FrameBoundsChanged.
        /// </summary>
        private readonly TelvarenDynamicValue<TelvarenRectangleF> _frameBounds = new TelvarenDynamicValue<TelvarenRectangleF>("FrameBounds");
        /// <summary>
        /// Client rectangle in which the view draws and hit-tests. Its change handler copies the
        /// value into the frame bounds, raises ClientBoundsChanged and invalidates.
        /// </summary>
        private readonly TelvarenDynamicValue<TelvarenRectangleF> _clientBounds = new TelvarenDynamicValue<TelvarenRectangleF>("ClientBounds");
        private string _statusInformation;
        private string _toolTip;
        /// <summary>
        /// Depth of nested BeginUpdate calls. While it is above zero, OnInvalidated only sets
        /// _invalidatedDuringUpdate. The EndUpdate that brings it back to zero then raises that
        /// deferred invalidation once.
        /// </summary>
        private int _updatesInProgress;
        private bool _invalidatedDuringUpdate;
        /// <summary>
        /// Created by the first SetTag, so GetTag returns null for every key until then.
        /// </summary>
        private TelvarenTagContainer _tagContainer;
        /// <summary>
        /// Raised by AddReference and lowered by Dispose; the protected Dispose runs when it drops
        /// below one.
        /// </summary>
        private int _referenceCount;
        /// <summary>
        /// While set, FrameBounds and FrameToClientTransform are read from this view and local
        /// writes to both are ignored. Its FrameBoundsChanged is forwarded as this view's own.
        /// </summary>
        private ITelvarenView _baseView;
        /// <summary>
        /// Starts as a new linear transform in the constructor. Its change handler invalidates
        /// inside an update.
        /// </summary>
        private readonly TelvarenDynamicValue<ITelvarenTransform2DLinear> _frameToClientTransform = new TelvarenDynamicValue<ITelvarenTransform2DLinear>("FrameToClientTransform");
        private ITelvarenUpdateControl _updateControl;
        private ITelvarenBrush _backBrush;
        private TelvarenReferenceHandle<ITelvarenImage> _backgroundImage;
        private TelvarenBorder _border;
        private bool _allowSelection;
        private bool _selected;
        private bool _visible = true;
        private bool _standby;
        /// <summary>
        /// Client bounds intersected with the surface clip at the last visible Draw.
        /// RequestHighlight sends this rectangle, and a change in it re-sends the highlight
        /// request.
        /// </summary>
        private TelvarenRectangleF _clippedClientBounds = TelvarenRectangleF.Empty;
        private bool _mouseCaptured;
        /// <summary>
        /// Highlight service that currently holds this view's highlight request; Highlighted is
        /// true exactly while it is non-null.
        /// </summary>
        private ITelvarenHighlightService _highlightService;
        /// <summary>
        /// Either the name passed to the constructor, when it is a TelvarenUIElement, or one made
        /// by CreateUIElement. Margin, size limits, alignments, content and content scale are
        /// stored on it.
        /// </summary>
        private readonly TelvarenUIElement _uiElement;
        /// <summary>
        /// Static, so it is shared by all instances. It is built on the first GetProperties call
        /// from that instance's base properties plus __propertyDescriptors.
        /// </summary>
        private static TelvarenPropertyDescriptorCollection __properties;

        internal TelvarenUIElement UIElement {
            get
            {
                return _uiElement;
            }
        }

        public ITelvarenDynamicValue<object> ContentProperty {
            get
            {
                // The content value lives on the UI element. The constructor installs
                // ValidateContent as its validator and subscribes to its changes.
                return UIElement.ContentProperty;
            }
        }

        public TelvarenDynamicValue<float> ContentScaleProperty {
            get
            {
                // This is the view's own scale; GetDrawingScale multiplies it through the
                // containers for drawing.
                return UIElement.ContentScaleProperty;
            }
        }

        /// <summary>
        ///    <para>Gets the collection of properties for this component.</para>
        /// </summary>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties() {
            // Built on the first call and then returned to every instance, so all views share one
            // collection.
            if (__properties == null) {
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }
            return __properties;
        }

        #region Event SelectedChanged EventHandler

        /// <summary>
        /// Event raised when Selected changed
        /// </summary>
        public event EventHandler SelectedChanged;

        #endregion

        #region Event StatusInformationChanged EventHandler

        /// <summary>
        /// Event raised when StatusInformation changed
        /// </summary>
        public event EventHandler StatusInformationChanged;

        #endregion

        /// <summary>
        /// Creates a new view instance from given component
        /// </summary>
        public static ITelvarenView CreateNew(object component)
        {
            // A null component gives no view. The checks below run in order and the first match
            // wins: dynamic values go to the binding overload, then the component's own view
            // service, then the component's type. A text view is the last fallback.
            if (component == null)
                return null;

            // Use possible dynamic value's own creation processor.
            Cognex.Telvaren.Data.ITelvarenDynamicValue dynamicValue = component as Cognex.Telvaren.Data.ITelvarenDynamicValue;
            if (dynamicValue != null) {
                // Dynamic values are passed on with readOnly false and no parent, so only the
                // value's own IsReadOnly decides whether the view is editable.
                return TelvarenView.CreateNew(dynamicValue, false, null);
            }


            // If this component provides view service then take its created
            // view altogether !
            ITelvarenView view = null;
            ITelvarenServiceProvider serviceProvider = component as ITelvarenServiceProvider;
            // A component that provides a view service builds its own view, named after its
            // BrowseName when it is a named item. A null result from the service falls through to
            // the type checks below.
            if (serviceProvider != null) {
                ITelvarenViewService vs = serviceProvider.GetService(typeof(ITelvarenViewService))
                    as ITelvarenViewService;
                if (vs != null) {
                    if (component is ITelvarenNamedItem) {
                        view = vs.CreateView(((ITelvarenNamedItem)component).BrowseName);
                    } else {
                        view = vs.CreateView(null);
                    }
                    if (view != null)
                        return view;
                }
            }
            // Determine our own view class
            ITelvarenNamedItem name = null;
            // These views get a null name, so each builds its UI element through CreateUIElement.
            // Images and bitmaps get an image view. A table gets a table view only when it has
            // formatting, and otherwise a text view.
            if (component is ITelvarenImage || component is System.Drawing.Bitmap)
                view = new TelvarenImageView(name);
            else if (component is ITelvarenTable) {
                ITelvarenTable table = (ITelvarenTable)component;
                if (table.Formatting != null) {
                    view = new TelvarenTableView(name);
                }
                else {
                    view = new TelvarenTextView(name);
                }
            } else if (component is ITelvarenGraphic[] || component is List<ITelvarenGraphic> ||
                component is ITelvarenGraphic) {
                // A single graphic, an array of graphics and a List of graphics all share the
                // graphics view.
                view = new TelvarenGraphicsView(name);
            } else if (component is ITelvarenGraphData) {
                view = new TelvarenGraphView(name);
            }
            if (view == null) {
                // Any component that matched none of the types above is shown in a text view.
                view = new TelvarenTextView(name);
            }
            // Content is set only after the concrete view exists, so the subclass's validator and
            // content handlers see it.
            view.Content = component;
            return view;
        }

        /// <summary>
        /// Creates a new view instance from given dynamic value.
        /// The given dynamic value is bound to the content of created view.
        /// Parameter <paramref name="readOnly"/> defines whether created view is
        /// intended to display and update dynamic value or only display its value.
        /// Read-only view can be created also if <paramref name="readOnly"/> is set
        /// to false in case of given dynamic value is read only.
        /// </summary>
        /// <remarks>
        /// If <paramref name="parentView"/> is not null then the created view is added
        /// to parent view. Otherwise the created view is independent and unparented
        /// with disregard to any other view.
        /// </remarks>
        public static ITelvarenView CreateNew(
            ITelvarenDynamicValue dynamicValue, bool readOnly, TelvarenAggregateView parentView
        ) {
            if (dynamicValue == null) return null;
            // ORing in the value's own flag means a read-only value always gets a display-only
            // view, even when the caller passed false.
            readOnly |= dynamicValue.IsReadOnly;
            // Determine our own view class
            ITelvarenView view;
            // bindTarget names the view property that receives the value. setEnabled marks views
            // whose Enabled is later bound to the source's IsWritable.
            string bindTarget = "Content";
            bool setEnabled = false;
            // Booleans and conditions become a check box bound through IsChecked. A read-only one
            // is disabled here and gets no Enabled binding, so it stays disabled.
            if (dynamicValue.PropertyType == typeof(bool) ||
                dynamicValue.PropertyType == typeof(TelvarenCondition))
            {
                TelvarenCheckBoxView cb = new TelvarenCheckBoxView();
                cb.BoxSize = 50;
                view = cb;
                if (readOnly) {
                    cb.Enabled = false;
                } else {
                    setEnabled = true;
                }
                bindTarget = "IsChecked";
            } else if (dynamicValue.PropertyType == typeof(TelvarenEvent)) {
                // An event becomes a button that shows the value's ToString and binds to Click. If
                // the value provides an icon service, the button also gets a 32 by 32 icon in
                // automatic pixel format.
                TelvarenButtonView bv = new TelvarenButtonView(null, true);
                view = bv;
                bv.Text = dynamicValue.ToString();
                ITelvarenServiceProvider sp = dynamicValue as ITelvarenServiceProvider;
                if (sp != null) {
                    ITelvarenIconService iconService = (ITelvarenIconService)
                        sp.GetService(typeof(ITelvarenIconService));
                    if (iconService != null) {
                        bv.Icon = iconService.GetIcon(new TelvarenVector2F(32, 32),
                            TelvarenPixelFormat.Automatic);
                    }
                }
                if (readOnly) {
                    bv.Enabled = false;
                } else {
                    setEnabled = true;
                }
                bindTarget = "Click";
            } else if (!readOnly && dynamicValue is ITelvarenEditableNumber) {
                // The number, string and option-list editors are chosen only for writable values
                // and are tested in this order, so a value implementing several of these
                // interfaces gets the first match.
                view = new TelvarenEditNumberView();
                setEnabled = true;
            } else if (!readOnly && dynamicValue is ITelvarenEditableString) {
                view = new TelvarenEditStringView();
                setEnabled = true;
            } else if (!readOnly && dynamicValue is ITelvarenEditableOptionList) {
                view = new TelvarenEditOptionListView();
                setEnabled = true;
            } else if (dynamicValue.PropertyType == typeof(TelvarenStatusLevel)) {
                // Status levels, colour arrays, images and graph data get display views. Any other
                // value, including a read-only editable one whose type matches none of these, gets
                // a text view.
                view = new TelvarenStatusLevelView();
            } else if (dynamicValue.PropertyType == typeof(TelvarenColor[])) {
                view = new TelvarenMultiStatusView(null);
            } else if (dynamicValue.PropertyType == typeof(ITelvarenImage)) {
                view = new TelvarenImageView(null);
            } else if (dynamicValue.PropertyType == typeof(ITelvarenGraphData)) {
                view = new TelvarenGraphView(null);
            } else {
                view = new TelvarenTextView(null);
            }
            if (parentView != null) {
                // The view is added to the parent before the binding is set, so the binding starts
                // on a view that already has its container.
                parentView.AddView(view);
            }
            // Set up binding from dynamicValue to view content.
            ITelvarenDynamicValue bindPt = TelvarenDynamicValue.GetDynamicValue(view, bindTarget);
            // A view that has no dynamic value under bindTarget is returned unbound, and then no
            // Enabled binding is made either.
            if (bindPt != null) {
                TelvarenBindingOperations.SetBinding(view, bindPt, dynamicValue, TelvarenBindingMode.OneWay);
                if (setEnabled) {
                    ITelvarenDynamicValue dvEnabled = TelvarenDynamicValue.GetDynamicValue(view, "Enabled");
                    if (dvEnabled != null) {
                        // The Enabled binding is made only when the source also has an IsWritable
                        // value. Otherwise the editable view keeps its default Enabled of true.
                        ITelvarenDynamicValue dvWritable = TelvarenDynamicValue.GetDynamicValue(dynamicValue, "IsWritable");
                        if (dvWritable != null) {
                            // Enabled follows the source's IsWritable through OneWay,
                            // and only for views created as editable.
                            TelvarenBindingOperations.SetBinding(view, dvEnabled, dvWritable,
                                TelvarenBindingMode.OneWay);
                        }
                    }
                }
            }
            return view;
        }

        /// <summary>
        /// The UI element is set up first because ContentProperty, ContentScaleProperty and the
        /// layout properties all read through it. Then handlers are attached to each dynamic value
        /// and to the binding service.
        /// </summary>
        protected TelvarenView(ITelvarenNamedItem name)
            : base(name)
        {
            // A name that is already an TelvarenUIElement is used as the view's element, and its
            // non-empty colours are copied into this view's drawing formats.
            _uiElement = name as TelvarenUIElement;
            if (_uiElement == null) {
                _uiElement = CreateUIElement();
            } else {
                // The Foreground and Background setters write local drawing formats, so copying
                // the element's colours here makes them override inherited or default formats.
                TelvarenColor foreground = _uiElement.Foreground;
                if (!foreground.IsEmpty) {
                    this.Foreground = _uiElement.Foreground;
                }
                if (!_uiElement.Background.IsEmpty) {
                    this.Background = _uiElement.Background;
                }
            }
            ((TelvarenDynamicValue<object>)ContentProperty).Validator = this.ValidateContent;
            // The transform starts as a new linear transform, so FrameToClientTransform is set
            // before any handler is attached.
            _frameToClientTransform.Value = new TelvarenTransform2DLinear();
            // Each change is routed either through a handler that wraps its work in
            // BeginUpdate/EndUpdate or straight to OnInvalidated. Dispose removes the same
            // dynamic-value handlers.
            _frameToClientTransform.ValueChanged += this.FrameToClientTransform_ValueChanged;
            _clientBounds.ValueChanged += this.ClientBounds_ValueChanged;
            ContentScaleProperty.ValueChanged += ContentScale_ValueChanged;
            _frameBounds.ValueChanged += this.FrameBounds_ValueChanged;
            ContentProperty.ValueChanged += this.ContentProperty_ValueChanged;
            DrawingFormatProperty.ValueChanged += OnInvalidated;
            SelectedDrawingFormatProperty.ValueChanged += OnInvalidated;
            DisabledDrawingFormatProperty.ValueChanged += OnInvalidated;
            EnabledProperty.ValueChanged += EnabledProperty_ValueChanged;
            // The result is cast and subscribed to without a null check, so a binding service must
            // be found on this view or its container chain while the constructor runs.
            ITelvarenBindingService bindingService = (ITelvarenBindingService)GetService(typeof(ITelvarenBindingService));
            // Each BindingChanged refreshes ContentBinding through OnBindingChanged.
            bindingService.BindingChanged += OnBindingChanged;
            // The border comes last, from a virtual call, so a subclass can supply a different
            // default.
            _border = CreateDefaultBorder();
        }

        /// <summary>
        /// Creates a view without a name.
        /// </summary>
        public TelvarenView()
            : this(null)
        {
        }

        #region Event FrameBoundsChanged EventHandler

        /// <summary>
        /// Event raised when FrameBounds changed
        /// </summary>
        public event EventHandler FrameBoundsChanged;

        #endregion

        #region Event ClientBoundsChanged EventHandler

        /// <summary>
        /// Event raised when ClientBounds changed
        /// </summary>
        public event EventHandler ClientBoundsChanged;

        #endregion

        #region Event ToolTipChanged EventHandler

        /// <summary>
        /// Event raised when ToolTip changed
        /// </summary>
        public event EventHandler ToolTipChanged;

        #endregion

        #region Event Click EventHandler

        /// <summary>
        /// Event raised when component has been clicked.
        /// </summary>
        public event EventHandler Click;

        #endregion

        #region Event ScaleChanged EventHandler

        /// <summary>
        /// Event raised when Scale changed
        /// </summary>
        public event EventHandler ScaleChanged;

        #endregion

        #region Event Invalidated TelvarenInvalidatedEventHandler

        /// <summary>
        /// Event raised when component has been invalidated.
        /// </summary>
        public event TelvarenInvalidatedEventHandler Invalidated;

        #endregion

        #region ITelvarenView Members

        /// <summary>
        /// Called only when the constructor's name is not already a TelvarenUIElement. It runs from
        /// the base constructor, before any subclass constructor body.
        /// </summary>
        protected virtual TelvarenUIElement CreateUIElement()
        {
            return new TelvarenUIContentElement();
        }

        protected virtual TelvarenBorder CreateDefaultBorder()
        {
            // The base default is an empty border, so CornerRadius, indent and border drawing
            // start with nothing to draw.
            return TelvarenBorder.CreateEmpty();
        }

        void ContentProperty_ValueChanged(object sender, EventArgs e)
        {
            // Runs the invalidation and OnContentChanged inside one update, so any invalidations
            // raised by a subclass in OnContentChanged merge into a single Invalidated event.
            BeginUpdate();
            try
            {
                OnInvalidated();
                OnContentChanged();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Hook for subclasses. It runs inside the update opened by the content change handler, so
        /// invalidations made here are deferred.
        /// </summary>
        protected virtual void OnContentChanged() { }

        #region ITelvarenTagContainer Members

        /// <summary>
        /// Returns the tag value of system defined tag.
        /// </summary>
        /// <param name="key">Policy key</param>
        public object GetTag(object key)
        {
            // Returns null for every key until the first SetTag creates the container.
            if (_tagContainer == null)
                return null;
            else
                return _tagContainer.GetTag(key);
        }

        /// <summary>
        /// Sets value of tag identified with given key.
        /// </summary>
        public void SetTag(object key, object value)
        {
            if (_tagContainer == null) _tagContainer = new TelvarenTagContainer();
            _tagContainer.SetTag(key, value);
        }

        #endregion

        /// <summary>
        /// Gets or sets the content of the view.
        /// </summary>
        public object Content {
            get
            {
                return ContentProperty.Value;
            }
            set
            {
                // The setter opens its own update, so the change handler's invalidation and
                // OnContentChanged give at most one Invalidated event, raised when this EndUpdate
                // returns the depth to zero.
                BeginUpdate();
                try
                {
                    ContentProperty.Value = value;
                } finally {
                    EndUpdate();
                }
            }
        }

        protected virtual void OnBindingChanged(object sender, EventArgs e)
        {
            // Re-reads the 'Content' binding whenever any binding on the view changes. The cast
            // assumes the sender is the binding service.
            _contentBinding = ((ITelvarenBindingService)sender).GetBinding("Content");
        }

        ITelvarenBinding _contentBinding;
        /// <summary>
        /// Gets content property binding for this view when it is set.
        /// </summary>
        public ITelvarenBinding ContentBinding {
            get
            {
                return _contentBinding;
            }
        }

        protected virtual bool ValidateContent(object value)
        {
            // Installed as the content validator. The base accepts every value, and subclasses
            // override it to limit what Content may hold.
            return true;
        }

        /// <summary>
        /// Gets or sets whether the component is selected.
        /// </summary>
        public virtual bool Selected {
            get
            {
                return _selected;
            }
            set
            {
                // Only a real change raises SelectedChanged and invalidates; assigning the current
                // value does nothing.
                if (_selected != value)
                {
                    _selected = value;
                    if (SelectedChanged != null)
                        SelectedChanged(this, EventArgs.Empty);
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the component allows selection.
        /// </summary>
        public bool AllowSelection {
            get
            {
                return _allowSelection;
            }
            set
            {
                _allowSelection = value;
            }
        }

        /// <summary>
        /// Gets whether this view currently holds a highlight.
        /// </summary>
        public bool Highlighted {
            get
            {
                // True while a highlight service holds this view's request, from
                // RequestHighlight(true) until RequestHighlight(false) or Dispose.
                return _highlightService != null;
            }
        }


        /// <summary>
        ///                     Gets or sets whether the view is enabled 
        ///                     for input.
        ///                 </summary>
        public virtual bool Enabled {
            get
            {
                // The local flag is checked first, so a view with its own flag false answers false
                // without walking the containers.
                if (!EnabledProperty.Value)
                    return false;
                // Enabled is effectively ANDed up the container chain: a view reports disabled if
                // its own flag or any ancestor ITelvarenView is disabled.
                return Container is ITelvarenView ? (Container as ITelvarenView).Enabled : true;
            }
            set
            {
                // Disabling releases mouse capture first. Through MouseCaptured, that also clears
                // capture on every ITelvarenView container above.
                if (!value)
                {
                    MouseCaptured = false;
                }
                EnabledProperty.Value = value;
                // The EnabledProperty change handler also invalidates. Inside an update the two
                // calls merge into one event.
                OnInvalidated();
            }
        }

        /// <summary>
        /// Gets or sets whether the view is considered secured.
        /// A view is secured when it or any of its containing views is secured.
        /// </summary>
        public bool Secured {
            get
            {
                // Secured is the OR of this view's flag and the flags of all ITelvarenView
                // containers; the first true ends the walk.
                if (SecuredProperty.Value)
                    return true;
                return Container is ITelvarenView ? (Container as ITelvarenView).Secured : false;
            }
            set
            {
                // Only the local flag is written, so a secured container still makes this view
                // report Secured.
                SecuredProperty.Value = value;
            }
        }

        /// <summary>
        ///                     Gets or sets whether the view is visible.
        ///                 </summary>
        /// <seealso cref="Cognex.Telvaren.ComponentModel.Implementation.TelvarenComponentBase" />
        public bool Visible {
            get
            {
                return _visible;
            }
            set
            {
                // Hiding releases mouse capture before the flag changes. Each real change
                // invalidates once; assigning the current value does nothing.
                if (_visible != value)
                {
                    if (!value)
                    {
                        MouseCaptured = false;
                    }
                    _visible = value;
                    OnInvalidated();
                }
            }
        }

        public virtual bool Standby {
            get
            {
                // A local true wins. Otherwise the nearest TelvarenView container decides, so a
                // view reports standby while any such ancestor is in standby.
                if (_standby)
                    return true;
                // Standby is inherited from TelvarenView containers.
                return Container is TelvarenView ? (Container as TelvarenView).Standby : false;
            }
            set
            {
                if (_standby != value)
                {
                    _standby = value;
                    // Entering standby does not invalidate. Leaving it does, so the view is
                    // redrawn with its current state.
                    if (!_standby)
                        this.OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Gets or sets brush to be used to fill in the background.
        /// </summary>
        public virtual ITelvarenBrush BackBrush {
            get
            {
                return _backBrush;
            }
            set
            {
                // The previous brush is not disposed here. The Background setter disposes it when
                // it replaces the brush.
                _backBrush = value;
                OnInvalidated();
            }
        }

        /// <summary>
        ///                     Draw the background of the control on given surface using specified view brush.
        ///                 </summary>
        /// <param name="surface">
        ///                     Work surface on which background is filled in.
        ///                 </param>
        /// <param name="bounds">
        ///                     Bounds to be filled
        ///                 </param>
        /// <seealso cref="Cognex.Telvaren.ComponentModel.Implementation.TelvarenComponentBase" />
        public virtual void FillBackground(ITelvarenSurface surface, TelvarenRectangleF bounds) {
            ITelvarenBrush backBrush = this.BackBrush;
            // With no back brush nothing is filled. When the view or any container is disabled, a
            // temporary grayscale brush of the back colour is used and disposed after the fill,
            // even if the fill throws.
            if (backBrush != null) {
                if (!this.Enabled) {
                    ITelvarenBrush gray = TelvarenBrush.Get(backBrush.Color.Grayscale);
                    try {
                        surface.FillRectangle(gray, bounds);
                    } finally {
                        if (gray != null)
                            gray.Dispose();
                    }
                } else {
                    surface.FillRectangle(backBrush, bounds);
                }
            }
        }

        /// <summary>
        ///  Gets or sets the base view of where
        ///  this view is calculated against.
        /// </summary>
        public ITelvarenView BaseView {
            get
            {
                return _baseView;
            }
            set
            {
                // Unsubscribes from the old base view before subscribing to the new one, so only
                // the current base view forwards FrameBoundsChanged. The event is raised because
                // FrameBounds may now come from a different view.
                if (_baseView != null)
                {
                    _baseView.FrameBoundsChanged -=
                        this.BaseView_FrameBoundsChanged;
                }
                _baseView = value;
                if (_baseView != null)
                {
                    _baseView.FrameBoundsChanged +=
                        this.BaseView_FrameBoundsChanged;
                }
                OnFrameBoundsChanged();
            }
        }

        /// <summary>
        /// Local enabled flag, true by default. Its delegate converts assigned objects to bool with
        /// the invariant culture. The Enabled property ANDs it with the container chain.
        /// </summary>
        public readonly ITelvarenDynamicValue<bool> EnabledProperty = new TelvarenDynamicValue<bool>(
            "Enabled",
            true,
            delegate(object val) { return TelvarenConvert.ToBoolean(val, CultureInfo.InvariantCulture); },
            null
        );

        /// <summary>
        /// Gets or sets whether the view and its children are secured.
        /// </summary>
        public readonly ITelvarenDynamicValue<bool> SecuredProperty = new TelvarenDynamicValue<bool>(
            "Secured",
            false,
            delegate(object val) { return TelvarenConvert.ToBoolean(val, CultureInfo.InvariantCulture); },
            null
        );

        /// <summary>
        /// Gets or sets the draw format for displayed elements.
        /// </summary>
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> DrawingFormatProperty =
            new TelvarenDynamicValue<ITelvarenDrawingFormat>("DrawingFormat");

        /// <summary>
        /// Gets or sets the draw format for selected elements.
        /// </summary>
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> SelectedDrawingFormatProperty =
            new TelvarenDynamicValue<ITelvarenDrawingFormat>("SelectedDrawingFormat");

        /// <summary>
        /// Gets or sets the draw format for disabled elements.
        /// </summary>
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> DisabledDrawingFormatProperty =
            new TelvarenDynamicValue<ITelvarenDrawingFormat>("DisabledDrawingFormat");

        /// <summary>
        /// Gets or sets the draw format for displayed elements.
        /// </summary>
        public ITelvarenDrawingFormat DrawingFormat {
            // Returns only the local format, which may be null. GetDrawingFormat resolves
            // inherited and default formats.
            get
            {
                return this.DrawingFormatProperty.Value;
            }
            set
            {
                this.DrawingFormatProperty.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the draw format for selected elements.
        /// </summary>
        public ITelvarenDrawingFormat SelectedDrawingFormat {
            get
            {
                return this.SelectedDrawingFormatProperty.Value;
            }
            set
            {
                this.SelectedDrawingFormatProperty.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the draw format for disabled elements.
        /// </summary>
        public ITelvarenDrawingFormat DisabledDrawingFormat {
            get
            {
                return this.DisabledDrawingFormatProperty.Value;
            }
            set
            {
                this.DisabledDrawingFormatProperty.Value = value;
            }
        }

        /// <summary>
        /// Gets correct drawing format for this element - depending on whether it is currently
        /// in a selected state or a disabled state.
        /// </summary>
        protected ITelvarenDrawingFormat GetDrawingFormat() {
            // Selection comes before disabled state, so a selected view that is disabled still
            // gets the selected format.
            return this.FindDrawingFormat(Selected, Enabled);
        }

        /// <summary>
        /// Gets correct drawing format for this element - depending on whether it is currently
        /// in a selected state or a disabled state.
        /// </summary>
        private ITelvarenDrawingFormat FindDrawingFormat(bool isSelected, bool isEnabled) {
            ITelvarenDrawingFormat format;
            // Walks up the TelvarenView containers until one has a local format of the requested
            // kind, then falls back to the static default. For example, a selected view with no
            // local selected format, in a container that has one, uses the container's. With none
            // on the chain it uses DefaultSelectedDrawingFormat.
            TelvarenView container = Container as TelvarenView;
            if (isSelected) {
                format = this.SelectedDrawingFormat;
                while (format == null && container != null) {
                    format = container.SelectedDrawingFormat;
                    // The container only advances while nothing has been found, so the loop ends
                    // with a format or when the chain leaves TelvarenView containers.
                    if (format == null) {
                        container = container.Container as TelvarenView;
                    }
                }
                if (format == null) {
                    format = DefaultSelectedDrawingFormat;
                }
            } else {
                // isEnabled matters only when the view is not selected.
                if (isEnabled) {
                    format = this.DrawingFormat;
                    while (format == null && container != null) {
                        format = container.DrawingFormat;
                        if (format == null) {
                            container = container.Container as TelvarenView;
                        }
                    }
                    if (format == null) {
                        format = DefaultDrawingFormat;
                    }
                } else {
                    format = this.DisabledDrawingFormat;
                    while (format == null && container != null) {
                        format = container.DisabledDrawingFormat;
                        if (format == null) {
                            container = container.Container as TelvarenView;
                        }
                    }
                    if (format == null) {
                        format = DefaultDisabledDrawingFormat;
                    }
                }
            }
            return format;
        }

        #endregion

        void BaseView_FrameBoundsChanged(object sender, EventArgs e)
        {
            // A base view's frame change is reported as this view's own, because FrameBounds reads
            // the base view's value.
            OnFrameBoundsChanged();
        }

        #region IDisposable Members

        public void Dispose()
        {
            // The highlight is released on every call, even on calls that do not dispose. The
            // protected Dispose runs once the count falls below one. For example, after two
            // AddReference calls the first Dispose leaves the count at 1 and only the second
            // disposes. With no AddReference, the first Dispose disposes.
            RequestHighlight(false);
            _referenceCount--;
            if (_referenceCount < 1)
            {
                this.Dispose(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // IsDisposing is set before the bindings are cleared. The view is then disabled, which
            // releases mouse capture. The visibility field is written directly, so Visible raises
            // no invalidation. Content is cleared while its change handler is still attached.
            IsDisposing = true;
            this.ClearAllBindings();
            this.Enabled = false;
            // Move aside for ensured invisibility even in disposed object
            _visible = false;

            this.Content = null;
            // The handler removal matches the constructor's subscriptions for the view's own
            // dynamic values. Clearing Selected may still raise SelectedChanged to current
            // subscribers.
            if (disposing)
            {
                _frameToClientTransform.ValueChanged -= this.FrameToClientTransform_ValueChanged;
                _clientBounds.ValueChanged -= this.ClientBounds_ValueChanged;
                ContentScaleProperty.ValueChanged -= ContentScale_ValueChanged;
                _frameBounds.ValueChanged -= this.FrameBounds_ValueChanged;
                ContentProperty.ValueChanged -= this.ContentProperty_ValueChanged;
                DrawingFormatProperty.ValueChanged -= OnInvalidated;
                SelectedDrawingFormatProperty.ValueChanged -= OnInvalidated;
                DisabledDrawingFormatProperty.ValueChanged -= OnInvalidated;
                EnabledProperty.ValueChanged -= EnabledProperty_ValueChanged;
                this.Selected = false;


                // Correctly dispose base view
                if (_baseView != null)
                {
                    // Stops forwarding the base view's frame changes and drops it, so FrameBounds
                    // falls back to this view's own value.
                    _baseView.FrameBoundsChanged -=
                        this.BaseView_FrameBoundsChanged;
                    _baseView = null;
                }
                if (_backBrush != null)
                {
                    // The back brush is disposed here, as the Background setter also does when it
                    // replaces it.
                    _backBrush.Dispose();
                    _backBrush = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        public TelvarenColor Foreground {
            get
            {
                // Reads the enabled, unselected format resolved through the container chain, so
                // the result comes from a local, inherited or default normal format, never from
                // the selected or disabled one.
                ITelvarenDrawingFormat format = FindDrawingFormat(false, true);
                return format.Foreground;
            }
            set
            {
                BeginUpdate();
                try
                {
                    // Resolved formats are first copied into the empty local slots. Then the
                    // normal and selected formats get the new foreground, while the disabled
                    // format keeps its own. The update turns these changes into one invalidation.
                    EnsureLocalDrawingFormats();
                    this.DrawingFormat = TelvarenDrawingFormat.ChangeForeground(FindDrawingFormat(false, true), value);
                    this.SelectedDrawingFormat = TelvarenDrawingFormat.ChangeForeground(FindDrawingFormat(true, true), value);
                } finally {
                    EndUpdate();
                }
            }
        }

        public virtual TelvarenColor Background {
            get
            {
                // Comes from the back brush, so it is empty while no brush is set, even if a
                // drawing format has a background.
                if (BackBrush == null)
                    return TelvarenColors.Empty;
                return BackBrush.Color;
            }
            set
            {
                BeginUpdate();
                try
                {
                    ITelvarenBrush oldBrush = _backBrush;
                    // A colour with zero alpha clears the brush instead of creating a transparent
                    // one.
                    if (value.A == 0)
                        BackBrush = null;
                    else
                        BackBrush = TelvarenBrush.Get(value);
                    // The old brush is disposed only when the new one is a different object, so a
                    // brush that is still assigned is never disposed.
                    if (oldBrush != null && oldBrush != _backBrush)
                        oldBrush.Dispose();

                    // Unlike Foreground, all three formats get the new background, including the
                    // disabled one, even when the colour is fully transparent.
                    EnsureLocalDrawingFormats();

                    this.DrawingFormat = TelvarenDrawingFormat.ChangeBackground(this.FindDrawingFormat(false, true), value);
                    this.SelectedDrawingFormat = TelvarenDrawingFormat.ChangeBackground(this.FindDrawingFormat(true, true), value);
                    this.DisabledDrawingFormat = TelvarenDrawingFormat.ChangeBackground(this.FindDrawingFormat(false, false), value);
                } finally {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the image that is drawn to cover the view background.
        /// </summary>
        public ITelvarenImage BackgroundImage {
            get
            {
                return _backgroundImage.Get();
            }
            set
            {
                _backgroundImage.Set(value);
            }
        }

        /// <summary>
        /// Gets the background color for the view drawing. This has more aspects than Background
        /// color via PaintBackgroundColor, which supports transparent backgrounds.
        /// </summary>
        protected virtual TelvarenColor ViewDrawingBackgroundColor {
            get
            {
                // Uses the own background when it has any alpha. Otherwise it uses the container's
                // paint-background colour, or Graphite when no container provides that service.
                // PaintBackgroundColor below follows the same rule.
                if (Background.A > 0)
                {
                    return Background;
                }
                ITelvarenPaintBackgroundService paintService = this.PaintBackgroundService;
                if (paintService == null)
                {
                    // Bright gray background color is a good default for any view.
                    return TelvarenColors.Graphite;
                }
                // Default to parent's background.
                return paintService.PaintBackgroundColor;
            }
        }

        public virtual TelvarenBorder Border {
            get
            {
                return _border;
            }
            set
            {
                // Only a value that compares unequal to the current border invalidates.
                if (_border != value)
                {
                    _border = value;
                    OnInvalidated();
                }
            }
        }

        public TelvarenRectangleF FrameBounds {
            get
            {
                // With a base view the bounds are that view's, and SetFrameBounds has no effect.
                if (_baseView != null)
                    return _baseView.FrameBounds;
                else
                    return _frameBounds.Value;
            }
        }

        protected virtual void SetFrameBounds(TelvarenRectangleF value)
        {
            // Ignored while a base view is set, because FrameBounds then reports the base view's
            // bounds.
            if (_baseView == null)
                _frameBounds.Value = value;
        }

        void FrameBounds_ValueChanged(object sender, EventArgs e)
        {
            // Wrapped in an update so invalidations from overriding subclasses merge.
            BeginUpdate();
            try
            {
                OnFrameBoundsChanged();
            }
            finally
            {
                EndUpdate();
            }

        }

        protected virtual void OnFrameBoundsChanged() {
            // Also raised when the base view is replaced or reports its own frame change.
            if (this.FrameBoundsChanged != null) FrameBoundsChanged(
                this, EventArgs.Empty
            );
        }

        protected TelvarenDynamicValue<TelvarenRectangleF> DynamicClientBounds {
            get
            {
                // Writes through this value skip the negative-size clamp that the ClientBounds
                // setter applies.
                return _clientBounds;
            }
        }

        public TelvarenRectangleF ClientBounds {
            get
            {
                return _clientBounds.Value;
            }
            set
            {
                // Make sure size cannot be negative
                value.SizeX = Math.Max(0f, value.SizeX);
                value.SizeY = Math.Max(0f, value.SizeY);
                // For example, a rectangle 30 wide and -5 high is stored as 30 by 0.
                _clientBounds.Value = value;
            }
        }

        void ClientBounds_ValueChanged(object sender, EventArgs e)
        {
            // Wrapped in an update, so the invalidation in OnClientBoundsChanged and any from
            // overriding code merge into one event.
            BeginUpdate();
            try
            {
                OnClientBoundsChanged();
            }
            finally
            {
                EndUpdate();
            }
        }

        protected virtual void OnClientBoundsChanged()
        {
            // Frame bounds are updated before ClientBoundsChanged is raised, so listeners see both
            // values in step. Subclasses can override UpdateFrameBoundsFromClientBounds to derive
            // a different frame.
            UpdateFrameBoundsFromClientBounds();
            if (this.ClientBoundsChanged != null)
                ClientBoundsChanged(this, EventArgs.Empty);
            OnInvalidated();
        }

        public void PositionView(TelvarenRectangleF bounds)
        {
            // Gets a preferred size from Width and Height or from the content, clamps it to the
            // size limits, places it by the element's alignments and margins, then shifts and
            // clips it to stay inside bounds before storing it as ClientBounds.
            TelvarenVector2F preferredSize = this.GetPreferredSize(Scale, bounds.Size);
            // A preferred dimension of zero takes the whole bounds size before the clamps. For
            // example, bounds of 200 by 100 with a preferred size of 0 by 40 and MaxWidth 150
            // become 150 by 40.
            if (preferredSize.X == 0)
            {
                preferredSize.X = bounds.SizeX;
            }
            if (preferredSize.Y == 0)
            {
                preferredSize.Y = bounds.SizeY;
            }
            // The minimum is applied before the maximum, so when MinWidth is larger than MaxWidth
            // the maximum wins; the same holds for heights.
            if (preferredSize.X < MinWidth)
            {
                preferredSize.X = MinWidth;
            }
            if (preferredSize.X > MaxWidth)
            {
                preferredSize.X = MaxWidth;
            }
            if (preferredSize.Y < MinHeight)
            {
                preferredSize.Y = MinHeight;
            }
            if (preferredSize.Y > MaxHeight)
            {
                preferredSize.Y = MaxHeight;
            }

            TelvarenThickness margin = this.Margin;
            // X and Y start at the margins. Each alignment below replaces them, and an alignment
            // value not listed leaves them there.
            TelvarenRectangleF clientBounds = new TelvarenRectangleF(
                margin.Left, margin.Top, preferredSize.X, preferredSize.Y
            );

            switch (UIElement.HorizontalAlignment) 
            {
            case TelvarenHorizontalAlignment.Center:
                // Centring ignores the margins, and the offset is measured from bounds.X. For
                // example, bounds 200 wide and a client 50 wide give X = bounds.X + 75.
                clientBounds.X = bounds.X + (bounds.SizeX-clientBounds.SizeX)/2;
                break;
            case TelvarenHorizontalAlignment.Left:
                clientBounds.X = bounds.X + margin.Left;
                break;
            case TelvarenHorizontalAlignment.Right:
                // For example, bounds with LastX 210, a client 50 wide and a right margin of 5
                // give X = 210 - 50 - 5 = 155.
                clientBounds.X = bounds.LastX - clientBounds.SizeX - margin.Right;
                break;
            case TelvarenHorizontalAlignment.Stretch:
                clientBounds.X = bounds.X + margin.Left;
                // Stretch ignores the preferred width and takes the bounds width minus both
                // margins, clamped with the maximum applied last. For example, bounds 200 wide,
                // margins of 10 and 10 and MaxWidth 150 give 150.
                clientBounds.SizeX = Math.Min(MaxWidth, Math.Max(MinWidth, bounds.SizeX - margin.Left - margin.Right));
                break; 
            }

            switch (UIElement.VerticalAlignment) 
            {
            case TelvarenVerticalAlignment.Center:
                // Same rules as horizontally. For example, bounds 100 high at Y 20 and a client 40
                // high give Y = 20 + 30 = 50.
                clientBounds.Y = bounds.Y + (bounds.SizeY-clientBounds.SizeY)/2;
                break;
            case TelvarenVerticalAlignment.Top:
                clientBounds.Y = bounds.Y + margin.Top;
                break;
            case TelvarenVerticalAlignment.Bottom:
                clientBounds.Y = bounds.LastY - clientBounds.SizeY - margin.Bottom;
                break;
            case TelvarenVerticalAlignment.Stretch:
                clientBounds.Y = bounds.Y + margin.Top;
                clientBounds.SizeY = Math.Min(MaxHeight, Math.Max(MinHeight, bounds.SizeY - margin.Top - margin.Bottom));
                break; 
            }

            // The client is first moved back to end inside bounds, then forward to start inside
            // it. If it is larger than bounds the second move wins and the intersection trims the
            // far side. For example, bounds from X 0 to 100 and a client 120 wide at X 10 end at X
            // 0, trimmed to 100 wide.
            if (clientBounds.LastX > bounds.LastX)
                clientBounds.X -= clientBounds.LastX - bounds.LastX;
            if (clientBounds.X < bounds.X)
                clientBounds.X = bounds.X;
            if (clientBounds.LastY > bounds.LastY)
                clientBounds.Y -= clientBounds.LastY - bounds.LastY;
            if (clientBounds.Y < bounds.Y)
                clientBounds.Y = bounds.Y;

            clientBounds = TelvarenRectangleF.Intersect(clientBounds, bounds);
            // Storing through ClientBounds clamps negative sizes to zero and triggers the frame
            // update, ClientBoundsChanged and invalidation.
            this.ClientBounds = clientBounds;
        }

        public TelvarenThickness Margin {
            get
            {
                return UIElement.Margin;
            }
            set
            {
                UIElement.Margin = value;
            }
        }

        /// <summary>
        /// NaN, the descriptor default, means no fixed width, and InternalGetPreferredSize then
        /// asks ComputePreferredSize instead.
        /// </summary>
        public float Width {
            get
            {
                return UIElement.Width;
            }
            set
            {
                UIElement.Width = value;
            }
        }

        public float Height {
            get
            {
                return UIElement.Height;
            }
            set
            {
                UIElement.Height = value;
            }
        }

        public float MinWidth {
            get
            {
                // PositionView clamps both the preferred width and the stretched width with this
                // value.
                return UIElement.MinWidth;
            }
            set
            {
                UIElement.MinWidth = value;
            }
        }

        public float MaxWidth {
            get
            {
                return UIElement.MaxWidth;
            }
            set
            {
                UIElement.MaxWidth = value;
            }
        }

        public float MinHeight {
            get
            {
                return UIElement.MinHeight;
            }
            set
            {
                UIElement.MinHeight = value;
            }
        }

        public float MaxHeight {
            get
            {
                return UIElement.MaxHeight;
            }
            set
            {
                UIElement.MaxHeight = value;
            }
        }

        protected virtual void UpdateFrameBoundsFromClientBounds()
        {
            // The base keeps the frame equal to the client bounds. While a base view is set,
            // SetFrameBounds ignores this.
            this.SetFrameBounds(ClientBounds);
        }

        public float Scale {
            get
            {
                // The view's own content scale. Drawing uses the product over the container chain
                // from GetDrawingScale.
                return ContentScaleProperty.Value;
            }
            set
            {
                ContentScaleProperty.Value = value;
            }
        }

        protected virtual float GetDrawingScale()
        {
            // A non-positive local scale counts as 1, and the result is multiplied by each
            // TelvarenView container's drawing scale recursively. For example, a view at scale 0
            // in a container at 2, inside one at 1.5, draws at 1 × 2 × 1.5 = 3.
            float scale = Scale;
            if (scale <= 0)
                scale = 1f;
            TelvarenView container = Container as TelvarenView;
            if (container != null)
                scale *= container.GetDrawingScale();
            return scale;
        }

        protected float DrawingScale
        {
            get
            {
                // Set only by Draw, so it holds the scale of the most recent draw with a non-zero
                // client size.
                return _drawingScale;
            }
        }

        void ContentScale_ValueChanged(object sender, EventArgs e)
        {
            // Only a change to this view's own scale lands here; a container's scale change does
            // not raise this view's ScaleChanged.
            BeginUpdate();
            try
            {
                OnScaleChanged();
            }
            finally
            {
                EndUpdate();
            }
        }

        protected virtual void OnScaleChanged() {
            // Raises ScaleChanged before invalidating, so listeners can adjust before a redraw is
            // requested.
            if (ScaleChanged != null) ScaleChanged(this, EventArgs.Empty);
            OnInvalidated();
        }

        /// <summary>
        /// <para>Gets the preferred size of the view for the given scale.</para>
        /// </summary>
        /// <seealso cref="Cognex.Telvaren.ComponentModel.Implementation.TelvarenComponentBase" />
        public TelvarenVector2F GetPreferredSize(float scale, TelvarenVector2F boundingSize)
        {
            // A non-virtual entry point over the virtual InternalGetPreferredSize, which
            // subclasses override.
            return this.InternalGetPreferredSize(scale, boundingSize);
        }

        protected virtual TelvarenVector2F InternalGetPreferredSize(float scale, TelvarenVector2F boundingSize)
        {
            // An explicit Width or Height wins. Only a NaN dimension comes from
            // ComputePreferredSize, which is called once for both. For example, Width 80 and
            // Height NaN, with an unscaled size of 40 by 20 at scale 2, give 80 by 40.
            TelvarenVector2F preferredSize = new TelvarenVector2F(Width, Height);
            bool isXNAN = float.IsNaN(preferredSize.X);
            bool isYNAN = float.IsNaN(preferredSize.Y);
            if (isXNAN || isYNAN)
            {
                TelvarenVector2F clientSize = ComputePreferredSize(scale);
                if (isXNAN)
                    preferredSize.X = clientSize.X;
                if (isYNAN)
                    preferredSize.Y = clientSize.Y;
            }
            return preferredSize;
        }

        protected virtual TelvarenVector2F ComputePreferredSize(float scale)
        {
            // The stored vector is zero until set, and PositionView treats a zero dimension as
            // filling the bounds.
            return this._preferredSizeUnscaled * scale;
        }

        public void SetPreferredSizeUnscaled(TelvarenVector2F size)
        {
            // Invalidates so the next draw, and any later PositionView call, use the new size.
            _preferredSizeUnscaled = size;
            OnInvalidated();
        }

        public ITelvarenTransform2DLinear FrameToClientTransform {
            get
            {
                // With a base view, the transform is the base view's and the protected setter
                // ignores new values.
                if (_baseView != null)
                    return _baseView.FrameToClientTransform;
                else
                    return _frameToClientTransform.Value;
            }
            protected set
            {
                // Null is rejected even while a base view is set, although in that case the value
                // is then ignored.
                if (value == null)
                    throw new ArgumentNullException("FrameToClientTransform");
                if (_baseView == null)
                    _frameToClientTransform.Value = value;
            }
        }

        protected TelvarenDynamicValue<ITelvarenTransform2DLinear> DynamicFrameToClientTransform {
            get
            {
                return _frameToClientTransform;
            }
        }

        void FrameToClientTransform_ValueChanged(object sender, EventArgs e)
        {
            // Wrapped in an update so the invalidation, and any from overriding subclasses, merge
            // into one event.
            this.BeginUpdate();
            try
            {
                OnFrameToClientTransformChanged();
            }
            finally
            {
                this.EndUpdate();
            }
        }

        protected virtual void OnFrameToClientTransformChanged() {
            OnInvalidated();
        }

        public ITelvarenTransform2DLinear ClientToFrameTransform {
            get
            {
                // Computed on every read by inverting the current frame-to-client transform, so it
                // also follows a base view's transform.
                return (ITelvarenTransform2DLinear)((ITelvarenTransform2D)FrameToClientTransform).GetInverse();
            }
        }

        public string StatusInformation {
            get
            {
                return _statusInformation;
            }
        }

        protected void SetStatusInformation(string value)
        {
            // An empty string is stored as null, so changing between the two raises nothing.
            // StatusInformationChanged fires only on a real change.
            if (value == "")
                value = null;
            if (_statusInformation != value)
            {
                _statusInformation = value;
                if (StatusInformationChanged != null) StatusInformationChanged(this, EventArgs.Empty);
            }
        }

        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
        }

        protected void SetToolTip(string value)
        {
            // Same rule as status information: an empty string becomes null, and only a real
            // change raises ToolTipChanged.
            if (value == "")
                value = null;
            if (_toolTip != value)
            {
                _toolTip = value;
                if (ToolTipChanged != null) ToolTipChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// <para>Draws the view on the given surface.</para>
        /// </summary>
        public void Draw(ITelvarenSurface surface)
        {
            // A hidden view draws nothing and leaves its clipped bounds and highlight as they
            // were. A visible one first tells its update control that the update was accepted,
            // then draws only if the client size is not zero.
            if (Visible)
            {
                if (UpdateControl != null)
                    UpdateControl.AcceptUpdate();

                if (!ClientBounds.IsZeroSize)
                {
                    // The surface's content scale is replaced by the combined drawing scale for
                    // InternalDraw and restored in finally, so an exception in a subclass draw
                    // does not leave the surface scaled.
                    _drawingScale = GetDrawingScale();

                    float oldscale = surface.ContentScale;
                    surface.ContentScale = _drawingScale;
                    try
                    {
                        this.InternalDraw(surface);
                        // The highlight service is told the item was drawn only after InternalDraw
                        // returned normally.
                        if (_highlightService != null)
                            _highlightService.HighlightedItemDrawn();
                    } finally {
                        surface.ContentScale = oldscale;
                    }
                }
                // The clipped bounds are updated even for a zero-size client. When they change
                // while a highlight is held, the request is re-sent with the new rectangle.
                TelvarenRectangleF newClippedBounds = TelvarenRectangleF.Intersect(ClientBounds, surface.ClipBounds);
                if (_clippedClientBounds != newClippedBounds)
                {
                    _clippedClientBounds = newClippedBounds;
                    if (_highlightService != null)
                    {
                        RequestHighlight(true);
                    }
                }
            }
        }

        /// <summary>
        /// internal draw using the draw.
        /// </summary>
        protected virtual void InternalDraw(ITelvarenSurface surface) {
            // The base only fills the background. Subclasses override this to draw content, with
            // the surface already at the drawing scale.
            this.FillBackground(surface, ClientBounds);
        }

        protected virtual void DrawControlBody(
            ITelvarenSurface surface, TelvarenRectangleF rect, ITelvarenBrush bgBrush
        ) {
            // A strip border gets a dimmed body without outline; every other shape gets an
            // outlined body that is not dimmed. The fill is always requested, and the border's
            // Inset flag decides whether it is drawn pushed.
            bool fixedBorderSize = Border.Shape == TelvarenBorderShape.Strip;
            DrawControlBody(
                surface, rect, bgBrush, Border.Inset, true, !fixedBorderSize, fixedBorderSize
            );
        }

        protected virtual void DrawControlBody(
            ITelvarenSurface surface, TelvarenRectangleF rect, ITelvarenBrush bgBrush,
            bool bPushed, bool bFill, bool bOutline, bool bDim
        ) {
            // If there is a background image, do not draw the body.
            if (BackgroundImage != null)
                return;
            // With a null brush nothing is drawn. A solid 3D effect uses the 3D helpers and any
            // other effect uses plain fills.
            if (bgBrush != null) {
                if (Border.Effect == TelvarenBorderEffect.Solid3D) {
                    switch (Border.Shape) {
                    default:
                        // A 1-pixel inset border with a 1-pixel indent, when filled and outlined
                        // without dimming, is drawn as a plain fill plus the indent, instead of
                        // through the 3D helper.
                        if (Border.Size == 1 && Border.IndentSize == 1 && Border.Inset)
                        {
                            if (bFill && bOutline && !bDim)
                            {
                                surface.FillRectangle(bgBrush, rect);
                                DrawIndent(surface, rect);
                                return;
                            }
                        }
                        // The helpers receive !bPushed, so a pushed body is drawn with the
                        // opposite raised state.
                        TelvarenDrawing.Draw3DSquareRectangle(
                            surface, rect, Border.Size, bgBrush.Color, !bPushed, bFill, bOutline, bDim
                        );
                        break;
                    case TelvarenBorderShape.Strip:
                        TelvarenDrawing.Draw3DStrip(
                            surface, rect, Border.Size, bgBrush.Color, !bPushed, bFill, bOutline, bDim
                        );
                        break;
                    case TelvarenBorderShape.Round:
                    case TelvarenBorderShape.Solid:
                        // Round and Solid shapes share the rounded helper, with CornerRadius
                        // reduced by the indent size.
                        TelvarenDrawing.Draw3DRoundRectangle(
                            surface, rect, Border.Size, CornerRadius - Border.IndentSize, bgBrush.Color,
                            !bPushed, bFill, bOutline, bDim
                        );
                        break;
                    }
                } else {
                    // Without a 3D effect, only Round and Solid shapes get rounded corners, and
                    // every other shape is filled as a plain rectangle.
                    switch (Border.Shape) {
                    default:
                        surface.FillRectangle(bgBrush, rect);
                        break;
                    case TelvarenBorderShape.Round:
                    case TelvarenBorderShape.Solid:
                        surface.FillRoundRectangle(
                            bgBrush, rect,
                            new TelvarenVector2F(
                                CornerRadius - Border.IndentSize,
                                CornerRadius - Border.IndentSize
                        ));
                        break;
                    }
                }
            }
        }

        protected void DrawThickBorder(
            ITelvarenSurface surface, TelvarenRectangleF bounds, ITelvarenBrush brush, int width, TelvarenDashStyle dashStyle, int cornerCut
        ) {
            int dimension = (int)Math.Min(bounds.SizeX, bounds.SizeY);
            // The width is capped at half the smaller side so opposite borders do not overlap. For
            // example, bounds of 100 by 30 with width 20 draw a border 15 wide.
            width = Math.Min(width, dimension / 2);

            TelvarenRectangleF inner = bounds;
            // inner is bounds shrunk by width on each side. The left and right strips span only
            // inner's height, so they don't paint over the corners already covered by the top and
            // bottom strips.
            inner.Shrink((float)width);

            // Draw border rectangles
            TelvarenRectangleF left = new TelvarenRectangleF(bounds.X, inner.Y, width, inner.SizeY);
            TelvarenRectangleF right = new TelvarenRectangleF(inner.LastX, inner.Y, width, inner.SizeY);
            TelvarenRectangleF top = new TelvarenRectangleF(bounds.X, bounds.Y, bounds.SizeX, width);
            TelvarenRectangleF bottom = new TelvarenRectangleF(bounds.X, inner.LastY, bounds.SizeX, width);

            surface.FillRectangle(brush, top);
            surface.FillRectangle(brush, bottom);
            surface.FillRectangle(brush, left);
            surface.FillRectangle(brush, right);

            // The corner cut is capped at half the smaller side in the same way.
            int realCornerCut = Math.Min(cornerCut, dimension / 2);

            // Draw corner cuts.
            if (realCornerCut > 0) {
                // Draw outside corner cuts of the
                // original bounds that is the same
                // color as the background.
                ITelvarenPaintBackgroundService paintService = this.PaintBackgroundService;
                // The outer wedges use the container's paint-background colour, or this view's
                // Background when no container provides the service, so the cut corners match what
                // lies behind.
                TelvarenColor bgColor = paintService != null ? paintService.PaintBackgroundColor : this.Background;
                ITelvarenBrush bgBrush = TelvarenBrush.Get(bgColor);
                ITelvarenPen bgPen = TelvarenPen.Get(bgColor);
                TelvarenVector2F wedgeX = new TelvarenVector2F(realCornerCut, 0);
                TelvarenVector2F wedgeY = new TelvarenVector2F(0, realCornerCut);

                // Each outer wedge is a right triangle at one corner of bounds, with legs of
                // realCornerCut. The far corners use LastX - 1 and LastY - 1 so the wedge sits on
                // the last pixel inside bounds.
                TelvarenVector2F sp = new TelvarenVector2F(bounds.X, bounds.Y);
                TelvarenVector2F ep = new TelvarenVector2F(bounds.LastX - 1, bounds.Y);
                TelvarenVector2F wp = new TelvarenVector2F(bounds.X, bounds.LastY - 1);
                TelvarenVector2F yp = new TelvarenVector2F(bounds.LastX - 1, bounds.LastY - 1);
                TelvarenVector2F[] _pts1 = new TelvarenVector2F[] { sp, sp + wedgeX, (sp + wedgeY) };
                TelvarenVector2F[] _pts2 = new TelvarenVector2F[] { ep, ep - wedgeX, (ep + wedgeY) };
                TelvarenVector2F[] _pts3 = new TelvarenVector2F[] { wp, wp + wedgeX, (wp - wedgeY) };
                TelvarenVector2F[] _pts4 = new TelvarenVector2F[] { yp, yp - wedgeX, (yp - wedgeY) };
                surface.DrawPolygon(bgBrush, bgPen, null, _pts1);
                surface.DrawPolygon(bgBrush, bgPen, null, _pts2);
                surface.DrawPolygon(bgBrush, bgPen, null, _pts3);
                surface.DrawPolygon(bgBrush, bgPen, null, _pts4);
                if (bgBrush != null)
                    bgBrush.Dispose();
                bgPen.Dispose();

                // Draw inside corner cuts of the
                // top and bottom border rectangles.
                TelvarenVector2F wedgeX1 = new TelvarenVector2F(realCornerCut - width, 0);
                TelvarenVector2F wedgeY1 = new TelvarenVector2F(0, realCornerCut - width);
                TelvarenVector2F wedgeX2 = new TelvarenVector2F(realCornerCut - 1, 0);
                TelvarenVector2F wedgeY2 = new TelvarenVector2F(0, realCornerCut - 1);

                // The inner wedges are quadrilaterals at inner's corners, between distances
                // realCornerCut - width and realCornerCut - 1 along each edge, filled with the
                // border brush. For example, width 4 and cut 10 span from 6 to 9 pixels from the
                // inner corner.
                sp = new TelvarenVector2F(inner.X, inner.Y);
                ep = new TelvarenVector2F(inner.LastX - 1, inner.Y);
                wp = new TelvarenVector2F(inner.X, inner.LastY - 1);
                yp = new TelvarenVector2F(inner.LastX - 1, inner.LastY - 1);
                _pts1 = new TelvarenVector2F[] { sp + wedgeX1, sp + wedgeX2, (sp + wedgeY2), (sp + wedgeY1) };
                _pts2 = new TelvarenVector2F[] { ep - wedgeX1, ep - wedgeX2, (ep + wedgeY2), (ep + wedgeY1) };
                _pts3 = new TelvarenVector2F[] { wp + wedgeX1, wp + wedgeX2, (wp - wedgeY2), (wp - wedgeY1) };
                _pts4 = new TelvarenVector2F[] { yp - wedgeX1, yp - wedgeX2, (yp - wedgeY2), (yp - wedgeY1) };
                // A pen in the border brush's colour outlines the inner wedges and is disposed
                // after the four polygons.
                ITelvarenPen pen = TelvarenPen.Get(brush.Color);
                surface.DrawPolygon(brush, pen, null, _pts1);
                surface.DrawPolygon(brush, pen, null, _pts2);
                surface.DrawPolygon(brush, pen, null, _pts3);
                surface.DrawPolygon(brush, pen, null, _pts4);
                pen.Dispose();
            }
        }

        /// <summary>
        /// Determines if mouse in captured.
        /// </summary>
        public bool MouseCaptured {
            get
            {
                return _mouseCaptured;
            }
            set
            {
                // Capture changes propagate up to every ITelvarenView container, so the whole chain
                // holds or releases capture together. The equality check stops repeated
                // propagation.
                if (_mouseCaptured != value)
                {
                    // A release also climbs the chain, so disabling or hiding this view clears
                    // capture on every ITelvarenView container above it, whichever child set it
                    // there.
                    _mouseCaptured = value;
                    ITelvarenView container = Container as ITelvarenView;
                    if (container != null)
                    {
                        // Each step of the upward propagation is traced at verbose level, naming
                        // both views and the new value.
                        TelvarenTrace.TraceVerbose(this.DisplayName + " -> " + container.DisplayName + ".MouseCaptured = " + value.ToString());
                        container.MouseCaptured = value;
                    }
                }
            }
        }

        public virtual bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            // The base only reports whether the view can take input now; subclasses override it to
            // react to movement.
            return Enabled && Visible;
        }

        protected void OnClick() {
            // Raised only by OnMouseDown in the base, and only when someone has subscribed.
            if (Click != null) Click(this, EventArgs.Empty);
        }

        public virtual bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            // A mouse down is consumed and raises Click only when the view is enabled, visible and
            // has a Click subscriber. Location, buttons, click count and modifiers are not checked
            // here.
            if (Enabled && Visible && Click != null)
            {
                OnClick();
                return true;
            }
            return false;
        }

        public virtual bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            return Enabled && Visible;
        }

        public virtual ITelvarenView HitTest(TelvarenVector2F location)
        {
            // The base has no children, so it returns itself for a point inside the client
            // rectangle and null otherwise.
            if (ClientBounds.Contains(location))
                return this;
            return null;
        }

        public virtual bool OnKeystroke(TelvarenKeystroke keystroke)
        {
            // The base returns false for every keystroke.
            return false;
        }

        #region ITelvarenService Members

        public virtual void BeginUpdate()
        {
            // Each call needs a matching EndUpdate; nested pairs only increase the depth.
            _updatesInProgress++;
        }

        public virtual void EndUpdate()
        {
            this._updatesInProgress--;
            // Only the call that returns the depth to zero raises the single deferred
            // invalidation, covering the client bounds at that moment.
            if (this._updatesInProgress == 0 && _invalidatedDuringUpdate)
            {
                _invalidatedDuringUpdate = false;
                OnInvalidated();
            }
        }


        /// <summary>
        ///                     Associates view with an update control.
        ///                 </summary>
        public ITelvarenUpdateControl UpdateControl {
            get
            {
                return _updateControl;
            }
            set
            {
                // Detaches from the previous control before attaching to the new one, so a
                // replaced control no longer reaches this view. Updating and Updated map to
                // BeginUpdate and EndUpdate, and UpdateReceived invalidates.
                if (_updateControl != null)
                {
                    _updateControl.UpdateReceived -= UpdateControl_UpdateReceived;
                    _updateControl.Updating -= UpdateControl_Updating;
                    _updateControl.Updated -= UpdateControl_Updated;
                }
                _updateControl = value;
                if (_updateControl != null)
                {
                    _updateControl.UpdateReceived += UpdateControl_UpdateReceived;
                    _updateControl.Updating += UpdateControl_Updating;
                    _updateControl.Updated += UpdateControl_Updated;
                }
            }
        }
        void UpdateControl_UpdateReceived(object sender, EventArgs e)
        {
            this.OnInvalidated();
        }

        void UpdateControl_Updating(object sender, EventArgs e)
        {
            // Pairs with UpdateControl_Updated. The control must raise both, or the deferred
            // invalidation is never released.
            this.BeginUpdate();
        }

        void UpdateControl_Updated(object sender, EventArgs e)
        {
            this.EndUpdate();
        }
        void EnabledProperty_ValueChanged(object sender, EventArgs e)
        {
            OnInvalidated();
        }
        #endregion

        /// <summary>
        /// Invalidates the client bounds of the view in response to a changed value.
        /// </summary>
        protected void OnInvalidated(object sender, EventArgs e)
        {
            // This signature lets it be attached directly to ValueChanged events, as the
            // constructor does for the drawing-format values.
            OnInvalidated(ClientBounds);
        }

        protected void OnInvalidated()
        {
            OnInvalidated(ClientBounds);
        }

        protected virtual void OnInvalidated(TelvarenRectangleF rect)
        {
            // Inside an update only a flag is set and the rectangle is dropped. The deferred event
            // that EndUpdate raises covers the whole client bounds.
            if (_updatesInProgress > 0)
            {
                _invalidatedDuringUpdate = true;
                return;
            }
            // The event is raised on this view first. The same rectangle then goes to each
            // TelvarenView container, and a container inside its own update defers it.
            if (Invalidated != null)
            {
                Invalidated(this, new TelvarenInvalidatedEventArgs(rect));
            }
            TelvarenView container = Container as TelvarenView;
            if (container != null)
                container.OnInvalidated(rect);
        }

        protected ITelvarenPaintBackgroundService PaintBackgroundService
        {
            get
            {
                // Only a container that is a service provider is asked. Without one the result is
                // null, and callers fall back to their own colours or Graphite.
                ITelvarenServiceProvider container = Container as ITelvarenServiceProvider;
                if (container != null)
                    return
                        container.GetService(typeof(ITelvarenPaintBackgroundService))
                        as ITelvarenPaintBackgroundService;
                return null;
            }
        }

        protected int CornerRadius {
            get
            {
                // Round uses the border's total size. Solid uses half the longer side of the
                // client bounds, truncated to int; for example, a 120 by 40 client gives 60. Every
                // other shape gets 0.
                switch (Border.Shape) 
                {
                case TelvarenBorderShape.Round:
                    return Border.TotalSize;
                case TelvarenBorderShape.Solid:
                    return (int)(ClientBounds.SizeX < ClientBounds.SizeY ? ClientBounds.SizeY / 2 : ClientBounds.SizeX / 2);
                }
                return 0;
            }
        }

        protected virtual void PaintViewBackground(
            TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface
        ) {
            // The brush comes from the drawing format for the current selected and enabled state,
            // not from BackBrush. A fully transparent format background passes a null brush, so
            // the container paints instead.
            ITelvarenDrawingFormat format = this.GetDrawingFormat();
            if (format.Background.A > 0) {
                ITelvarenBrush backBrush = TelvarenBrush.Get(format.Background);
                try {
                    PaintViewBackground(bounds, sourceOffset, surface, backBrush);
                } finally {
                    if (backBrush != null)
                        backBrush.Dispose();
                }
            } else {
                PaintViewBackground(bounds, sourceOffset, surface, null);
            }
        }

        protected virtual void PaintViewBackground(
            TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface, ITelvarenBrush backBrush
        ) {
            int cornerRadius = CornerRadius;
            // Let the container paint the background when there is no own brush
            // or when rounded corners leave parts of the area uncovered.
            if (backBrush == null || cornerRadius > 0) {
                ITelvarenPaintBackgroundService paintService = this.PaintBackgroundService;
                if (paintService != null) {
                    // sourceOffset is advanced by this view's client location before it goes to
                    // the container, so each level adds its own position.
                    paintService.PaintBackground(bounds, sourceOffset + this.ClientBounds.Location, surface);
                }
            }

            // The client rectangle moved back by sourceOffset; with a zero offset it equals
            // ClientBounds.
            TelvarenRectangleF innerBounds = new TelvarenRectangleF(this.ClientBounds.Location - sourceOffset, this.ClientBounds.Size);

            // Process: Wipe indent first then content.
            if (Border.IndentSize > 0)
            {
                // The indent is drawn first and the fill then shrinks inside it, so the fill does
                // not cover the indent.
                DrawIndent(surface, innerBounds);
                innerBounds.Shrink(Border.IndentSize);
            }

            if (backBrush != null)
            {
                // Only a brush with some alpha is filled, using the same corner radius that
                // decided whether the container painted first.
                if (backBrush.Color.A > 0)
                {
                    TelvarenDrawing.FillRoundRectangle(surface, innerBounds, backBrush, cornerRadius);
                }
            }
        }

        void ITelvarenPaintBackgroundService.PaintBackground(
            TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface
        ) {
            // Containers reach a child's background painting through this service, which uses the
            // state-dependent drawing format.
            this.PaintViewBackground(bounds, sourceOffset, surface);
        }

        TelvarenColor ITelvarenPaintBackgroundService.PaintBackgroundColor {
            get
            {
                // Own background when it has alpha, else the container's colour, else Graphite,
                // the same rule as ViewDrawingBackgroundColor.
                if (Background.A > 0)
                {
                    return Background;
                }
                ITelvarenPaintBackgroundService paintBackground = this.PaintBackgroundService;
                if (paintBackground == null)
                    return TelvarenColors.Graphite;
                else
                    return paintBackground.PaintBackgroundColor;
            }
        }

        protected void DrawViewBorder(ITelvarenSurface surface, TelvarenRectangleF rect)
        {
            // Nothing is drawn for a zero-size border, or when neither this view nor its container
            // gives a non-empty background colour. The 3D edges are shaded from that colour.
            if (Border.Size > 0) {
                TelvarenColor bgColor = Background;
                if (Background.IsEmpty)
                {
                    ITelvarenPaintBackgroundService paintService = this.PaintBackgroundService;
                    if (paintService != null)
                        bgColor = paintService.PaintBackgroundColor;
                }
                if (bgColor.IsEmpty) {
                    return;
                }

                TelvarenRectangleF innerClientBounds = new TelvarenRectangleF(rect.Location, rect.Size);
                // The border is drawn inside the indent, so the rectangle is shrunk by IndentSize
                // first.
                innerClientBounds.Shrink(Border.IndentSize);

                // Bevel and Strip have their own helpers. Every other shape, including Round and
                // Solid, uses the rounded helper with the radius reduced by the indent.
                if (Border.Shape == TelvarenBorderShape.Bevel) {
                    TelvarenDrawing.Draw3DSquareRectangle(
                        surface, innerClientBounds, Border.Size, bgColor, false, false, false, false
                    );
                } else if (Border.Shape == TelvarenBorderShape.Strip) {
                    TelvarenDrawing.Draw3DStrip(
                        surface, innerClientBounds, Border.Size, bgColor, false, false, false, false
                    );
                } else {
                    TelvarenDrawing.Draw3DRoundRectangle(
                        surface, innerClientBounds, Border.Size, CornerRadius - Border.IndentSize,
                        bgColor, false, false, false, false
                    );
                }
            }
        }

        protected void DrawIndent(ITelvarenSurface surface, TelvarenRectangleF rect)
        {
            // The indent is shaded from the container's paint-background colour, or Graphite
            // without one, and uses the full CornerRadius because it lies outside the border.
            if (Border.IndentSize > 0) {
                ITelvarenPaintBackgroundService paintService = this.PaintBackgroundService;
                TelvarenColor bgColor = paintService != null ? paintService.PaintBackgroundColor : TelvarenColors.Graphite;
                if (Border.Shape == TelvarenBorderShape.Bevel) {
                    TelvarenDrawing.Draw3DSquareRectangle(
                        surface, rect, Border.IndentSize, bgColor, false, false, false, false
                    );
                } else if (Border.Shape == TelvarenBorderShape.Strip) {
                    TelvarenDrawing.Draw3DStrip(
                        surface, rect, Border.IndentSize, bgColor, false, false, false, false
                    );
                } else {
                    TelvarenDrawing.Draw3DRoundRectangle(
                        surface, rect, Border.IndentSize, CornerRadius,
                        bgColor, false, false, false, false
                    );
                }
            }
        }

        #region ITelvarenGraphic Members

        void ITelvarenGraphic.Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            // Fill ignores the given brush and draws the whole view, while Outline strokes the
            // client rectangle with the given pen.
            Draw(surface);
        }

        void ITelvarenGraphic.Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            surface.DrawRectangle(pen, ClientBounds);
        }

        TelvarenRectangleF ITelvarenGraphic.GetBoundingBox(ITelvarenSurface surface)
        {
            // Bounding box and distance both use ClientBounds, so in graphic hit tests the view
            // acts as a plain rectangle with no edit handles.
            return ClientBounds;
        }

        float ITelvarenGraphic.GetDistance(ITelvarenSurface surface, TelvarenVector2F point)
        {
            return TelvarenMath.PointToRectangleDist(point, ClientBounds);
        }

        ITelvarenEditableGraphicHandle[] ITelvarenGraphic.GetHandles()
        {
            return new ITelvarenEditableGraphicHandle[] { };
        }

        #endregion

        /// <summary>
        /// Gets the service of the specified type from this services container instance.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <returns>A class based on the service type.</returns>
        public override object GetService(Type serviceType) {
            // Throws once disposed. A service not found locally is requested from the container,
            // which repeats the same search when it is a view, so lookups climb the container
            // chain.
            ThrowIfDisposed();
            object service = base.GetService(serviceType);
            if (service == null) {
                service = GetContainerService(serviceType);
            }
            return service;
        }

        protected object GetContainerService(Type serviceType) {
            ITelvarenServiceProvider container = Container as ITelvarenServiceProvider;
            if (container != null) {
                return container.GetService(serviceType);
            }
            return null;
        }

        /// <summary>
        /// This method will take any of the congruent drawing formats and set them as local if
        /// they are currently not set as local. It uses the congruent drawing format to fill in
        /// any missing information it may have.
        /// </summary>
        public void EnsureLocalDrawingFormats() {
            // this will assign the default drawing format for this view if not set.
            if (this.DrawingFormat == null)
                this.DrawingFormat = this.FindDrawingFormat(false, true);
            // Each slot is filled from FindDrawingFormat only when it is empty, so existing local
            // formats are kept. Afterwards all three are non-null, which the setters that read
            // their StringFormat depend on.
            if (this.SelectedDrawingFormat == null)
                this.SelectedDrawingFormat = this.FindDrawingFormat(true, true);
            if (this.DisabledDrawingFormat == null)
                this.DisabledDrawingFormat = this.FindDrawingFormat(false, false);
        }

        #region ITelvarenView Members

        public virtual TelvarenHorizontalAlignment HorizontalAlignment {
            get
            {
                return UIElement.HorizontalAlignment;
            }
            set
            {
                UIElement.HorizontalAlignment = value;
            }
        }

        public virtual TelvarenVerticalAlignment VerticalAlignment {
            get
            {
                return this.UIElement.VerticalAlignment;
            }
            set
            {
                UIElement.VerticalAlignment = value;
            }
        }

        public virtual TelvarenHorizontalAlignment HorizontalContentAlignment {
            get
            {
                // With no local format the getter reports Center, even if an inherited format says
                // otherwise.
                if (this.DrawingFormat == null)
                    return TelvarenHorizontalAlignment.Center;
                return this.DrawingFormat.StringFormat.HorizontalAlignment;
            }
            set
            {
                BeginUpdate();
                try
                {
                    // The local formats are made non-null first because the lines below read their
                    // StringFormat directly. All three formats get the same alignment inside one
                    // update.
                    EnsureLocalDrawingFormats();

                    // set the generic drawing format properties.
                    this.DrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(this.DrawingFormat,
                            TelvarenStringFormat.ChangeHorizontalAlignment(
                                this.DrawingFormat.StringFormat, value
                    ));
                    this.SelectedDrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(this.SelectedDrawingFormat,
                        TelvarenStringFormat.ChangeHorizontalAlignment(
                            this.SelectedDrawingFormat.StringFormat, value
                    ));
                    this.DisabledDrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(
                        this.DisabledDrawingFormat,
                        TelvarenStringFormat.ChangeHorizontalAlignment(
                        this.DisabledDrawingFormat.StringFormat, value
                    ));
                } finally {
                    EndUpdate();
                }
            }
        }

        public virtual TelvarenVerticalAlignment VerticalContentAlignment {
            get
            {
                if (this.DrawingFormat == null)
                    return TelvarenVerticalAlignment.Center;
                return this.DrawingFormat.StringFormat.VerticalAlignment;
            }
            set
            {
                // Same steps as the horizontal setter, inside an update so the three format
                // changes give one invalidation.
                BeginUpdate();
                EnsureLocalDrawingFormats();

                // set the generic drawing format properties.
                this.DrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(this.DrawingFormat,
                    TelvarenStringFormat.ChangeVerticalAlignment(
                    this.DrawingFormat.StringFormat, value
                ));
                this.SelectedDrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(
                        this.SelectedDrawingFormat,
                        TelvarenStringFormat.ChangeVerticalAlignment(
                            this.SelectedDrawingFormat.StringFormat, value
                ));
                this.DisabledDrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(
                    this.DisabledDrawingFormat,
                    TelvarenStringFormat.ChangeVerticalAlignment(
                    this.DisabledDrawingFormat.StringFormat, value
                ));
                EndUpdate();
            }
        }

        #endregion

        protected void RequestHighlight(bool active)
        {
            // Exceptions from the lookup or from the service are caught and dropped, so Draw and
            // Dispose carry on.
            try
            {
                // Activating looks up the current highlight service, clears any request held by a
                // different earlier service, and asks the new one to highlight the clipped bounds
                // from the last Draw. Deactivating sends an empty rectangle and forgets the
                // service.
                if (active)
                {
                    ITelvarenHighlightService hl = (ITelvarenHighlightService)
                        GetService(typeof(ITelvarenHighlightService));
                    if (_highlightService != null && hl != _highlightService)
                    {
                        _highlightService.RequestHighlight(TelvarenRectangleF.Empty);
                    }
                    if (hl != null)
                    {
                        hl.RequestHighlight(_clippedClientBounds);
                    }
                    // The service is stored even when it is null, which turns Highlighted off when
                    // no service is found.
                    _highlightService = hl;
                }
                else
                {
                    if (_highlightService != null)
                    {
                        _highlightService.RequestHighlight(TelvarenRectangleF.Empty);
                        _highlightService = null;
                    }
                }
            } catch {
            }
        }

        #region ITelvarenReferenceCount Members

        int ITelvarenReferenceCount.AddReference()
        {
            // Returns the new count. Every Dispose call lowers it again, and the count falling
            // below one disposes the view.
            return ++_referenceCount;
        }

        #endregion

        /// <summary>
        /// Creates a proxy to a provider based on the provided string that is "Fully Specified"
        /// describes path to type in the shared assembly and it's master assembly, so that it can
        /// be dynamically loaded if possible.
        /// </summary>
        protected System.Windows.Automation.Provider.IRawElementProviderFragment CreateProvider(string telvarenProviderName)
        {
            System.Windows.Automation.Provider.IRawElementProviderFragment provider = null;

            // The type is first looked up by name among loaded assemblies. Then the automation
            // library file is searched for in the current directory, beside this assembly, and
            // under the environment service's USB root path. If no file is found, the result is
            // null.
            Type type = Type.GetType(telvarenProviderName, false);

            // Attempt to load the parent assembly.
            if (type == null)
            {
                string filePath = "";
                bool outsideOwnFolder = false;
                // A file in the current directory counts as outside this assembly's folder, so it
                // must pass the publisher check before use.
                if (System.IO.File.Exists("Cognex.Telvaren.Controls.UIA.CF.dll"))
                {
                    filePath = System.IO.Path.GetFullPath("Cognex.Telvaren.Controls.UIA.CF.dll");
                    outsideOwnFolder = true;
                }
                else
                {
                    // Search for the assembly in the base directory.
                    string location = Assembly.GetExecutingAssembly().GetName().CodeBase;
                    filePath = System.IO.Path.GetDirectoryName(location);
                    // The library file name is joined to the directory part of this assembly's
                    // CodeBase.
                    filePath = System.IO.Path.Combine(filePath, "Cognex.Telvaren.Controls.UIA.CF.dll");

                    if (!System.IO.File.Exists(filePath))
                    {
                        // Last ditch effort, maybe it's in the usb device root directory.
                        string usbPath = TelvarenPlatformServices.GetService<Cognex.Telvaren.Platform.IEnvironmentService>().GetUSBRootPath();

                        // With no USB root path there is nowhere left to search.
                        if (string.IsNullOrEmpty(usbPath))
                        {
                            // Nope, we've failed.
                            return null;
                        }
                        filePath = System.IO.Path.Combine(usbPath, "Cognex.Telvaren.Controls.UIA.CF.dll");
                        if (!System.IO.File.Exists(filePath))
                        {
                            // Still nothing, all is lost.
                            return null;
                        }
                        outsideOwnFolder = true;
                    }
                }
                try
                {
                    AssemblyName name = new AssemblyName();
                    name.CodeBase = filePath;
                    // Loaded by code base. Any exception from loading, the publisher check or the
                    // type lookup is caught and leaves type null, so the method returns null.
                    Assembly assy = Assembly.Load(name);
                    // A library found outside this assembly's folder is taken only from this publisher.
                    if (outsideOwnFolder && !Cognex.Telvaren.Controls.TelvarenControl.HasSamePublisher(assy))
                        return null;
                    type = assy.GetType(telvarenProviderName, false);
                }
                catch (Exception) { }
            }

            // If we found the type, instantiate it.
            if (type != null)
            {
                // The provider type needs a constructor taking an TelvarenView; without one, null
                // is returned.
                ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(TelvarenView) });
                // An instance that does not implement IRawElementProviderFragment also gives null
                // through the as cast.
                if (ctor != null)
                {
                    provider = ctor.Invoke(new object[] { this }) as IRawElementProviderFragment;
                }
            }
            return provider;
        }

        /// <summary>
        /// Returns a <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/> that represents the automation provider for the view.
        /// </summary>
        public virtual System.Windows.Automation.Provider.IRawElementProviderFragment Provider
        {
            get
            {
                // Created on first read and cached in ProviderFragment. A null result is not
                // cached, so every read tries the lookup and load again until one succeeds.
                return this.ProviderFragment ?? (this.ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenViewProvider"));
            }
        }
        /// <summary>
        /// The <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/> that represents the automation provider for the view.
        /// </summary>
        protected System.Windows.Automation.Provider.IRawElementProviderFragment ProviderFragment;

        /// <summary>
        /// Descriptors appended to the base set by GetProperties. Top and Left read and write
        /// ClientBounds and watch ClientBoundsChanged. Most other entries point at a dynamic value
        /// with its default. The colour and content-alignment entries use accessors and watch
        /// DrawingFormatProperty changes.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = {
            new TelvarenPropertyDescriptor<TelvarenView,float>("Top",
                x => x.ClientBounds.Y,
                (x, value) => {
                    // Copies ClientBounds, changes Y and writes the whole rectangle back, so the
                    // size clamp and the change handlers run as for any bounds change.
                    TelvarenRectangleF newBounds = x.ClientBounds;
                    newBounds.Y = value;
                    x.ClientBounds = newBounds;
                },0,
                (x, h) => x.ClientBoundsChanged += h,
                (x, h) => x.ClientBoundsChanged -= h),
            new TelvarenPropertyDescriptor<TelvarenView,float>("Left",
                x => x.ClientBounds.X,
                (x, value) => {
                    // Same as Top, but for X.
                    TelvarenRectangleF newBounds = x.ClientBounds;
                    newBounds.X = value;
                    x.ClientBounds = newBounds;
                },0,
                (x, h) => x.ClientBoundsChanged += h,
                (x, h) => x.ClientBoundsChanged -= h),
            new TelvarenPropertyDescriptor<TelvarenView,float>("Width",
                x => x.UIElement.WidthProperty,float.NaN),
            new TelvarenPropertyDescriptor<TelvarenView,float>("Height",
                x => x.UIElement.HeightProperty,float.NaN),
            new TelvarenPropertyDescriptor<TelvarenView,bool>("Enabled",
                x => x.EnabledProperty,true),
            new TelvarenPropertyDescriptor<TelvarenView,bool>("Secured",
                x => x.SecuredProperty,false),
            new TelvarenPropertyDescriptor<TelvarenView,object>("Content",
                x => x.UIElement.ContentProperty,null),
            new TelvarenPropertyDescriptor<TelvarenView, TelvarenThickness>("Margin",
                x => x.UIElement.MarginProperty, TelvarenThickness.Empty),
            new TelvarenPropertyDescriptor<TelvarenView,float>("ContentScale",
                x => x.UIElement.ContentScaleProperty,1f),
            new TelvarenPropertyDescriptor<TelvarenView, TelvarenColor>("Foreground",
                x => x.Foreground,
                (x, value) => x.Foreground = value, TelvarenColors.Empty,
                (x, h) => x.DrawingFormatProperty.ValueChanged += h,
                (x, h) => x.DrawingFormatProperty.ValueChanged -= h),
            new TelvarenPropertyDescriptor<TelvarenView, TelvarenColor>("Background",
                x => x.Background,
                (x, value) => x.Background = value, TelvarenColors.Empty,
                (x, h) => x.DrawingFormatProperty.ValueChanged += h,
                (x, h) => x.DrawingFormatProperty.ValueChanged -= h),
            new TelvarenPropertyDescriptor<TelvarenView, TelvarenHorizontalAlignment>(
                "HorizontalAlignment", x => x.UIElement.HorizontalAlignmentProperty,TelvarenHorizontalAlignment.Stretch),
            new TelvarenPropertyDescriptor<TelvarenView, TelvarenVerticalAlignment>(
                "VerticalAlignment", x => x.UIElement.VerticalAlignmentProperty, TelvarenVerticalAlignment.Stretch),
            new TelvarenPropertyDescriptor<TelvarenView, TelvarenHorizontalAlignment>(
                "HorizontalContentAlignment",
                x => x.HorizontalContentAlignment,
                (x, value) => x.HorizontalContentAlignment = value, TelvarenHorizontalAlignment.Left,
                (x, h) => x.DrawingFormatProperty.ValueChanged += h,
                (x, h) => x.DrawingFormatProperty.ValueChanged -= h),
            new TelvarenPropertyDescriptor<TelvarenView, TelvarenVerticalAlignment>(
                "VerticalContentAlignment",
                x => x.VerticalContentAlignment,
                (x, value) => x.VerticalContentAlignment = value, TelvarenVerticalAlignment.Center,
                (x, h) => x.DrawingFormatProperty.ValueChanged += h,
                (x, h) => x.DrawingFormatProperty.ValueChanged -= h),
        };

        /// <summary>
        /// Fallback formats that FindDrawingFormat returns when neither the view nor any
        /// TelvarenView container has a local format of that kind. The selected fallback swaps the
        /// two colours of the normal one.
        /// </summary>
        public static readonly ITelvarenDrawingFormat DefaultDrawingFormat = new TelvarenDrawingFormat(
            TelvarenStringFormat.Default,
            TelvarenFonts.SansSerif2,
            TelvarenColors.DarkBlue,
            TelvarenColors.LightYellow
        );
        public static readonly ITelvarenDrawingFormat DefaultSelectedDrawingFormat = new TelvarenDrawingFormat(
            TelvarenStringFormat.Default,
            TelvarenFonts.SansSerif2,
            TelvarenColors.LightYellow,
            TelvarenColors.DarkBlue
        );
        public static readonly ITelvarenDrawingFormat DefaultDisabledDrawingFormat = new TelvarenDrawingFormat(
            TelvarenStringFormat.Default,
            TelvarenFonts.SansSerif2,
            TelvarenColors.Black,
            TelvarenColors.DimGray
        );
    }
}
