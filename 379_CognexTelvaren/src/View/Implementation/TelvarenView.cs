using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Automation.Provider;

namespace Cognex.Telvaren.View.Implementation
{
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Drawing.Implementation;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Geometry.Implementation;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Platform;
    using Cognex.Telvaren.UserInterface;
    using System.Reflection;
    using System.IO;


    /// <summary>
    ///     Implementations should derive from TelvarenView and call the base class's constructor to define the view
    ///     component name.
    /// </summary>
    public class TelvarenView : TelvarenComponentBase, ITelvarenView, ITelvarenComponent, ITelvarenNamedItem, ITelvarenGraphic, IDisposable,
            ITelvarenTagContainer, ITelvarenPaintBackgroundService, ITelvarenReferenceCount
    {
        #region Private Fields
        private float _drawingScale;

        private TelvarenVector2F _preferredSizeUnscaled;

        private string _statusInformation;

        private string _toolTip;

        private int _updatesInProgress;

        private bool _invalidatedDuringUpdate;

        private TelvarenTagContainer _tagContainer;

        private int _referenceCount;

        private ITelvarenView _baseView;

        private ITelvarenUpdateControl _updateControl;

        private ITelvarenBrush _backBrush;

        private TelvarenReferenceHandle<ITelvarenImage> _backgroundImage;

        private TelvarenBorder _border;

        private bool _allowSelection;

        private bool _selected;

        private bool _standby;

        private bool _mouseCaptured;

        private ITelvarenHighlightService _highlightService;

        private readonly TelvarenUIElement _uiElement;

        private ITelvarenBinding _contentBinding;

        private static TelvarenPropertyDescriptorCollection __properties;

        #endregion
        #region Protected Fields
        /// <summary>
        ///     The cached UI automation provider for this view.
        /// </summary>
        protected IRawElementProviderFragment ProviderFragment;
        #endregion
        #region Internal Fields
        internal TelvarenUIElement UIElement { get { return _uiElement; } }
        #endregion
        #region Public Fields

        /// <summary>
        ///     The locator for the .Content property.
        /// </summary>
        public ITelvarenDynamicValue<object> ContentProperty { get { return UIElement.ContentProperty; } }

        /// <summary>
        ///     The locator for the .ContentScale property.
        /// </summary>
        public TelvarenDynamicValue<float> ContentScaleProperty { get { return UIElement.ContentScaleProperty; } }

        /// <summary>
        ///     The locator for the .Enabled property.
        /// </summary>
        public readonly ITelvarenDynamicValue<bool> EnabledProperty =
                new TelvarenDynamicValue<bool>(
                        "Enabled",
                        true,
                        val => TelvarenConvert.ToBoolean(val, CultureInfo.InvariantCulture),
                        null);

        /// <summary>
        ///     The locator for the .Secured property.
        /// </summary>
        public readonly ITelvarenDynamicValue<bool> SecuredProperty =
                new TelvarenDynamicValue<bool>(
                        "Secured",
                        false,
                        val => TelvarenConvert.ToBoolean(val, CultureInfo.InvariantCulture),
                        null);

        /// <summary>
        ///     The locator for the .DrawingFormat property.
        /// </summary>
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> DrawingFormatProperty =
                new TelvarenDynamicValue<ITelvarenDrawingFormat>("DrawingFormat");

        /// <summary>
        ///     The locator for the .SelectedDrawingFormat property.
        /// </summary>
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> SelectedDrawingFormatProperty =
                new TelvarenDynamicValue<ITelvarenDrawingFormat>("SelectedDrawingFormat");

        /// <summary>
        ///     The locator for the .DisabledDrawingFormat property.
        /// </summary>
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> DisabledDrawingFormatProperty =
                new TelvarenDynamicValue<ITelvarenDrawingFormat>("DisabledDrawingFormat");
        #endregion
        #region TelvarenMetadataObject Members

        /// <summary>
        ///     Gets a collection of _propertyDescriptors describing the available properties.
        /// </summary>
        /// <returns>The collection of _propertyDescriptors.</returns>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties()
        {
            if (__properties == null)
            {
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }

            return __properties;
        }

        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors =
            {
                    new TelvarenPropertyDescriptor<TelvarenView, float>(
                            "Top",
                            obj => obj.ClientBounds.Y,
                            (obj, value) => { TelvarenRectangleF b = obj.ClientBounds; b.Y = value; obj.ClientBounds = b; },
                            defaultValue: 0,
                            addChanged: (obj, h) => obj.ClientBoundsChanged += h,
                            removeChanged: (obj, h) => obj.ClientBoundsChanged -= h),
                    new TelvarenPropertyDescriptor<TelvarenView, float>(
                            "Left",
                            obj => obj.ClientBounds.X,
                            (obj, value) => { TelvarenRectangleF b = obj.ClientBounds; b.X = value; obj.ClientBounds = b; },
                            defaultValue: 0,
                            addChanged: (obj, h) => obj.ClientBoundsChanged += h,
                            removeChanged: (obj, h) => obj.ClientBoundsChanged -= h),
                    new TelvarenPropertyDescriptor<TelvarenView, float>(
                            "Width",
                            obj => obj.UIElement.WidthProperty,
                            defaultValue: Single.NaN),
                    new TelvarenPropertyDescriptor<TelvarenView, float>(
                            "Height",
                            obj => obj.UIElement.HeightProperty,
                            defaultValue: Single.NaN),
                    new TelvarenPropertyDescriptor<TelvarenView, bool>(
                            "Enabled",
                            obj => obj.EnabledProperty,
                            defaultValue: true),
                    new TelvarenPropertyDescriptor<TelvarenView, bool>(
                            "Secured",
                            obj => obj.SecuredProperty,
                            defaultValue: false),
                    new TelvarenPropertyDescriptor<TelvarenView, object>(
                            "Content",
                            obj => obj.UIElement.ContentProperty,
                            defaultValue: null),
                    new TelvarenPropertyDescriptor<TelvarenView, TelvarenThickness>(
                            "Margin",
                            obj => obj.UIElement.MarginProperty,
                            defaultValue: TelvarenThickness.Empty),
                    new TelvarenPropertyDescriptor<TelvarenView, float>(
                            "ContentScale",
                            obj => obj.UIElement.ContentScaleProperty,
                            defaultValue: 1.0f),
                    new TelvarenPropertyDescriptor<TelvarenView, TelvarenColor>(
                            "Foreground",
                            /*read*/ obj => obj.Foreground,
                            /*write*/ (obj, value) => obj.Foreground = value,
                            defaultValue: TelvarenColors.Empty,
                            addChanged: (obj, h) => obj.DrawingFormatProperty.ValueChanged += h,
                            removeChanged: (obj, h) => obj.DrawingFormatProperty.ValueChanged -= h),
                    new TelvarenPropertyDescriptor<TelvarenView, TelvarenColor>(
                            "Background",
                            /*read*/ obj => obj.Background,
                            /*write*/ (obj, value) => obj.Background = value,
                            defaultValue: TelvarenColors.Empty,
                            addChanged: (obj, h) => obj.DrawingFormatProperty.ValueChanged += h,
                            removeChanged: (obj, h) => obj.DrawingFormatProperty.ValueChanged -= h),
                    new TelvarenPropertyDescriptor<TelvarenView, TelvarenHorizontalAlignment>(
                            "HorizontalAlignment",
                            obj => obj.UIElement.HorizontalAlignmentProperty,
                            defaultValue: TelvarenHorizontalAlignment.Stretch),
                    new TelvarenPropertyDescriptor<TelvarenView, TelvarenVerticalAlignment>(
                            "VerticalAlignment",
                            obj => obj.UIElement.VerticalAlignmentProperty,
                            defaultValue: TelvarenVerticalAlignment.Stretch),
                    new TelvarenPropertyDescriptor<TelvarenView, TelvarenHorizontalAlignment>(
                            "HorizontalContentAlignment",
                            /*read*/ obj => obj.HorizontalContentAlignment,
                            /*write*/ (obj, value) => obj.HorizontalContentAlignment = value,
                            defaultValue: TelvarenHorizontalAlignment.Left,
                            addChanged: (obj, h) => obj.DrawingFormatProperty.ValueChanged += h,
                            removeChanged: (obj, h) => obj.DrawingFormatProperty.ValueChanged -= h),
                    new TelvarenPropertyDescriptor<TelvarenView, TelvarenVerticalAlignment>(
                            "VerticalContentAlignment",
                            /*read*/ obj => obj.VerticalContentAlignment,
                            /*write*/ (obj, value) => obj.VerticalContentAlignment = value,
                            defaultValue: TelvarenVerticalAlignment.Center,
                            addChanged: (obj, h) => obj.DrawingFormatProperty.ValueChanged += h,
                            removeChanged: (obj, h) => obj.DrawingFormatProperty.ValueChanged -= h)
            };

        #endregion

        #region Constructors
        /// <summary>
        ///     Creates a view for the given component name.
        /// </summary>
        /// <param name="name">
        ///     The name of the view.  If the name is a UI element, it is used as the view's UI element and its
        ///     foreground and background colors are applied to the view.
        /// </param>
        protected TelvarenView(ITelvarenNamedItem name)
            : base(name)
        {
            _uiElement = name as TelvarenUIElement;
            if (_uiElement == null)
            {
                _uiElement = CreateUIElement();
            }
            else
            {
                if (!_uiElement.Foreground.IsEmpty)
                {
                    Foreground = _uiElement.Foreground;
                }

                if (!_uiElement.Background.IsEmpty)
                {
                    Background = _uiElement.Background;
                }
            }

            ((TelvarenDynamicValue<object>)ContentProperty).Validator = new Predicate<object>(ValidateContent);
            _frameToClientTransform.Value = new TelvarenTransform2DLinear();
            _frameToClientTransform.ValueChanged += new EventHandler(FrameToClientTransform_ValueChanged);
            _clientBounds.ValueChanged += new EventHandler(ClientBounds_ValueChanged);
            this.ContentScaleProperty.ValueChanged += new EventHandler(ContentScale_ValueChanged);
            _frameBounds.ValueChanged += new EventHandler(FrameBounds_ValueChanged);
            this.ContentProperty.ValueChanged += new EventHandler(ContentProperty_ValueChanged);
            this.DrawingFormatProperty.ValueChanged += new EventHandler(OnInvalidated);
            this.SelectedDrawingFormatProperty.ValueChanged += new EventHandler(OnInvalidated);
            this.DisabledDrawingFormatProperty.ValueChanged += new EventHandler(OnInvalidated);
            this.EnabledProperty.ValueChanged += new EventHandler(EnabledProperty_ValueChanged);
            ((ITelvarenBindingService)GetService(typeof(ITelvarenBindingService))).BindingChanged +=
                    new EventHandler(OnBindingChanged);
            _border = CreateDefaultBorder();
        }

        /// <summary>
        ///     Creates an unnamed view.
        /// </summary>
        public TelvarenView()
            : this(null)
        {
        }

        /// <summary>
        ///     Creates the UI element used when the view is not given one.
        /// </summary>
        /// <returns>The new UI element.</returns>
        protected virtual TelvarenUIElement CreateUIElement()
        {
            return new TelvarenUIContentElement();
        }

        /// <summary>
        ///     Creates the border initially assigned to the view.
        /// </summary>
        /// <returns>The default border.</returns>
        protected virtual TelvarenBorder CreateDefaultBorder()
        {
            return TelvarenBorder.CreateEmpty();
        }
        #endregion

        #region Events
        /// <summary>
        ///     Occurs when the value of the TelvarenView.Selected property is changed.
        /// </summary>
        public event EventHandler SelectedChanged;

        #endregion

        /// <summary>
        ///     Creates a TelvarenView based on the component provided.
        /// </summary>
        /// <param name="component">
        ///     The component for which a TelvarenView is required.  This type can be any of the C# build in types like
        ///     string or int, most types from TelvarenData, and any non-primitive type
        /// </param>
        /// <remarks>
        ///     The types most likely to appear as a component are:<br/>
        ///     System.Drawing.Bitmap,<br/>
        ///     Cognex.Telvaren.Imaging.ITelvarenImage,<br/>
        ///     Cognex.Telvaren.Data.ITelvarenTable,<br/>
        ///     Cognex.Telvaren.Data.ITelvarenGraphData,<br/>
        ///     Cognex.Telvaren.Drawing.ITelvarenGraphic[],<br/>
        ///     Cognex.Telvaren.Drawing.ITelvarenGraphic,<br/>
        ///     any primitive type from the standard .net library, and<br/>
        ///     if none of the above apply, then any other non-primitive type<br/>
        /// </remarks>
        public static ITelvarenView CreateNew(object component)
        {
            if (component == null)
            {
                return null;
            }

            ITelvarenDynamicValue dv = component as ITelvarenDynamicValue;
            if (dv != null)
            {
                return CreateNew(dv, false, null);
            }

            ITelvarenView result = null;
            ITelvarenServiceProvider sp = component as ITelvarenServiceProvider;
            if (sp != null)
            {
                ITelvarenViewService vs = (ITelvarenViewService)sp.GetService(typeof(ITelvarenViewService));
                if (vs != null)
                {
                    if (component is ITelvarenNamedItem)
                    {
                        ITelvarenNamedItem ni = component as ITelvarenNamedItem;
                        result = vs.CreateView(ni.BrowseName);
                    }
                    else
                    {
                        result = vs.CreateView(null);
                    }

                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            ITelvarenNamedItem name = null;
            if (component is ITelvarenImage || component is System.Drawing.Bitmap)
            {
                result = new TelvarenImageView(name);
            }
            else if (component is ITelvarenTable)
            {
                if (((ITelvarenTable)component).Formatting != null)
                {
                    result = new TelvarenTableView(name);
                }
            }
            else if (component is ITelvarenGraphic[] || component is List<ITelvarenGraphic> || component is ITelvarenGraphic)
            {
                result = new TelvarenGraphicsView(name);
            }
            else if (component is ITelvarenGraphData)
            {
                result = new TelvarenGraphView(name);
            }

            if (result == null)
            {
                result = new TelvarenTextView(name);
            }

            result.Content = component;

            return result;
        }

        /// <summary>
        ///     Creates a TelvarenView based on the ITelvarenDynamicValue provided.
        /// </summary>
        /// <param name="dynamicValue">
        ///     The dynamic value for which a TelvarenView is required.
        /// </param>
        /// <param name="readOnly">
        ///     Indicates whether the resultant view must be read-only.  This will be required if a binding is being set
        ///     up between this view and the dynamic value.
        /// </param>
        /// <param name="parentView">
        ///     The parent view of the newly created view.  May be null.
        /// </param>
        public static ITelvarenView CreateNew(ITelvarenDynamicValue dynamicValue, bool readOnly, TelvarenAggregateView parentView = null)
        {
            if (dynamicValue == null)
            {
                return null;
            }

            readOnly |= dynamicValue.IsReadOnly;

            ITelvarenView item;
            string uiPropertyName = "Content";
            Boolean setEnabled = false;

            if (dynamicValue.PropertyType == typeof(Boolean) || dynamicValue.PropertyType == typeof(TelvarenCondition))
            {
                // As a check box:
                TelvarenCheckBoxView checkbox = new TelvarenCheckBoxView();
                checkbox.BoxSize = 50;
                item = checkbox;
                if (readOnly)
                {
                    checkbox.Enabled = false;
                }
                else
                {
                    setEnabled = true;
                }

                uiPropertyName = "IsChecked";
            }
            else if (dynamicValue.PropertyType == typeof(TelvarenEvent))
            {
                // As a button:
                TelvarenButtonView button = new TelvarenButtonView(null, true);
                item = button;
                button.Text = dynamicValue.ToString();
                ITelvarenServiceProvider csp = dynamicValue as ITelvarenServiceProvider;
                if (csp != null)
                {
                    ITelvarenIconService iconService = (ITelvarenIconService)csp.GetService(typeof(ITelvarenIconService));
                    if (iconService != null)
                    {
                        button.Icon = iconService.GetIcon(new TelvarenVector2F(32, 32), TelvarenPixelFormat.Argb32BGRA_NonPremultiplied);
                    }
                }

                if (readOnly)
                {
                    button.Enabled = false;
                }
                else
                {
                    setEnabled = true;
                }

                uiPropertyName = "Click";
            }
            else if (!readOnly && dynamicValue is ITelvarenEditableNumber)
            {
                // As a number-type edit box:
                item = new TelvarenEditNumberView();
                setEnabled = true;
            }
            else if (!readOnly && dynamicValue is ITelvarenEditableString)
            {
                // As a string-type edit box:
                item = new TelvarenEditStringView();
                setEnabled = true;
            }
            else if (!readOnly && dynamicValue is ITelvarenEditableOptionList)
            {
                // As a combo box:
                item = new TelvarenEditOptionListView();
                setEnabled = true;
            }
            else if (dynamicValue.PropertyType == typeof(TelvarenStatusLevel))
            {
                // As a status level view:
                item = new TelvarenStatusLevelView();
            }
            else if (dynamicValue.PropertyType == typeof(TelvarenColor[]))
            {
                // As a multi-status view:
                item = new TelvarenMultiStatusView(null);
            }
            else if (dynamicValue.PropertyType == typeof(ITelvarenImage))
            {
                // As an ITelvarenImage:
                item = new TelvarenImageView(null);
            }
            else if (dynamicValue.PropertyType == typeof(ITelvarenGraphData))
            {
                // As a graph:
                item = new TelvarenGraphView(null);
            }
            else
            {
                // As a text view:
                item = new TelvarenTextView(null);
            }

            if (parentView != null)
            {
                parentView.AddView(item);
            }

            ITelvarenDynamicValue uiProperty = TelvarenDynamicValue.GetDynamicValue(item, uiPropertyName);
            if (uiProperty != null)
            {
                TelvarenBindingOperations.SetBinding(item, uiProperty, dynamicValue, TelvarenBindingMode.OneWay); // Setup binding between view and data
                if (setEnabled)
                {
                    ITelvarenDynamicValue enabledProperty = TelvarenDynamicValue.GetDynamicValue(item, "Enabled");
                    if (enabledProperty != null)
                    {
                        dynamicValue = TelvarenDynamicValue.GetDynamicValue(dynamicValue, "IsWritable");
                        if (dynamicValue != null)
                        {
                            TelvarenBindingOperations.SetBinding(item, enabledProperty, dynamicValue, TelvarenBindingMode.TwoWay);
                        }
                    }
                }
            }

            return item;
        }

        #region Content and Tags

        private void ContentProperty_ValueChanged(object sender, EventArgs e)
        {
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
        ///     Called after the content of the view has changed.
        /// </summary>
        protected virtual void OnContentChanged()
        {
        }

        /// <summary>
        ///     Gets the tag stored under the given key.
        /// </summary>
        /// <param name="key">The key of the tag.</param>
        /// <returns>The tag or null if no tag is stored under the key.</returns>
        public object GetTag(object key)
        {
            if (_tagContainer == null)
            {
                return null;
            }

            return _tagContainer.GetTag(key);
        }

        /// <summary>
        ///     Stores a tag under the given key.
        /// </summary>
        /// <param name="key">The key of the tag.</param>
        /// <param name="value">The tag value.</param>
        public void SetTag(object key, object value)
        {
            if (_tagContainer == null)
            {
                _tagContainer = new TelvarenTagContainer();
            }

            _tagContainer.SetTag(key, value);
        }

        #endregion

        #region Public properties

        /// <summary>
        ///     Gets or sets the content of the view.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         This property is intended to provide the sole means by which data is presented in views.  Any
        ///         non-data content of views provided by view implementations should be visual decorations or otherwise
        ///         information other than the raw data.
        ///     </para>
        /// </remarks>
        public object Content
        {
            get
            {
                return ContentProperty.Value;
            }

            set
            {
                BeginUpdate();

                try
                {
                    ContentProperty.Value = value;
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        ///     Updates the content binding when the bindings of the view change.
        /// </summary>
        /// <param name="sender">The binding service.</param>
        /// <param name="e">The event data.</param>
        protected virtual void OnBindingChanged(object sender, EventArgs e)
        {
            _contentBinding = ((ITelvarenBindingService)sender).GetBinding("Content");
        }

        /// <summary>
        ///     Gets the binding object for the TelvarenView.Content property.  If the binding has not been set then null is
        ///     returned.
        /// </summary>
        public ITelvarenBinding ContentBinding { get { return _contentBinding; } }

        /// <summary>
        ///     Validates a value assigned to the content of the view.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <returns>True if the value is accepted as content.</returns>
        protected virtual bool ValidateContent(object value)
        {
            return true;
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this view is selected.
        ///     This is used to inform sub-classes that the view should draw it self in its selected style.
        /// </summary>
        /// <remarks>
        ///     This property should be considered an internal, framework-to-view-implementation hook.  Other than raising
        ///     the SelectedChanged event and invalidating the view, the property setter and getter have no other direct
        ///     effect on the presentation of the view.
        /// </remarks>
        public virtual bool Selected
        {
            get
            {
                return _selected;
            }

            set
            {
                if (_selected != value)
                {
                    _selected = value;

                    if (this.SelectedChanged != null)
                    {
                        this.SelectedChanged(this, EventArgs.Empty);
                    }

                    this.OnInvalidated();
                }
            }
        }
        /// <summary>
        ///     Gets or sets whether this view allows itself to be selected.  If the view is capable of being selected but
        ///     it should not be selected currently, the view should set Selected to false.
        /// </summary>
        public bool AllowSelection
        {
            get { return _allowSelection; }
            set { _allowSelection = value; }
        }
        /// <summary>
        ///     Gets a value indicating whether this view is currently 'highlighted'.  Highlighted refers to a type of
        ///     operator feedback which does not restrict general view selection but rather is more of a mouse-over type
        ///     feedback to indicate that the active mouse position is over the view.
        /// </summary>
        public bool Highlighted { get { return (this._highlightService != null); } }
        /// <summary>
        ///     Gets or sets a value indicating whether this UI element is enabled.  If the view is not enabled, it will
        ///     not process UI events.
        /// </summary>
        /// <remarks>
        ///     Setting Enabled to false will cause the view, and any child views (if the view is actually a view
        ///     container), to become disabled.  The view may not process UI events when it is disabled, and it should
        ///     typically attempt to draw itself dimmed out.  When Enabled becomes false, it should also release any
        ///     held mouse capture (which indirectly it should do using MouseCaptured), and it should also not allow
        ///     itself to become the mouse-capture target for any UI events until it is enabled again.
        /// </remarks>
        public virtual bool Enabled
        {
            get
            {
                if (!EnabledProperty.Value)
                {
                    return false;
                }

                return !(this.Container is ITelvarenView) || (Container as ITelvarenView).Enabled;
            }

            set
            {
                if (!value)
                {
                    MouseCaptured = false;
                }

                EnabledProperty.Value = value;

                OnInvalidated();
            }
        }
        /// <summary>
        ///     A value indicating whether this view contains secure content.
        /// </summary>
        public bool Secured
        {
            get
            {
                if (SecuredProperty.Value)
                {
                    return true;
                }

                return this.Container is ITelvarenView && (this.Container as ITelvarenView).Secured;
            }

            set
            {
                SecuredProperty.Value = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the view is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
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

        /// <summary>
        ///     Gets or sets a value indicating whether the view is in standby.
        /// </summary>
        /// <remarks>
        ///     The standby attribute determines whether the view should stop updating progressive content (such as
        ///     constantly changing live content, animation, and such).
        /// </remarks>
        public virtual bool Standby
        {
            get
            {
                if (_standby)
                {
                    return true;
                }

                return Container is TelvarenView && (Container as TelvarenView).Standby;
            }

            set
            {
                if (_standby != value)
                {
                    _standby = value;
                    if (!_standby)
                    {
                        OnInvalidated();
                    }
                }
            }
        }

        /// <summary>
        ///     Gets or sets a brush instance used to fill the area of the view with a solid color.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         An implementation calling View.FillBackground() to get this brush based background fill for any of its
        ///         drawing should ensure that its drawing will properly support that call, and that other views will be
        ///         able to send it a Surface which supports the brush.
        ///     </para>
        /// </remarks>
        public virtual ITelvarenBrush BackBrush
        {
            get { return _backBrush; }
            set
            {
                _backBrush = value;
                OnInvalidated();
            }
        }

        /// <summary>
        ///     Fills the view's background using the current back brush mechanism.
        /// </summary>
        /// <param name="surface">The surface on which to perform the fill.</param>
        /// <param name="bounds">The rectangle to fill with the background color.</param>
        /// <remarks>
        ///     Intended to be used by derived classes' InternalDraw overrides for the purpose of a sold color background
        ///     fill.  Most commonly used when a derived class needs to call another InternalDraw overload but does not
        ///     have the other parameters with which it was called.  Use of this function helps promote control-wide
        ///     consistency when backgrounds are filled.
        /// </remarks>
        public virtual void FillBackground(ITelvarenSurface surface, TelvarenRectangleF bounds)
        {
            ITelvarenBrush backBrush = BackBrush;
            if (backBrush != null)
            {
                if (!Enabled)
                {
                    ITelvarenBrush disabled = TelvarenBrush.Get(backBrush.Color.Grayscale);
                    try
                    {
                        surface.FillRectangle(disabled, bounds);
                    }
                    finally
                    {
                        if (disabled != null)
                        {
                            disabled.Dispose();
                        }
                    }
                }
                else
                {
                    surface.FillRectangle(backBrush, bounds);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the ITelvarenView instance providing the frame coordinates for this view.  If null then this view
        ///     uses its own local FrameBounds property for its frame.
        /// </summary>
        /// <remarks>
        ///     The BaseView is most often used when creating a hierarchy of child views whereby all views in the
        ///     hierarchy must use the frame coordinate system provided by an aggregate view.  When set, the view
        ///     rejects any attempts to set the FrameBounds property (the base view is queried to get the frame bounds).
        /// </remarks>
        public ITelvarenView BaseView
        {
            get
            {
                return _baseView;
            }

            set
            {
                if (_baseView != null)
                {
                    _baseView.FrameBoundsChanged -= new EventHandler(BaseView_FrameBoundsChanged);
                }

                _baseView = value;
                if (_baseView != null)
                {
                    _baseView.FrameBoundsChanged += new EventHandler(BaseView_FrameBoundsChanged);
                }

                OnFrameBoundsChanged();
            }
        }

        /// <summary>
        ///     Gets or sets a dynamic value for the DrawingFormat property so that items based on this class can
        ///     apply different formats based on some condition or as a UI state indicator for special visual effects
        ///     (e.g. change colors if a check box is being clicked).
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         The purpose of this property is to allow simple immutable assignment of dynamic properties that affect
        ///         the drawing format of a view (when a DrawingFormat, SelectedDrawingFormat, or DisabledDrawingFormat
        ///         property is not assigned explicitly).  In this way, the view's rendering can change color, font,
        ///         etc. when its state changes (based possibly on conditions, such as an alarm value being active).
        ///         This property is used primarily by the designer and view creation logic to provide formatting
        ///         attribute overrides at design time without the need for the designer to create a new drawing
        ///         format.  In practice, the TelvarenView.Foreground and TelvarenView.Background properties are the most commonly
        ///         used drawing format member properties supported by this property.
        ///     </para>
        /// </remarks>
        public ITelvarenDrawingFormat DrawingFormat
        {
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
        ///     Gets or sets a dynamic value for the SelectedDrawingFormat property so that items based on this class can
        ///     apply different formats based on some condition or as a UI state indicator for special visual effects
        ///     (e.g. change colors if a check box is being clicked).  The drawing format will only be applied when the
        ///     view's Selected property is set to true.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         The purpose of this property is to allow simple immutable assignment of dynamic properties that affect
        ///         the drawing format of a view (when a DrawingFormat, SelectedDrawingFormat, or DisabledDrawingFormat
        ///         property is not assigned explicitly).  In this way, the view's rendering can change color, font,
        ///         etc. when its state changes (based possibly on conditions, such as an alarm value being active).  This
        ///         drawing format is used when the view's Selected property is set to true.
        ///     </para>
        /// </remarks>
        public ITelvarenDrawingFormat SelectedDrawingFormat
        {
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
        ///     Gets or sets a dynamic value for the DisabledDrawingFormat property so that items based on this class can
        ///     apply different formats based on some condition or as a UI state indicator for special visual effects
        ///     (e.g. change colors if a check box is being clicked).  The drawing format will only be applied when the
        ///     view's Enabled property is set to false or when the view is contained by a parent view (via the container
        ///     property) whose Enabled property is false.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         The purpose of this property is to allow simple immutable assignment of dynamic properties that affect
        ///         the drawing format of a view (when a DrawingFormat, SelectedDrawingFormat, or DisabledDrawingFormat
        ///         property is not assigned explicitly).  In this way, the view's rendering can change color, font,
        ///         etc. when its state changes (based possibly on conditions, such as an alarm value being active).  This
        ///         drawing format is used when the view's Enabled property is set to false or when the view is contained
        ///         by a parent view (via the container property) whose Enabled property is false.
        ///     </para>
        /// </remarks>
        public ITelvarenDrawingFormat DisabledDrawingFormat
        {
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
        /// Gets a drawing format which is immutable and represents the composited drawing format as a
        /// result of the DrawingFormat or DisabledDrawingFormat properties.
        /// </summary>
        /// <returns>Immutable drawing format related to Enabled property.</returns>
        protected ITelvarenDrawingFormat GetDrawingFormat()
        {
            return FindDrawingFormat(Selected, Enabled);
        }

        private ITelvarenDrawingFormat FindDrawingFormat(bool isSelected, bool isEnabled)
        {
            ITelvarenDrawingFormat result;
            TelvarenView item = Container as TelvarenView;

            if (isSelected)
            {
                result = SelectedDrawingFormat;
                while (result == null && item != null)
                {
                    result = item.SelectedDrawingFormat;
                    if (result == null)
                    {
                        item = item.Container as TelvarenView;
                    }
                }
                if (result == null)
                {
                    result = TelvarenView.DefaultSelectedDrawingFormat;
                }
            }
            else if (isEnabled)
            {
                result = DrawingFormat;
                while (result == null && item != null)
                {
                    result = item.DrawingFormat;
                    if (result == null)
                    {
                        item = item.Container as TelvarenView;
                    }
                }
                if (result == null)
                {
                    result = TelvarenView.DefaultDrawingFormat;
                }
            }
            else
            {
                result = DisabledDrawingFormat;
                while (result == null && item != null)
                {
                    result = item.DisabledDrawingFormat;
                    if (result == null)
                    {
                        item = item.Container as TelvarenView;
                    }
                }
                if (result == null)
                {
                    result = TelvarenView.DefaultDisabledDrawingFormat;
                }
            }
            return result;
        }

        #endregion Public properties

        private void BaseView_FrameBoundsChanged(object sender, EventArgs e)
        {
            this.OnFrameBoundsChanged();
        }

        #region Public Methods

        /// <summary>
        ///     Releases all resources used by the TelvarenView. Call it when you are done using the TelvarenView.
        /// </summary>
        public void Dispose()
        {
            RequestHighlight(false);

            _referenceCount--;
            if (_referenceCount < 1)
            {
                this.Dispose(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            this.IsDisposing = true;

            this.ClearAllBindings();

            this.Enabled = false;
            _visible = false;
            this.Content = null;

            if (disposing)
            {
                _frameToClientTransform.ValueChanged -= new EventHandler(FrameToClientTransform_ValueChanged);
                _clientBounds.ValueChanged -= new EventHandler(ClientBounds_ValueChanged);
                this.ContentScaleProperty.ValueChanged -= new EventHandler(ContentScale_ValueChanged);
                _frameBounds.ValueChanged -= new EventHandler(FrameBounds_ValueChanged);
                this.ContentProperty.ValueChanged -= new EventHandler(ContentProperty_ValueChanged);
                this.DrawingFormatProperty.ValueChanged -= new EventHandler(OnInvalidated);
                this.SelectedDrawingFormatProperty.ValueChanged -= new EventHandler(OnInvalidated);
                this.DisabledDrawingFormatProperty.ValueChanged -= new EventHandler(OnInvalidated);
                this.EnabledProperty.ValueChanged -= new EventHandler(EnabledProperty_ValueChanged);

                Selected = false;

                if (_baseView != null)
                {
                    _baseView.FrameBoundsChanged -= new EventHandler(BaseView_FrameBoundsChanged);
                    _baseView = null;
                }

                if (_backBrush != null)
                {
                    _backBrush.Dispose();
                    _backBrush = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion Public Methods
        #region ITelvarenUIElement Members

        /// <summary>
        ///     Gets or sets a foreground color value.
        /// </summary>
        /// <remarks>
        ///     By setting Foreground the drawing formats linked to the view (DrawingFormat and SelectedDrawingFormat)
        ///     shall be configured to use the given foreground color.  This is generally a UI consistency convenience
        ///     property when the view supports a limited number of drawing formats and a common use case is a
        ///     foreground color change.
        /// </remarks>
        public TelvarenColor Foreground
        {
            get
            {
                return FindDrawingFormat(false, true).Foreground;
            }
            set
            {
                BeginUpdate();
                try
                {
                    EnsureLocalDrawingFormats();
                    this.DrawingFormat = TelvarenDrawingFormat.ChangeForeground(FindDrawingFormat(false, true), value);
                    this.SelectedDrawingFormat = TelvarenDrawingFormat.ChangeForeground(FindDrawingFormat(true, true), value);
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a background color value.
        /// </summary>
        /// <remarks>
        /// <para>
        ///   Gets the brush color for the back brush.  If the back brush is null then an empty color value is returned
        ///   (the A member is zero).  Setting the back brush color slightly more complicated as it may require creating
        ///   and/or modifying the active back brush.  By setting Background all drawing formats linked to the view
        ///   (DrawingFormat, SelectedDrawingFormat, and DisabledDrawingFormat) shall be configured to use the given
        ///   background color.  This is generally a UI consistency convenience property when the view supports a limited
        ///   number of drawing formats and a common use case is a background color change.
        /// </para>
        /// </remarks>
        public virtual TelvarenColor Background
        {
            get
            {
                if (BackBrush == null)
                {
                    return TelvarenColors.Empty;
                }

                return BackBrush.Color;
            }

            set
            {
                BeginUpdate();

                try
                {
                    ITelvarenBrush oldBrush = _backBrush;
                    if (value.A == 0)
                    {
                        this.BackBrush = null;
                    }
                    else
                    {
                        this.BackBrush = TelvarenBrush.Get(value);
                    }

                    if (oldBrush != null && oldBrush != _backBrush)
                    {
                        oldBrush.Dispose();
                    }

                    EnsureLocalDrawingFormats();
                    this.DrawingFormat = TelvarenDrawingFormat.ChangeBackground(FindDrawingFormat(false, true), value);
                    this.SelectedDrawingFormat =
                            TelvarenDrawingFormat.ChangeBackground(FindDrawingFormat(true, true), value);
                    this.DisabledDrawingFormat = TelvarenDrawingFormat.ChangeBackground(FindDrawingFormat(false, false), value);
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Gets or sets an ITelvarenImage instance to be used for the background.
        /// </summary>
        /// <remarks>
        /// <para>
        ///   Subclasses which override draw are responsible for handling this property themselves.
        /// </para>
        /// </remarks>
        public ITelvarenImage BackgroundImage
        {
            get { return _backgroundImage.Get(); }
            set { _backgroundImage.Set(value); }
        }

        /// <summary>
        /// Gets the background color that should be used when drawing the view.
        /// </summary>
        /// <remarks>
        /// <para>
        ///   Returns the Background color if set.  If not set then a background color is requested from the
        ///   paint background service.
        /// </para>
        /// </remarks>
        protected virtual TelvarenColor ViewDrawingBackgroundColor
        {
            get
            {
                if (this.Background.A > 0)
                {
                    return this.Background;
                }

                ITelvarenPaintBackgroundService service = PaintBackgroundService;

                return (service == null ? TelvarenColors.Graphite : service.PaintBackgroundColor);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating how the view's border should be drawn.
        /// </summary>
        public virtual TelvarenBorder Border
        {
            get { return _border; }
            set
            {
                if (_border != value)
                {
                    _border = value;
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating the views preferred margin.
        /// </summary>
        public TelvarenThickness Margin
        {
            get { return UIElement.Margin; }
            set { UIElement.Margin = value; }
        }

        /// <summary>
        /// Gets or sets the view's preferred drawing width.
        /// </summary>
        public float Width
        {
            get { return UIElement.Width; }
            set { UIElement.Width = value; }
        }

        /// <summary>
        /// Gets or sets the view's preferred drawing height.
        /// </summary>
        public float Height
        {
            get { return UIElement.Height; }
            set { UIElement.Height = value; }
        }

        /// <summary>
        /// Gets or sets the minimum width for the view.  Views may not be sized here if not supported or otherwise
        /// required for the view.
        /// </summary>
        public float MinWidth
        {
            get { return UIElement.MinWidth; }
            set { UIElement.MinWidth = value; }
        }

        /// <summary>
        /// Gets or sets the maximum width for the view.  Views may not be sized here if not supported or otherwise
        /// required for the view.
        /// </summary>
        public float MaxWidth
        {
            get { return UIElement.MaxWidth; }
            set { UIElement.MaxWidth = value; }
        }

        /// <summary>
        /// Gets or sets the minimum height for the view.  Views may not be sized here if not supported or otherwise
        /// required for the view.
        /// </summary>
        public float MinHeight
        {
            get { return UIElement.MinHeight; }
            set { UIElement.MinHeight = value; }
        }

        /// <summary>
        /// Gets or sets the maximum height for the view.  Views may not be sized here if not supported or otherwise
        /// required for the view.
        /// </summary>
        public float MaxHeight
        {
            get { return UIElement.MaxHeight; }
            set { UIElement.MaxHeight = value; }
        }
        #endregion
        #region Protected Properties
        /// <summary>
        ///     Gets a value indicating how big the corners of the view should be.
        /// </summary>
        /// <remarks>
        ///     This is a convenience function for purposes of defining how this view should draw itself or its
        ///     background paint using the paint background service.
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        protected int CornerRadius
        {
            get
            {
                switch (Border.Shape)
                {
                case TelvarenBorderShape.Square:
                    {
                        return 0;
                    }
                case TelvarenBorderShape.RoundRectangle:
                    {
                        return Border.TotalSize;
                    }
                case TelvarenBorderShape.Oval:
                    {
                        return (int)((ClientBounds.SizeX < ClientBounds.SizeY) ? (ClientBounds.SizeY / 2) : (ClientBounds.SizeX / 2));
                    }
                case TelvarenBorderShape.HorizontalStrip:
                    {
                        return 0;
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// Gets the paint background service.
        /// </summary>
        /// <remarks>
        /// Returns the paint background service defined by the view's container chain.  If no paint background
        /// service is provided then null is returned.
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        protected ITelvarenPaintBackgroundService PaintBackgroundService
        {
            get
            {
                ITelvarenServiceProvider service = Container as ITelvarenServiceProvider;
                if (service != null)
                {
                    return (ITelvarenPaintBackgroundService)service.GetService(typeof(ITelvarenPaintBackgroundService));
                }
                return null;
            }
        }
        #endregion
        #region Protected Methods
        /// <summary>
        ///     Fills the background behind the interior of a view (the interior background is the only one filled).
        /// </summary>
        /// <param name="bounds">The bounds of the view to fill.</param>
        /// <param name="sourceOffset">The rendering offset to apply to the system surface.</param>
        /// <param name="surface">The surface onto which to draw the background.</param>
        protected virtual void PaintViewBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
        {
            ITelvarenDrawingFormat formatted = GetDrawingFormat();
            if (formatted.Background.A > 0)
            {
                using (ITelvarenBrush backBrush = TelvarenBrush.Get(formatted.Background))
                {
                    PaintViewBackground(bounds, sourceOffset, surface, backBrush);
                }
            }
            else
            {
                PaintViewBackground(bounds, sourceOffset, surface, null);
            }
        }

        /// <summary>
        /// Paints the view background.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <param name="sourceOffset">The source offset.</param>
        /// <param name="surface">The surface.</param>
        /// <param name="backBrush">The back brush.</param>
        protected virtual void PaintViewBackground(
                TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface, ITelvarenBrush backBrush)
        {
            int border = this.CornerRadius;
            if (backBrush == null || border > 0)
            {
                ITelvarenPaintBackgroundService backgroundService = PaintBackgroundService;
                if (backgroundService != null)
                {
                    backgroundService.PaintBackground(bounds, sourceOffset + ClientBounds.Location, surface);
                }
            }
            TelvarenRectangleF insetBounds = new TelvarenRectangleF(ClientBounds.Location - sourceOffset, ClientBounds.Size);
            if (Border.IndentSize > 0)
            {
                DrawIndent(surface, insetBounds);
                insetBounds.Shrink(Border.IndentSize);
            }
            if (backBrush != null)
            {
                if (backBrush.Color.A > 0)
                {
                    TelvarenDrawing.FillRoundRectangle(surface, insetBounds, backBrush, border);
                }
            }
        }
        #endregion
        #region ITelvarenPaintBackgroundService Members
        void ITelvarenPaintBackgroundService.PaintBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
        {
            this.PaintViewBackground(bounds, sourceOffset, surface);
        }

        TelvarenColor ITelvarenPaintBackgroundService.PaintBackgroundColor
        {
            get
            {
                if (Background.A > 0)
                {
                    return Background;
                }
                ITelvarenPaintBackgroundService service = this.PaintBackgroundService;
                if (service == null)
                {
                    return TelvarenColors.Graphite;
                }
                return service.PaintBackgroundColor;
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Draws the border around a view.
        /// </summary>
        /// <param name="surface">The canvas onto which to draw the border.</param>
        /// <param name="rect">The rectangle bounding the entire border (the inside of the border).</param>
        protected void DrawViewBorder(ITelvarenSurface surface, TelvarenRectangleF rect)
        {
            if (Border.Size > 0)
            {
                TelvarenColor background = Background;
                if (Background.IsEmpty)
                {
                    ITelvarenPaintBackgroundService backgroundService = PaintBackgroundService;
                    if (backgroundService != null)
                    {
                        background = backgroundService.PaintBackgroundColor;
                    }
                }
                if (background.IsEmpty)
                {
                    return;
                }
                TelvarenRectangleF insetBounds = new TelvarenRectangleF(rect.Location, rect.Size);
                insetBounds.Shrink(Border.IndentSize);
                if (Border.Shape == TelvarenBorderShape.Square)
                {
                    surface.Draw3DSquareRectangle(
                            insetBounds, Border.Size, background, false, false, false, false);
                }
                else if (Border.Shape == TelvarenBorderShape.HorizontalStrip)
                {
                    surface.Draw3DStrip(
                            insetBounds, Border.Size, background, false, false, false, false);
                }
                else
                {
                    surface.Draw3DRoundRectangle(
                            insetBounds,
                            Border.Size, CornerRadius - Border.IndentSize, background, false, false, false, false);
                }
            }
        }

        /// <summary>
        /// Draws the indent linings.
        /// </summary>
        /// <param name="surface">The surface.</param>
        /// <param name="rect">The rect.</param>
        protected void DrawIndent(ITelvarenSurface surface, TelvarenRectangleF rect)
        {
            if (Border.IndentSize > 0)
            {
                ITelvarenPaintBackgroundService backgroundService = PaintBackgroundService;
                TelvarenColor background = (backgroundService == null ?
                        TelvarenColors.Graphite : backgroundService.PaintBackgroundColor);
                if (Border.Shape == TelvarenBorderShape.Square)
                {
                    surface.Draw3DSquareRectangle(
                            rect, Border.IndentSize, background, false, false, false, false);
                }
                else if (Border.Shape == TelvarenBorderShape.HorizontalStrip)
                {
                    surface.Draw3DStrip(
                        rect, Border.IndentSize, background, false, false, false, false);
                }
                else
                {
                    surface.Draw3DRoundRectangle(
                            rect, Border.IndentSize, this.CornerRadius, background, false, false, false, false);
                }
            }
        }
        #endregion
        #region Protected Draw Helpers
        /// <summary>
        /// Draws a standard control body which responds to a number of properties.
        /// </summary>
        /// <param name="surface">The surface on which to draw.</param>
        /// <param name="rect">The rectangle within which to draw.</param>
        /// <param name="bgBrush">The background fill color.</param>
        protected virtual void DrawControlBody(ITelvarenSurface surface, TelvarenRectangleF rect, ITelvarenBrush bgBrush)
        {
            bool dim = Border.Shape == TelvarenBorderShape.HorizontalStrip;
            DrawControlBody(surface, rect, bgBrush, Border.Inset, /*bFill*/true, /*bOutline*/!dim, /*bDim*/dim);
        }
        /// <summary>
        /// Draws a standard control body for a push-button-like kind of control body.
        /// </summary>
        /// <param name="surface">The surface on which to draw.</param>
        /// <param name="rect">The rectangle within which to draw.</param>
        /// <param name="bgBrush">The background fill color.</param>
        /// <param name="bPushed">
        /// Controls whether the body looks pushed in, or raised up flush over its surroundings.
        /// </param>
        /// <param name="bFill">Controls whether the background of the body should be drawn.</param>
        /// <param name="bOutline">Controls whether the outline of the body should be drawn.</param>
        /// <param name="bDim">Controls whether the body should be dimmed or not.</param>
        protected virtual void DrawControlBody(
            ITelvarenSurface surface, TelvarenRectangleF rect, ITelvarenBrush bgBrush,
            bool bPushed, bool bFill, bool bOutline, bool bDim)
        {
            if (BackgroundImage != null)
            {
                // Nothing to do here...its handled else where.
                return;
            }
            if (bgBrush != null)
            {
                if (Border.Effect == TelvarenBorderEffect.Raised)
                {
                    switch (Border.Shape)
                    {
                    case TelvarenBorderShape.Square:
                        {
                            if (Border.Size == 1 && Border.IndentSize == 1 && Border.Inset && bFill && bOutline && !bDim)
                            {
                                // Special case for multi-status view raised ...
                                surface.FillRectangle(bgBrush, rect);
                                DrawIndent(surface, rect);
                            }
                            else
                            {
                                surface.Draw3DSquareRectangle(
                                        rect, Border.Size, bgBrush.Color, !bPushed, bFill, bOutline, bDim);
                            }
                            break;
                        }
                    case TelvarenBorderShape.HorizontalStrip:
                        {
                            surface.Draw3DStrip(
                                rect, Border.Size, bgBrush.Color, !bPushed, bFill, bOutline, bDim);
                            break;
                        }
                    default:
                        {
                            surface.Draw3DRoundRectangle(
                                    rect,
                                    Border.Size,
                                    this.CornerRadius - Border.IndentSize,
                                    bgBrush.Color,
                                    !bPushed,
                                    bFill,
                                    bOutline,
                                    bDim);
                            break;
                        }
                    }
                }
                else
                {
                    switch (Border.Shape)
                    {
                    case TelvarenBorderShape.Square:
                    case TelvarenBorderShape.HorizontalStrip:
                        {
                            surface.FillRectangle(bgBrush, rect);
                            break;
                        }
                    default:
                        {
                            surface.FillRoundRectangle(bgBrush, rect, new TelvarenVector2F(CornerRadius - Border.IndentSize, CornerRadius - Border.IndentSize));
                            break;
                        }
                    }
                }
            }
        }

        #endregion Protected Draw Helpers
        #region TelvarenDrawingHelpers
        /// <summary>
        /// Draws a thick border inside the given bounds, optionally with cut corners.
        /// </summary>
        /// <param name="surface">The surface on which to draw.</param>
        /// <param name="bounds">The outer bounds of the border.</param>
        /// <param name="brush">The brush used for the border.</param>
        /// <param name="width">The width of the border.</param>
        /// <param name="dashStyle">The dash style of the border.</param>
        /// <param name="cornerCut">The size of the corner cuts.</param>
        protected void DrawThickBorder(ITelvarenSurface surface, TelvarenRectangleF bounds, ITelvarenBrush brush, int width, TelvarenDashStyle dashStyle, int cornerCut)
        {
            int small = (int)System.Math.Min(bounds.SizeX, bounds.SizeY);
            int innerWidth = System.Math.Min(width, small / 2);
            TelvarenRectangleF innerBounds = bounds;
            innerBounds.Shrink(innerWidth);
            TelvarenRectangleF r1 = new TelvarenRectangleF(bounds.X, innerBounds.Y, width, innerBounds.SizeY);
            TelvarenRectangleF r2 = new TelvarenRectangleF(innerBounds.LastX, innerBounds.Y, width, innerBounds.SizeY);
            TelvarenRectangleF r3 = new TelvarenRectangleF(bounds.X, bounds.Y, bounds.SizeX, width);
            TelvarenRectangleF r4 = new TelvarenRectangleF(bounds.X, innerBounds.LastY, bounds.SizeX, width);
            surface.FillRectangle(brush, r3);
            surface.FillRectangle(brush, r4);
            surface.FillRectangle(brush, r1);
            surface.FillRectangle(brush, r2);
            int cornerSize = System.Math.Min(cornerCut, small / 2);
            if (cornerSize > 0)
            {
                ITelvarenPaintBackgroundService background = PaintBackgroundService;
                TelvarenColor color = (background != null ? background.PaintBackgroundColor : this.Background);
                ITelvarenBrush colorBrush = TelvarenBrush.Get(color);
                ITelvarenPen colorPen = TelvarenPen.Get(color);

                TelvarenVector2F xcut = new TelvarenVector2F(cornerSize, 0);
                TelvarenVector2F ycut = new TelvarenVector2F(0, cornerSize);

                TelvarenVector2F b1, b2, b3, b4;

                b1 = new TelvarenVector2F(bounds.X, bounds.Y);
                b2 = new TelvarenVector2F(bounds.LastX - 1, bounds.Y);
                b3 = new TelvarenVector2F(bounds.X, bounds.LastY - 1);
                b4 = new TelvarenVector2F(bounds.LastX - 1, bounds.LastY - 1);

                var c1 = new TelvarenVector2F[] { b1, b1 + xcut, b1 + ycut };
                var c2 = new TelvarenVector2F[] { b2, b2 - xcut, b2 + ycut };
                var c3 = new TelvarenVector2F[] { b3, b3 + xcut, b3 - ycut };
                var c4 = new TelvarenVector2F[] { b4, b4 - xcut, b4 - ycut };

                surface.DrawPolygon(colorBrush, colorPen, null, c1);
                surface.DrawPolygon(colorBrush, colorPen, null, c2);
                surface.DrawPolygon(colorBrush, colorPen, null, c3);
                surface.DrawPolygon(colorBrush, colorPen, null, c4);
                if (colorBrush != null)
                {
                    colorBrush.Dispose();
                }
                colorPen.Dispose();

                xcut = new TelvarenVector2F(cornerSize - innerWidth, 0);
                ycut = new TelvarenVector2F(0, cornerSize - innerWidth);
                TelvarenVector2F X = new TelvarenVector2F(cornerSize - 1, 0);
                TelvarenVector2F Y = new TelvarenVector2F(0, cornerSize - 1);

                b1 = new TelvarenVector2F(innerBounds.X, innerBounds.Y);
                b2 = new TelvarenVector2F(innerBounds.LastX - 1, innerBounds.Y);
                b3 = new TelvarenVector2F(innerBounds.X, innerBounds.LastY - 1);
                b4 = new TelvarenVector2F(innerBounds.LastX - 1, innerBounds.LastY - 1);

                var g1 = new TelvarenVector2F[] { b1 + xcut, b1 + X, b1 + Y, b1 + ycut };
                var g2 = new TelvarenVector2F[] { b2 - xcut, b2 - X, b2 + Y, b2 + ycut };
                var g3 = new TelvarenVector2F[] { b3 + xcut, b3 + X, b3 - Y, b3 - ycut };
                var g4 = new TelvarenVector2F[] { b4 - xcut, b4 - X, b4 - Y, b4 - ycut };

                ITelvarenPen pen2 = TelvarenPen.Get(brush.Color);
                surface.DrawPolygon(brush, pen2, null, g1);
                surface.DrawPolygon(brush, pen2, null, g2);
                surface.DrawPolygon(brush, pen2, null, g3);
                surface.DrawPolygon(brush, pen2, null, g4);
                pen2.Dispose();
            }
        }
        #endregion

        #region ITelvarenTwilight Members
        public bool MouseCaptured
        {
            get
            {
                return _mouseCaptured;
            }

            set
            {
                if (_mouseCaptured == value)
                {
                    return;
                }

                _mouseCaptured = value;
                ITelvarenView pView = Container as ITelvarenView;

                if (pView != null)
                {
                    TelvarenTrace.TraceVerbose(DisplayName + " -> " + pView.DisplayName + ".MouseCaptured = " + value.ToString());
                    pView.MouseCaptured = value;
                }
            }
        }

        public virtual bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            return this.Enabled && this.Visible;
        }

        /// <summary>
        ///     Occurs when the view's client is supposed to do something because the user has invoked it somehow.  Usually the
        ///     user does this because the view is presenting something that can be clicked and the clicking of it is required to
        ///     take some specific action by the client.
        /// </summary>
        public event EventHandler Click;

        protected void OnClick()
        {
            if (this.Click != null)
            {
                this.Click(this, EventArgs.Empty);
            }
        }

        public virtual bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            if (this.Enabled && this.Visible && this.Click != null)
            {
                OnClick();
                return true;
            }
            return false;
        }

        public virtual bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            return this.Enabled && this.Visible;
        }

        public virtual ITelvarenView HitTest(TelvarenVector2F location)
        {
            if (ClientBounds.Contains(location))
            {
                return this;
            }
            return null;
        }

        public virtual bool OnKeystroke(TelvarenKeystroke keystroke)
        {
            return false;
        }
        #endregion
        #region ITelvarenSynchronizedView Members
        public virtual void BeginUpdate()
        {
            _updatesInProgress += 1;
        }

        public virtual void EndUpdate()
        {
            _updatesInProgress -= 1;

            if (_updatesInProgress == 0 && _invalidatedDuringUpdate)
            {
                _invalidatedDuringUpdate = false;
                OnInvalidated();
            }
        }
        #endregion
        #region ITelvarenUIElement Members

        /// <summary>
        ///     Gets or sets the update control associated with this UI element.  Update controls are used to abstract some
        ///     common plumbing work.  Typically they are used to receive update messages, to collapse and execute those
        ///     messages, and to coordinate drawing without tearing other visual aspects of updates onto the UI element.
        /// </summary>
        /// <remarks>
        /// <para>
        ///     When this property is set a check is made to see if an existing value has been applied.  If so, the existing
        ///     value's event handlers are removed leaving only the newly assigned value's event handlers registered.
        /// </para>
        /// </remarks>
        public ITelvarenUpdateControl UpdateControl
        {
            get { return _updateControl; }

            set
            {
                if (_updateControl != null)
                {
                    _updateControl.UpdateReceived -= new EventHandler(UpdateControl_UpdateReceived);
                    _updateControl.Updating -= new EventHandler(UpdateControl_Updating);
                    _updateControl.Updated -= new EventHandler(UpdateControl_Updated);
                }

                _updateControl = value;
                if (_updateControl != null)
                {
                    _updateControl.UpdateReceived += new EventHandler(UpdateControl_UpdateReceived);
                    _updateControl.Updating += new EventHandler(UpdateControl_Updating);
                    _updateControl.Updated += new EventHandler(UpdateControl_Updated);
                }
            }
        }

        private void UpdateControl_UpdateReceived(object sender, EventArgs e)
        {
            OnInvalidated();
        }

        private void UpdateControl_Updating(object sender, EventArgs e)
        {
            BeginUpdate();
        }

        private void UpdateControl_Updated(object sender, EventArgs e)
        {
            EndUpdate();
        }

        private void EnabledProperty_ValueChanged(object sender, EventArgs e)
        {
            OnInvalidated();
        }

        #endregion

        #region Events
        /// <summary>
        ///     Occurs when the something about the appearance of the view has changed.  Uses the client bounds rectangle
        ///     for its rectangle indicator.
        /// </summary>
        public event TelvarenInvalidatedEventHandler Invalidated;
        #endregion Events
        #region Event Raising-Helpers
        protected void OnInvalidated(object sender, EventArgs e)
        {
            OnInvalidated(ClientBounds);
        }

        protected void OnInvalidated()
        {
            OnInvalidated(ClientBounds);
        }

        /// <summary>
        /// The invalidated event is raised (and may also cause a view recompose).
        /// </summary>
        protected virtual void OnInvalidated(TelvarenRectangleF rect)
        {
            if (_updatesInProgress > 0)
            {
                _invalidatedDuringUpdate = true;
            }
            else
            {
                if (this.Invalidated != null)
                {
                    this.Invalidated(this, new TelvarenInvalidatedEventArgs(rect));
                }
                TelvarenView container = Container as TelvarenView;
                if (container != null)
                {
                    container.OnInvalidated(rect);
                }
            }
        }
        #endregion

        #region Drawing
        private readonly TelvarenDynamicValue<TelvarenRectangleF> _frameBounds = new TelvarenDynamicValue<TelvarenRectangleF>("FrameBounds");
        private readonly TelvarenDynamicValue<TelvarenRectangleF> _clientBounds = new TelvarenDynamicValue<TelvarenRectangleF>("ClientBounds");
        private bool _visible = true;
        private TelvarenRectangleF _clippedClientBounds = TelvarenRectangleF.Empty;

        /// <summary>
        ///     Gets the TelvarenDynamicValue associated with the .ClientBounds property of this TelvarenView instance.
        /// </summary>
        /// <remarks>
        ///     The FrameBounds are the bounds rectangle containing the ClientBounds.  The sum total of all views on the
        ///     screen have a discrete FrameBounds property used to separate one item from the next.  Note that FrameBounds
        ///     and ClientBounds are almost always kept the same except for very specific UI hierarchy designs.
        /// </remarks>
        /// <value>A reference to the client bounds.</value>
        protected TelvarenDynamicValue<TelvarenRectangleF> DynamicClientBounds
        {
            get { return _clientBounds; }
        }

        /// <summary>
        ///     Gets the bounds defining the logical space in which to draw the control.
        /// </summary>
        public TelvarenRectangleF FrameBounds
        {
            get
            {
                if (_baseView != null)
                {
                    return _baseView.FrameBounds;
                }
                return _frameBounds.Value;
            }

        }
        /// <summary>
        /// Sets the frame bounds to the requested value.  The frame bounds will not be set if a base view is currently
        /// specified (meaning the assignment is silently rejected).
        /// </summary>
        /// <param name="value">The frame bounds value to attempt to assign.</param>
        protected virtual void SetFrameBounds(TelvarenRectangleF value)
        {
            if (_baseView == null)
            {
                _frameBounds.Value = value;
            }
        }

        /// <summary>
        ///     Occurs when the FrameBounds for the view is changed.  This event is raised for two reasons.  First, when
        ///     the assigned FrameBounds changes.  This can only happen when there is no BaseView configured.  Also, the
        ///     FrameBoundsChanged event is raised when there is a BaseView configured and its FrameBounds changes.
        /// </summary>
        public event EventHandler FrameBoundsChanged;

        /// <summary>
        /// Responds to the frame bounds changing and ensures dependency properties are properly updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs">EventArgs</see> instance containing the event data.</param>
        private void FrameBounds_ValueChanged(object sender, EventArgs e)
        {
            BeginUpdate();
            try
            {
                this.OnFrameBoundsChanged();
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        ///     Occurs when the FrameBounds property is changed.
        /// </summary>
        protected virtual void OnFrameBoundsChanged()
        {
            if (this.FrameBoundsChanged != null)
            {
                this.FrameBoundsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        ///     Gets or sets the client bounds (the available bounds in which the control can attempt to draw itself).
        /// </summary>
        /// <value>
        /// The width of ClientBounds has a minimum value of zero.  Negative width values will be replaced with
        /// a value of zero instead and assigned to ClientBounds instead.
        /// </value>
        public TelvarenRectangleF ClientBounds
        {
            get
            {
                return _clientBounds.Value;
            }

            set
            {
                // Limit values to non-negative sizes:
                value.SizeX = Math.Max(0.0f, value.SizeX);
                value.SizeY = Math.Max(0.0f, value.SizeY);

                _clientBounds.Value = value;
            }
        }

        /// <summary>
        /// Responds to the client bounds changing and ensures dependency properties are properly updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs">EventArgs</see> instance containing the event data.</param>
        private void ClientBounds_ValueChanged(object sender, EventArgs e)
        {
            BeginUpdate();
            try
            {
                this.OnClientBoundsChanged();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        ///     Occurs when ClientBounds has been changed.
        /// </summary>
        public event EventHandler ClientBoundsChanged;

        /// <summary>
        /// Handles the client bounds changing (supporting setting the frame bounds correctly and raising the client
        /// bounds changed event).
        /// </summary>
        protected virtual void OnClientBoundsChanged()
        {
            UpdateFrameBoundsFromClientBounds();
            if (ClientBoundsChanged != null)
            {
                ClientBoundsChanged(this, EventArgs.Empty);
            }
            OnInvalidated();
        }

        /// <summary>
        /// Updates the frame bounds after the client bounds have changed.
        /// </summary>
        protected virtual void UpdateFrameBoundsFromClientBounds()
        {
            SetFrameBounds(ClientBounds);
        }

        /// <summary>
        /// Positions the view within a bounding rectangle.
        /// </summary>
        /// <param name="bounds">The bounding rectangle inside which the control shall be sized.</param>
        public void PositionView(TelvarenRectangleF bounds)
        {
            TelvarenVector2F preferredSize = GetPreferredSize(Scale, bounds.Size);
            if (preferredSize.X == 0f)
            {
                preferredSize.X = bounds.SizeX;
            }
            if (preferredSize.Y == 0f)
            {
                preferredSize.Y = bounds.SizeY;
            }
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
            TelvarenThickness margin = Margin;
            TelvarenRectangleF rect = new TelvarenRectangleF(margin.Left, margin.Top, preferredSize.X, preferredSize.Y);
            switch (UIElement.HorizontalAlignment)
            {
            case TelvarenHorizontalAlignment.Center:
                {
                    rect.X = bounds.X + (bounds.SizeX - rect.SizeX) / 2;
                    break;
                }
            case TelvarenHorizontalAlignment.Left:
                {
                    rect.X = bounds.X + margin.Left;
                    break;
                }
            case TelvarenHorizontalAlignment.Right:
                {
                    rect.X = bounds.LastX - rect.SizeX - margin.Right;
                    break;
                }
            case TelvarenHorizontalAlignment.Stretch:
                {
                    rect.X = bounds.X + margin.Left;
                    rect.SizeX = Math.Min(MaxWidth, Math.Max(MinWidth, bounds.SizeX - margin.Left - margin.Right));
                    break;
                }
            }
            switch (UIElement.VerticalAlignment)
            {
            case TelvarenVerticalAlignment.Center:
                {
                    rect.Y = bounds.Y + (bounds.SizeY - rect.SizeY) / 2;
                    break;
                }
            case TelvarenVerticalAlignment.Top:
                {
                    rect.Y = bounds.Y + margin.Top;
                    break;
                }
            case TelvarenVerticalAlignment.Bottom:
                {
                    rect.Y = bounds.LastY - rect.SizeY - margin.Bottom;
                    break;
                }
            case TelvarenVerticalAlignment.Stretch:
                {
                    rect.Y = bounds.Y + margin.Top;
                    rect.SizeY = Math.Min(MaxHeight, Math.Max(MinHeight, bounds.SizeY - margin.Top - margin.Bottom));
                    break;
                }
            }
            if (rect.LastX > bounds.LastX)
            {
                rect.X -= (rect.LastX - bounds.LastX);
            }
            if (rect.X < bounds.X)
            {
                rect.X = bounds.X;
            }
            if (rect.LastY > bounds.LastY)
            {
                rect.Y -= (rect.LastY - bounds.LastY);
            }
            if (rect.Y < bounds.Y)
            {
                rect.Y = bounds.Y;
            }
            rect = TelvarenRectangleF.Intersect(rect, bounds);
            ClientBounds = rect;
        }

        /// <summary>
        /// Gets or sets the preferred content scale of the view.
        /// </summary>
        public float Scale
        {
            get { return ContentScaleProperty.Value; }
            set { ContentScaleProperty.Value = value; }
        }

        /// <summary>
        /// Gets the scale to the drawing.
        /// </summary>
        /// <returns>The view's scale combined with the drawing scales of its containers.</returns>
        protected virtual float GetDrawingScale()
        {
            float scale = Scale;
            if (scale <= 0.0)
            {
                scale = 1.0f;
            }
            TelvarenView container = Container as TelvarenView;
            if (container != null)
            {
                scale *= container.GetDrawingScale();
            }
            return scale;
        }

        /// <summary>
        /// Gets the drawing scale.
        /// </summary>
        /// <value>
        /// The drawing scale.
        /// </value>
        protected float DrawingScale
        {
            get { return _drawingScale; }
        }

        /// <summary>
        ///     Occurs when the content scale of the view changes.
        /// </summary>
        public event EventHandler ScaleChanged;


        /// <summary>
        /// Responds to the scale being changed in some way.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs">EventArgs</see> instance containing the event data.</param>
        private void ContentScale_ValueChanged(object sender, EventArgs e)
        {
            BeginUpdate();
            try
            {
                OnScaleChanged();
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Responds to the drawing scale changing...
        /// </summary>
        protected virtual void OnScaleChanged()
        {
            if (this.ScaleChanged != null)
            {
                ScaleChanged(this, EventArgs.Empty);
            }
            OnInvalidated();
        }

        /// <summary>
        ///     Gets the preferred size for the control.
        /// </summary>
        /// <param name="scale">The drawing scale.</param>
        /// <param name="boundingSize">The guess as to what size the control is allowed to be.</param>
        /// <returns>The preferred size based on the given scale and hint of what may be allowed.</returns>
        public TelvarenVector2F GetPreferredSize(float scale, TelvarenVector2F boundingSize)
        {
            return InternalGetPreferredSize(scale, boundingSize);
        }


        /// <summary>
        /// Computes the preferred size for the control.
        /// </summary>
        /// <param name="scale">The drawing scale.</param>
        /// <param name="boundingSize">The guess as to what size the control is allowed to be.</param>
        /// <returns>
        /// The preferred size based on the given scale and hint of what may be allowed.
        /// </returns>
        /// <remarks>
        /// This method gets and checks if the Width and/or Height properties differ from their default values.
        /// The method than calls ComputePreferredSize to obtain the preferred size that should be used for the
        /// location missing coordinate.  This enables the sizing of the view but does not allow sizing of views for which
        /// it should not be supported.
        /// </remarks>
        protected virtual TelvarenVector2F InternalGetPreferredSize(float scale, TelvarenVector2F boundingSize)
        {
            TelvarenVector2F result = new TelvarenVector2F(Width, Height);
            bool useDefaultWidth = Single.IsNaN(result.X);
            bool useDefaultHeight = Single.IsNaN(result.Y);
            if (useDefaultWidth || useDefaultHeight)
            {
                TelvarenVector2F defaultSize = ComputePreferredSize(scale);
                if (useDefaultWidth)
                {
                    result.X = defaultSize.X;
                }
                if (useDefaultHeight)
                {
                    result.Y = defaultSize.Y;
                }
            }
            return result;
        }

        /// <summary>
        /// Computes the preferred size for the control.
        /// </summary>
        /// <param name="scale">The drawing scale.</param>
        /// <returns>
        /// The preferred size attempts to keep a 1 to 1 pixel ratio for the drawing scale used to render the
        /// data in the given view.
        /// </returns>
        protected virtual TelvarenVector2F ComputePreferredSize(float scale)
        {
            return _preferredSizeUnscaled * scale;
        }

        /// <summary>
        ///     Sets the preferred unscaled size of the view.
        /// </summary>
        /// <param name="size">The size to use as the unscaled base size.</param>
        /// <remarks>
        ///     Setting the preferred size invalidates the view.
        /// </remarks>
        public void SetPreferredSizeUnscaled(TelvarenVector2F size)
        {
            _preferredSizeUnscaled = size;
            OnInvalidated();
        }
        #endregion Drawing

        #region Coordinate Transforms
        private readonly TelvarenDynamicValue<ITelvarenTransform2DLinear> _frameToClientTransform =
                new TelvarenDynamicValue<ITelvarenTransform2DLinear>("FrameToClientTransform");


        /// <summary>
        ///     Gets or sets a value indicating the transformation from frame coordinates to client coordinates.
        /// </summary>
        /// <value>The frame to client transform.</value>
        /// <remarks>
        ///     The Identity transform is assigned in the constructor.
        /// </remarks>
        public ITelvarenTransform2DLinear FrameToClientTransform
        {
            get
            {
                if (_baseView != null)
                {
                    return _baseView.FrameToClientTransform;
                }
                return _frameToClientTransform.Value;
            }
            protected set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("FrameToClientTransform");
                }
                if (_baseView == null)
                {
                    _frameToClientTransform.Value = value;
                }
            }
        }
        protected TelvarenDynamicValue<ITelvarenTransform2DLinear> DynamicFrameToClientTransform
        {
            get { return _frameToClientTransform; }
        }

        /// <summary>
        /// Responds to the frame-to-client transform changing and ensures dependency properties are properly updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs">EventArgs</see> instance containing the event data.</param>
        private void FrameToClientTransform_ValueChanged(object sender, EventArgs e)
        {
            BeginUpdate();
            try
            {
                this.OnFrameToClientTransformChanged();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Raises the frame to client transform changed.
        /// </summary>
        protected virtual void OnFrameToClientTransformChanged()
        {
            OnInvalidated();
        }

        /// <summary>
        ///     Gets the client-to-frame transformation.
        /// </summary>
        public ITelvarenTransform2DLinear ClientToFrameTransform
        {
            get { return (ITelvarenTransform2DLinear)((ITelvarenTransform2D)FrameToClientTransform).GetInverse(); }
        }
        #endregion

        #region Status Information and Tooltip
        /// <summary>
        /// Gets a string describing the status information of the view.
        /// </summary>
        /// <value>The status information.</value>
        public string StatusInformation { get { return _statusInformation; } }

        protected void SetStatusInformation(string value)
        {
            if (value == "")
            {
                value = null;
            }
            if (_statusInformation != value)
            {
                _statusInformation = value;
                if (StatusInformationChanged != null)
                {
                    StatusInformationChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler StatusInformationChanged;

        /// <summary>
        /// Gets a string describing the view to be presented in a tool tip.  An empty string assigned as the tool tip
        /// is stored as null.
        /// </summary>
        public string ToolTip { get { return _toolTip; } }

        public event EventHandler ToolTipChanged;

        protected void SetToolTip(string value)
        {
            if (value == "")
            {
                value = null;
            }
            if (_toolTip != value)
            {
                _toolTip = value;
                if (ToolTipChanged != null)
                {
                    ToolTipChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion
        #region ITelvarenGraphic Members
        public void Draw(ITelvarenSurface surface)
        {
            if (!Visible)
            {
                return;
            }
            if (UpdateControl != null)
            {
                UpdateControl.AcceptUpdate();
            }
            if (!ClientBounds.IsZeroSize)
            {
                _drawingScale = GetDrawingScale();
                float oldScale = surface.ContentScale;
                surface.ContentScale = _drawingScale;
                try
                {
                    InternalDraw(surface);
                    if (_highlightService != null)
                    {
                        _highlightService.HighlightedItemDrawn();
                    }
                }
                finally
                {
                    surface.ContentScale = oldScale;
                }
            }

            TelvarenRectangleF clippedClientBounds = TelvarenRectangleF.Intersect(ClientBounds, surface.ClipBounds);
            if (_clippedClientBounds != clippedClientBounds)
            {
                _clippedClientBounds = clippedClientBounds;
                if (_highlightService != null)
                {
                    RequestHighlight(true);
                }
            }
        }
        protected virtual void InternalDraw(ITelvarenSurface surface)
        {
            FillBackground(surface, ClientBounds);
        }

        void ITelvarenGraphic.Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            this.Draw(surface);
        }

        void ITelvarenGraphic.Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            surface.DrawRectangle(pen, this.ClientBounds);
        }

        TelvarenRectangleF ITelvarenGraphic.GetBoundingBox(ITelvarenSurface surface)
        {
            return this.ClientBounds;
        }

        float ITelvarenGraphic.GetDistance(ITelvarenSurface surface, TelvarenVector2F point)
        {
            return TelvarenMath.PointToRectangleDist(point, this.ClientBounds);
        }

        ITelvarenEditableGraphicHandle[] ITelvarenGraphic.GetHandles()
        {
            return new ITelvarenEditableGraphicHandle[0];
        }
        #endregion

        #region Other Members
        /// <summary>
        /// Gets a service instance for the given type.
        /// </summary>
        /// <param name="serviceType">The Type of desired Service.</param>
        /// <returns>
        /// Returns an object which services the API of the type specified or null if a compatible service
        /// is not found.
        /// </returns>
        public override object GetService(Type serviceType)
        {
            ThrowIfDisposed();

            object service = base.GetService(serviceType);
            if (service == null)
            {
                // Forward the call for services to container if not local:
                service = GetContainerService(serviceType);
            }

            return service;
        }

        /// <summary>
        /// Gets the service instance for the given type directly from the view container.
        /// </summary>
        /// <param name="serviceType">The type of service instance required.</param>
        /// <returns>The service instance or null if not found in the container.</returns>
        protected object GetContainerService(Type serviceType)
        {
            ITelvarenServiceProvider services = this.Container as ITelvarenServiceProvider;
            if (services != null)
            {
                return services.GetService(serviceType);
            }
            return null;
        }

        /// <summary>
        /// Ensures that each of the local drawing formats exist.
        /// </summary>
        /// <remarks>
        /// If drawing formats (for selected or not or enabled or disabled) don't exist then new ones will be created
        /// based on what the view's container provides as the drawing format for the missing format(s).  This function
        /// can result in a new property value assignment(s) to this view for the given drawing formats.
        /// </remarks>
        public void EnsureLocalDrawingFormats()
        {
            if (DrawingFormat == null)
            {
                DrawingFormat = FindDrawingFormat(false, true);
            }
            if (SelectedDrawingFormat == null)
            {
                SelectedDrawingFormat = FindDrawingFormat(true, true);
            }
            if (DisabledDrawingFormat == null)
            {
                DisabledDrawingFormat = FindDrawingFormat(false, false);
            }
        }

        public virtual TelvarenHorizontalAlignment HorizontalAlignment
        {
            get { return UIElement.HorizontalAlignment; }
            set { UIElement.HorizontalAlignment = value; }
        }

        public virtual TelvarenVerticalAlignment VerticalAlignment
        {
            get { return UIElement.VerticalAlignment; }
            set { UIElement.VerticalAlignment = value; }
        }

        public virtual TelvarenHorizontalAlignment HorizontalContentAlignment
        {
            get
            {
                return (DrawingFormat == null ? TelvarenHorizontalAlignment.Center : DrawingFormat.StringFormat.HorizontalAlignment);
            }
            set
            {
                BeginUpdate();
                try
                {
                    EnsureLocalDrawingFormats();

                    this.DrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(this.DrawingFormat,
                            TelvarenStringFormat.ChangeHorizontalAlignment(this.DrawingFormat.StringFormat, value));
                    this.SelectedDrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(this.SelectedDrawingFormat,
                            TelvarenStringFormat.ChangeHorizontalAlignment(this.SelectedDrawingFormat.StringFormat, value));
                    this.DisabledDrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(this.DisabledDrawingFormat,
                            TelvarenStringFormat.ChangeHorizontalAlignment(this.DisabledDrawingFormat.StringFormat, value));
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        public virtual TelvarenVerticalAlignment VerticalContentAlignment
        {
            get
            {
                return (DrawingFormat == null ? TelvarenVerticalAlignment.Center : DrawingFormat.StringFormat.VerticalAlignment);
            }
            set
            {
                this.BeginUpdate();

                EnsureLocalDrawingFormats();

                this.DrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(this.DrawingFormat,
                        TelvarenStringFormat.ChangeVerticalAlignment(this.DrawingFormat.StringFormat, value));
                this.SelectedDrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(this.SelectedDrawingFormat,
                        TelvarenStringFormat.ChangeVerticalAlignment(this.SelectedDrawingFormat.StringFormat, value));
                this.DisabledDrawingFormat = TelvarenDrawingFormat.ChangeStringFormat(this.DisabledDrawingFormat,
                        TelvarenStringFormat.ChangeVerticalAlignment(this.DisabledDrawingFormat.StringFormat, value));

                this.EndUpdate();
            }
        }
        #endregion
        #region Highlight Help
        protected void RequestHighlight(bool active)
        {
            try
            {
                if (active)
                {
                    ITelvarenHighlightService highlight =
                            (ITelvarenHighlightService)GetService(typeof(ITelvarenHighlightService));
                    if (_highlightService != null)
                    {
                        if (highlight != _highlightService)
                        {
                            _highlightService.RequestHighlight(TelvarenRectangleF.Empty);
                        }
                    }
                    if (highlight != null)
                    {
                        highlight.RequestHighlight(_clippedClientBounds);
                    }
                    _highlightService = highlight;
                }
                else if (_highlightService != null)
                {
                    _highlightService.RequestHighlight(TelvarenRectangleF.Empty);
                    _highlightService = null;
                }
            }
            catch
            {
            }
        }
        #endregion

        int ITelvarenReferenceCount.AddReference()
        {
            return ++_referenceCount;
        }

        virtual public IRawElementProviderFragment Provider
        {
            get { return ProviderFragment ?? (ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenViewProvider")); }
        }

        #region private accessibility methods/properties
        protected IRawElementProviderFragment CreateProvider(string telvarenProviderName)
        {
            IRawElementProviderFragment result = null;
            Type viewProviderType = Type.GetType(telvarenProviderName, false);
            if (viewProviderType == null)
            {
                // Load in the assembly:
                string assemblyFile = "";
                bool outsideOwnFolder = false;
                if (File.Exists("Cognex.Telvaren.Controls.UIA.dll"))
                {
                    assemblyFile = Path.GetFullPath("Cognex.Telvaren.Controls.UIA.dll");
                    outsideOwnFolder = true;
                }
                else
                {
                    // Look for the file in the framework root directory
                    assemblyFile = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                    assemblyFile = Path.Combine(assemblyFile, "Cognex.Telvaren.Controls.UIA.dll");
                    if (!File.Exists(assemblyFile))
                    {
                        // Look to the USB drive
                        assemblyFile = Path.Combine(TelvarenPlatformServices.GetService<IEnvironmentService>().GetUSBRootPath(), "Cognex.Telvaren.Controls.UIA.dll");
                        if (!File.Exists(assemblyFile))
                        {
                            return null;
                        }
                        outsideOwnFolder = true;
                    }
                }

                try
                {
                    AssemblyName assemblyName = new AssemblyName();
                    assemblyName.CodeBase = assemblyFile;
                    Assembly assembly = Assembly.Load(assemblyName);
                    // A library found outside this assembly's folder is taken only from this publisher.
                    if (outsideOwnFolder && !Cognex.Telvaren.Controls.TelvarenControl.HasSamePublisher(assembly))
                        return null;
                    viewProviderType = assembly.GetType(telvarenProviderName, false);
                }
                catch (Exception) { }
            }

            if (viewProviderType != null)
            {
                // Create the provider by passing it this view.
                ConstructorInfo viewConstructor = viewProviderType.GetConstructor(new Type[] { typeof(TelvarenView) });
                if (viewConstructor != null)
                {
                    result = viewConstructor.Invoke(new object[] { this }) as IRawElementProviderFragment;
                }
            }
            return result;
        }
        #endregion private accessibility methods/properties

        #region Stock Formats
        /// <summary>
        /// A standard drawing format for views in an active state.
        /// </summary>
        public static readonly ITelvarenDrawingFormat DefaultDrawingFormat =
                new TelvarenDrawingFormat(
                        TelvarenStringFormat.Default,
                        TelvarenFonts.SansSerif2,
                        TelvarenColors.DarkBlue,
                        TelvarenColors.LightYellow);
        public static readonly ITelvarenDrawingFormat DefaultSelectedDrawingFormat =
                new TelvarenDrawingFormat(
                        TelvarenStringFormat.Default,
                        TelvarenFonts.SansSerif2,
                        TelvarenColors.LightYellow,
                        TelvarenColors.DarkBlue);
        public static readonly ITelvarenDrawingFormat DefaultDisabledDrawingFormat =
                new TelvarenDrawingFormat(
                        TelvarenStringFormat.Default,
                        TelvarenFonts.SansSerif2,
                        TelvarenColors.Black,
                        TelvarenColors.DimGray);
        #endregion
    }
}
