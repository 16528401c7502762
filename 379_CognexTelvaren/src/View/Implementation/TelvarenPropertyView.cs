/*
 * Shows one value as a row: an optional caption text view on the left and a value view on the
 * right, built to suit the bound dynamic value or the plain Content. RecreateViews rebuilds the
 * sub-views at once when the binding changes. It rebuilds them lazily on the next draw after
 * IsReadOnly, Caption or InternalCaption change. A CaptionWidth change only re-runs AdjustSize,
 * which splits ClientBounds by that percentage. Drawing formats start from static defaults and are
 * cached per instance with the UI element's colours swapped in. Hit tests always resolve to this
 * view, and background painting is split between the caption area and the container.
 */
namespace Cognex.Telvaren.View.Implementation
{
    #region Using Directives

    using System;
    using System.ComponentModel;

    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Drawing.Implementation;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.UserInterface;
    #endregion

    public class TelvarenPropertyView
        : TelvarenAggregateView
    {
        #region Static caches

        /// <summary>
        /// Static defaults shared by all instances; the lazily built properties below start from
        /// them and swap in the UI element's colours.
        /// </summary>
        private static readonly TelvarenDrawingFormat __defaultCaptionDrawingFormat =
            new TelvarenDrawingFormat(
                new TelvarenStringFormat(
                    TelvarenHorizontalAlignment.Left, 
                    TelvarenVerticalAlignment.Middle, 
                    TelvarenStringFormatFlags.None), 

                TelvarenFonts.SansSerifBold3, 
                new TelvarenColor(253, 253, 207), 
                TelvarenColors.DimGray);

        private static readonly TelvarenDrawingFormat __defaultDisabledCaptionDrawingFormat =
            new TelvarenDrawingFormat(
                new TelvarenStringFormat(
                    TelvarenHorizontalAlignment.Left, 
                    TelvarenVerticalAlignment.Middle, 
                    TelvarenStringFormatFlags.None), 
                
                TelvarenFonts.SansSerifBold3, 
                TelvarenColors.LightGray, 
                TelvarenColors.DimGray);

        /// <summary>
        /// Decoration given to the caption text only when a value view sits beside it.
        /// </summary>
        private static readonly TelvarenDecoration CaptionTextDecoration = 
            new TelvarenDecoration(true, TelvarenColors.Empty, 0);

        /// <summary>
        /// Used for a caption that stands alone with no value view.
        /// </summary>
        private static readonly TelvarenDrawingFormat __defaultLabelDrawingFormat =
            new TelvarenDrawingFormat(
                new TelvarenStringFormat(
                    TelvarenHorizontalAlignment.Left,
                    TelvarenVerticalAlignment.Middle,
                    TelvarenStringFormatFlags.None),

                TelvarenFonts.SansSerif4,
                new TelvarenColor(235, 232, 107),
                new TelvarenColor(54, 54, 54));

        private static readonly TelvarenDrawingFormat __defaultEditableControlDrawingFormat =
            new TelvarenDrawingFormat(
                new TelvarenStringFormat(
                    TelvarenHorizontalAlignment.Left, 
                    TelvarenVerticalAlignment.Middle, 
                    TelvarenStringFormatFlags.None), 
                
                TelvarenFonts.SansSerifBold3, 
                new TelvarenColor(0, 0, 0), 
                new TelvarenColor(219, 220, 202));

        private static readonly TelvarenDrawingFormat __defaultDisabledControlDrawingFormat =
            new TelvarenDrawingFormat(
                new TelvarenStringFormat(
                    TelvarenHorizontalAlignment.Left, 
                    TelvarenVerticalAlignment.Middle, 
                    TelvarenStringFormatFlags.None), 
                
                TelvarenFonts.SansSerifBold3, 
                TelvarenColors.Black, 
                TelvarenColors.DimGray);

        private static readonly TelvarenDrawingFormat __defaultSelectedControlDrawingFormat =
            new TelvarenDrawingFormat(
                new TelvarenStringFormat(
                    TelvarenHorizontalAlignment.Left,
                    TelvarenVerticalAlignment.Middle,
                    TelvarenStringFormatFlags.None),

                TelvarenFonts.SansSerifBold3,
                TelvarenColors.Black,
                TelvarenColors.White);

        private static readonly TelvarenDrawingFormat __defaultReadOnlyControlDrawingFormat =
            new TelvarenDrawingFormat(
                new TelvarenStringFormat(
                    TelvarenHorizontalAlignment.Left, 
                    TelvarenVerticalAlignment.Middle, 
                    TelvarenStringFormatFlags.None), 
                
                TelvarenFonts.SansSerifBold3, 
                new TelvarenColor(0, 0, 0), 
                TelvarenColors.DimGray);

        #endregion

        #region Construction

        /// <summary>
        /// The caption and label borders are built the same way, and each call returns a new
        /// instance, so no two views share a border object.
        /// </summary>
        private static TelvarenBorder CreateCaptionBorder()
        {
            return new TelvarenBorder(TelvarenBorderShape.None, TelvarenBorderEffect.None, 0, 0, 20, false);
        }

        private static TelvarenBorder CreateLabelBorder()
        {
            return new TelvarenBorder(TelvarenBorderShape.None, TelvarenBorderEffect.None, 0, 0, 20, false);
        }

        /// <summary>
        /// The beveled, chiseled border that RecreateViews gives a button value view; it is public,
        /// unlike the other border helpers.
        /// </summary>
        public static TelvarenBorder CreateButtonBorder()
        {
            return new TelvarenBorder(TelvarenBorderShape.ChiseledRectangle, TelvarenBorderEffect.Beveled, 8, 0, 5, true);
        }

        private static TelvarenBorder CreateValueBorder()
        {
            return new TelvarenBorder(TelvarenBorderShape.None, TelvarenBorderEffect.None, 0, 0, 0, false);
        }

        /// <summary>
        /// Reading ReadOnlyControlDrawingFormat here builds and caches it from the UI element's
        /// Foreground2/Background2 as they are at this point, and later changes to them do not
        /// reach that cached format.
        /// </summary>
        public TelvarenPropertyView(ITelvarenNamedItem name)
            : base(name)
        {
            this.DrawingFormat = this.ReadOnlyControlDrawingFormat;
            this.DisabledDrawingFormat = this.DisabledControlDrawingFormat;
            this.SelectedDrawingFormat = this.SelectedControlDrawingFormat;
            this.Margin = new TelvarenThickness(0, 0, 0, 4);

            // Keeps any brush already set; only a null one is replaced with DimGray.
            if (this.BackBrush == null)
            {
                this.BackBrush = TelvarenBrushes.DimGray;
            }

            // These three changes alter which sub-views exist or their text. They only mark the
            // views stale and request a redraw, and InternalDraw does the rebuild.
            this.UIElement.IsReadOnlyProperty.ValueChanged += this.InvalidateViews;
            this.UIElement.CaptionProperty.ValueChanged += this.InvalidateViews;
            this.UIElement.InternalCaptionProperty.ValueChanged += this.InvalidateViews;

            // A caption width change keeps the sub-views and only re-splits the bounds.
            this.UIElement.CaptionWidthProperty.ValueChanged += this.AdjustSize;
        }

        public TelvarenPropertyView()
            : this(null)
        {
        }

        #endregion

        #region Overrides of TelvarenUIElement

        /// <summary>
        /// The UIElement cast below relies on this override returning a TelvarenUIPropertyView.
        /// </summary>
        protected override TelvarenUIElement CreateUIElement()
        {
            return new TelvarenUIPropertyView();
        }

        internal new TelvarenUIPropertyView UIElement
        {
            get
            {
                return (TelvarenUIPropertyView)base.UIElement;
            }
        }

        #endregion

        #region Drawing Formats

        /// <summary>
        /// Built once on first read from the default plus UIElement.Foreground/Background when they
        /// are not empty. After that the cached format is returned as is, so later colour changes
        /// do not reach it.
        /// </summary>
        private TelvarenDrawingFormat CaptionDrawingFormat
        {
            get
            {
                if (_captionDrawingFormat == null)
                {
                    _captionDrawingFormat = __defaultCaptionDrawingFormat;

                    if (!this.UIElement.Foreground.IsEmpty)
                    {
                        _captionDrawingFormat = TelvarenDrawingFormat.ChangeForeground(_captionDrawingFormat, this.UIElement.Foreground);
                    }

                    if (!this.UIElement.Background.IsEmpty)
                    {
                        _captionDrawingFormat = TelvarenDrawingFormat.ChangeBackground(_captionDrawingFormat, this.UIElement.Background);
                    }
                }

                return _captionDrawingFormat;
            }
        }

        private TelvarenDrawingFormat LabelDrawingFormat
        {
            get
            {
                if (_labelDrawingFormat == null)
                {
                    _labelDrawingFormat = __defaultLabelDrawingFormat;

                    if (!this.UIElement.Foreground.IsEmpty)
                    {
                        _labelDrawingFormat = TelvarenDrawingFormat.ChangeForeground(_labelDrawingFormat, this.UIElement.Foreground);
                    }

                    if (!this.UIElement.Background.IsEmpty)
                    {
                        _labelDrawingFormat = TelvarenDrawingFormat.ChangeBackground(_labelDrawingFormat, this.UIElement.Background);
                    }
                }

                return _labelDrawingFormat;
            }
        }

        /// <summary>
        /// The editable and read-only control formats take Foreground2/Background2 instead of
        /// Foreground/Background, so values can be coloured apart from captions.
        /// </summary>
        private TelvarenDrawingFormat EditableControlDrawingFormat
        {
            get
            {
                if (_editableControlDrawingFormat == null)
                {
                    _editableControlDrawingFormat = __defaultEditableControlDrawingFormat;

                    if (!this.UIElement.Foreground2.IsEmpty)
                    {
                        _editableControlDrawingFormat = TelvarenDrawingFormat.ChangeForeground(_editableControlDrawingFormat, this.UIElement.Foreground2);
                    }

                    if (!this.UIElement.Background2.IsEmpty)
                    {
                        _editableControlDrawingFormat = TelvarenDrawingFormat.ChangeBackground(_editableControlDrawingFormat, this.UIElement.Background2);
                    }
                }

                return _editableControlDrawingFormat;
            }
        }

        /// <summary>
        /// The disabled and selected formats take no colour overrides; they cache the static
        /// defaults unchanged.
        /// </summary>
        private TelvarenDrawingFormat DisabledControlDrawingFormat
        {
            get
            {
                if (_disabledControlDrawingFormat == null)
                {
                    _disabledControlDrawingFormat = __defaultDisabledControlDrawingFormat;
                }

                return _disabledControlDrawingFormat;
            }
        }

        private TelvarenDrawingFormat SelectedControlDrawingFormat
        {
            get
            {
                if (_selectedControlDrawingFormat == null)
                {
                    _selectedControlDrawingFormat = __defaultSelectedControlDrawingFormat;
                }

                return _selectedControlDrawingFormat;
            }
        }

        private TelvarenDrawingFormat ReadOnlyControlDrawingFormat
        {
            get
            {
                if (_readOnlyControlDrawingFormat == null)
                {
                    _readOnlyControlDrawingFormat = __defaultReadOnlyControlDrawingFormat;

                    if (!this.UIElement.Foreground2.IsEmpty)
                    {
                        _readOnlyControlDrawingFormat = TelvarenDrawingFormat.ChangeForeground(_readOnlyControlDrawingFormat, this.UIElement.Foreground2);
                    }

                    if (!this.UIElement.Background2.IsEmpty)
                    {
                        _readOnlyControlDrawingFormat = TelvarenDrawingFormat.ChangeBackground(_readOnlyControlDrawingFormat, this.UIElement.Background2);
                    }
                }

                return _readOnlyControlDrawingFormat;
            }
        }

        #endregion

        #region Hit Testing and Input Handling

        /// <summary>
        /// Any point inside ClientBounds hits this view itself, never the caption or value
        /// sub-view, and points outside return null.
        /// </summary>
        public override ITelvarenView HitTest(TelvarenVector2F location)
        {
            if (this.ClientBounds.Contains(location))
            {
                return this;
            }

            return null;
        }

        #endregion

        #region Reflection

        /// <summary>
        /// Gets the properties of the <see cref="TelvarenPropertyView"/>: the base class's 
        /// properties combined with the descriptors of this view.
        /// </summary>
        /// <returns>A collection of property descriptors of the view.</returns>
        /// <seealso cref="T:System.ComponentModel.PropertyDescriptor"/>
        /// <seealso cref="T:System.ComponentModel.PropertyDescriptorCollection"/>
        public override PropertyDescriptorCollection GetProperties()
        {
            // The collection is static: it is built once, from the base properties seen on the
            // first call, and then shared by every instance.
            if (__properties == null)
            {
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), TelvarenPropertyView.__propertyDescriptors);
            }

            return __properties;
        }

        /// <summary>
        /// Defaults are null for Caption and InternalCaption, 50 for CaptionWidth (percent of the
        /// width given to the caption) and false for IsReadOnly.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors =
            new TelvarenPropertyDescriptor[]
                                     {
                                        new TelvarenPropertyDescriptor<TelvarenPropertyView,string>(
                                            "Caption", 
                                            obj => obj.UIElement.CaptionProperty, 
                                            null),

                                        new TelvarenPropertyDescriptor<TelvarenPropertyView,string>(
                                            "InternalCaption", 
                                            obj => obj.UIElement.InternalCaptionProperty, 
                                            null),

                                        new TelvarenPropertyDescriptor<TelvarenPropertyView,float>(
                                            "CaptionWidth", 
                                            obj => obj.UIElement.CaptionWidthProperty, 
                                            50),

                                        new TelvarenPropertyDescriptor<TelvarenPropertyView,bool>(
                                            "IsReadOnly", 
                                            obj => obj.UIElement.IsReadOnlyProperty, 
                                            false),
                                     };

        private static TelvarenPropertyDescriptorCollection __properties;

        #endregion

        #region Overrides of TelvarenView
        #region Binding

        protected override void OnBindingChanged(object sender, EventArgs e)
        {
            base.OnBindingChanged(sender, e);

            // Rebuilds at once instead of waiting for the next draw, except while the view is
            // being disposed.
            if (!this.IsDisposing)
            {
                this.RecreateViews();
            }
        }

        #endregion
        #region Misc

        public string Caption
        {
            get
            {
                return this.UIElement.Caption;
            }

            set
            {
                this.UIElement.Caption = value;
            }
        }

        public string InternalCaption
        {
            get
            {
                return this.UIElement.InternalCaption;
            }

            set
            {
                this.UIElement.InternalCaption = value;
            }
        }

        /// <summary>
        /// Percentage of the width given to the caption; AdjustSize clamps it to 0–100.
        /// </summary>
        public float CaptionWidth
        {
            get
            {
                return this.UIElement.CaptionWidth;
            }

            set
            {
                this.UIElement.CaptionWidth = value;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this.UIElement.IsReadOnly;
            }

            set
            {
                this.UIElement.IsReadOnly = value;
            }
        }
        #endregion
        #region Drawing

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // _viewsValid starts false, so the first draw always builds the sub-views; after that
            // only InvalidateViews clears it.
            if (!_viewsValid)
            {
                _viewsValid = true;
                this.RecreateViews();
            }

            TelvarenRectangleF fillBounds;

            // When both sub-views exist, only the caption area is filled; otherwise the whole
            // client area is.
            if (_valueView != null && _captionView != null)
            {
                fillBounds = _captionView.ClientBounds;
            }
            else
            {
                fillBounds = this.ClientBounds;
            }

            this.FillBackground(surface, fillBounds);

            this.DrawViews(surface);
        }

        protected override void PaintViewBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
        {
            // When both sub-views exist, a request reaching outside the caption area is first
            // painted in full by the container's ITelvarenPaintBackgroundService, then cut to its
            // caption part for the base call. For example, caption (0,0,50,20) with sourceOffset
            // (10,0) becomes (-10,0,50,20). A request for (30,0,40,20) is not contained, so the
            // service paints all of it and the base paints (30,0,10,20).
            if (_valueView != null && _captionView != null)
            {
                var captionBounds = _captionView.ClientBounds;
                // Shifts the caption bounds by sourceOffset into the same coordinate space as
                // bounds before the containment test.
                captionBounds.Location -= sourceOffset;

                if (!captionBounds.Contains(bounds))
                {
                    var services = this.Container as ITelvarenServiceProvider;

                    if (services != null)
                    {
                        var paintService = (ITelvarenPaintBackgroundService)services.GetService(typeof(ITelvarenPaintBackgroundService));

                        // first do the background beyond the valuesview bounds
                        paintService.PaintBackground(bounds, sourceOffset, surface);
                    }

                    // now reduce bounds so that the stuff below only call for the portion of the caption bounds
                    bounds = TelvarenRectangleF.Intersect(bounds, captionBounds);
                }
            }

            base.PaintViewBackground(bounds, sourceOffset, surface);
        }
        #endregion
        #endregion

        #region Private

        private void InvalidateViews(object sender, EventArgs e)
        {
            // Only marks the views stale, so several changes before a draw lead to a single
            // rebuild in InternalDraw.
            _viewsValid = false;
            this.OnInvalidated();
        }

        private void RecreateViews()
        {
            // The clear, rebuild and layout happen inside BeginUpdate/EndUpdate, and the finally
            // block runs EndUpdate on the early return too.
            this.BeginUpdate();

            try
            {
                this.ClearViews();

                // Reset before rebuilding so that AdjustSize and drawing never use the views that
                // ClearViews just removed.
                _valueView = null;
                _captionView = null;

                var caption = this.Caption;

                if (this.ContentBinding != null)
                {
                    var dynamicValue = this.ContentBinding.Source;

                    if (dynamicValue != null)
                    {
                        // Caption falls back to the value's DisplayName only when it is null. An
                        // empty Caption stays empty and gives no caption view.
                        if (caption == null)
                        {
                            caption = dynamicValue.DisplayName;
                        }

                        // The value view is made from the bound value with this view's read-only
                        // flag and marked Secured.
                        _valueView = TelvarenView.CreateNew(dynamicValue, this.IsReadOnly, this);

                        if (_valueView != null)
                        {
                            _valueView.Secured = true;

                            if (_valueView is TelvarenButtonView)
                            {
                                // A button value is not kept when either this view or the value is
                                // read-only: the button and this property view are disposed and
                                // nothing more is built.
                                if (this.IsReadOnly || dynamicValue.IsReadOnly)
                                {
                                    ((IDisposable)_valueView).Dispose();
                                    _valueView = null;
                                    this.Dispose();

                                    return;
                                }

                                ((TelvarenView)_valueView).Border = CreateButtonBorder();
                                ((TelvarenView)_valueView).DrawingFormat = this.EditableControlDrawingFormat;
                            }
                            else if (_valueView is TelvarenEditableTextView)
                            {
                                ((TelvarenView)_valueView).DrawingFormat = this.EditableControlDrawingFormat;
                            }
                        }
                    }
                }
                else if (this.Content != null)
                {
                    // Without a binding, the value view comes from Content alone, with no
                    // read-only flag and no format changes.
                    _valueView = TelvarenView.CreateNew(this.Content);
                    this.AddView(_valueView);
                }

                // InternalCaption becomes the text of a button or checkbox value view; for other
                // view types it is ignored.
                if (this.InternalCaption != null)
                {
                    if (_valueView is TelvarenButtonView)
                    {
                        ((TelvarenButtonView)_valueView).Text = this.InternalCaption;
                    }
                    else if (_valueView is TelvarenCheckBoxView)
                    {
                        ((TelvarenCheckBoxView)_valueView).Text = this.InternalCaption;
                    }
                }

                var valueViewBase = _valueView as TelvarenView;
                if (valueViewBase != null)
                {
                    // MinHeight only grows to fit the value view and never shrinks on a rebuild.
                    if (valueViewBase.MinHeight > this.MinHeight)
                    {
                        this.MinHeight = valueViewBase.MinHeight;
                    }

                    valueViewBase.Height = this.Height;

                    // This is an exact type check, so subclasses of TelvarenIconView do not get
                    // the content alignments.
                    if (valueViewBase.GetType() == typeof(TelvarenIconView))
                    {
                        ((TelvarenIconView)valueViewBase).HorizontalIconAlignment = this.UIElement.HorizontalContentAlignmentProperty.Value;
                        ((TelvarenIconView)valueViewBase).VerticalIconAlignment = this.UIElement.VerticalContentAlignmentProperty.Value;
                    }
                }

                var graphView = _valueView as TelvarenGraphView;
                if (graphView != null)
                {
                    // A graph view shows the Caption property itself, not the DisplayName
                    // fallback, and clearing caption means no separate caption view is made.
                    graphView.Caption = this.Caption;
                    caption = null;

                    if (!this.UIElement.Foreground.IsEmpty)
                    {
                        graphView.Foreground = this.UIElement.Foreground;
                    }

                    if (!this.UIElement.Background.IsEmpty)
                    {
                        graphView.Background = this.UIElement.Background;
                    }
                }

                var imageView = _valueView as TelvarenImageView;
                if (imageView != null)
                {
                    // Image views get an empty background and fit-to-bounds zoom.
                    imageView.Background = TelvarenColors.Empty;
                    imageView.ZoomMode = TelvarenZoomMode.AnyToFit;                    
                }

                // Null and empty captions both skip the caption view.
                if (caption != null && caption.Length > 0)
                {
                    _captionView = new TelvarenTextView(null);
                    _captionView.Content = caption;

                    // Standing alone, the caption uses the label style and this view's disabled
                    // format. Beside a value view it uses the caption style, its own disabled
                    // default and the decoration.
                    if (_valueView == null)
                    {
                        _captionView.DrawingFormat = this.LabelDrawingFormat;
                        _captionView.DisabledDrawingFormat = this.DisabledDrawingFormat;
                        _captionView.Border = CreateLabelBorder();
                    }
                    else
                    {
                        _captionView.DrawingFormat = this.CaptionDrawingFormat;
                        _captionView.DisabledDrawingFormat = __defaultDisabledCaptionDrawingFormat;
                        _captionView.TextDecoration = CaptionTextDecoration;
                        _captionView.Border = CreateCaptionBorder();
                    }
                    
                    _captionView.HorizontalContentAlignment = this.UIElement.HorizontalContentAlignmentProperty.Value;

                    _captionView.VerticalContentAlignment = this.UIElement.VerticalContentAlignmentProperty.Value;


                    this.AddView(_captionView);
                }
                // Lays out the new views at once instead of waiting for a bounds change.
                this.AdjustSize(null, null);
            }
            finally
            {
                this.EndUpdate();
            }
        }

        private void AdjustSize(object sender, EventArgs e)
        {
            if (_captionView != null)
            {
                if (_valueView != null)
                {
                    // CaptionWidth is a percentage clamped to 0–100. Width 200 with CaptionWidth
                    // 30 gives a caption 60 wide at X and a value 140 wide at X+60; 150 clamps to
                    // 100 and leaves the value view 0 wide.
                    var ratio = this.CaptionWidth;

                    if (ratio < 0)
                    {
                        ratio = 0;
                    }
                    else if (ratio > 100)
                    {
                        ratio = 100;
                    }

                    var captionWidth = this.ClientBounds.SizeX * ratio / 100;
                    var valueWidth = this.ClientBounds.SizeX - captionWidth;

                    _captionView.ClientBounds = 
                        new TelvarenRectangleF(this.ClientBounds.X, this.ClientBounds.Y, captionWidth, this.ClientBounds.SizeY);

                    _valueView.ClientBounds = new 
                        TelvarenRectangleF(this.ClientBounds.X + captionWidth, this.ClientBounds.Y, valueWidth, this.ClientBounds.SizeY);
                }
                else
                {
                    // A caption with no value view takes the whole client area.
                    _captionView.ClientBounds = this.ClientBounds;
                }
            }
            else if (_valueView != null)
            {
                // A value view with no caption also takes the whole area: a TelvarenView is placed
                // through PositionView, and any other view gets ClientBounds directly.
                if (_valueView is TelvarenView)
                {
                    ((TelvarenView)_valueView).PositionView(this.ClientBounds);
                }
                else
                {
                    _valueView.ClientBounds = this.ClientBounds;
                }
            }
        }

        protected override void OnClientBoundsChanged()
        {
            // The sub-views are laid out before the base handling runs.
            this.AdjustSize(null, null);

            base.OnClientBoundsChanged();
        }

        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
            // do not position the views here -- we will draw them using nonstandard locations,
            // from the caption view's point of view
        }

        #endregion

        #region Fields
        /// <summary>
        /// RecreateViews rebuilds both fields, and each is null when that part of the row is
        /// absent.
        /// </summary>
        private TelvarenTextView _captionView;
        private ITelvarenView _valueView;
        #endregion

        /// <summary>
        /// False means the sub-views must be rebuilt on the next draw.
        /// </summary>
        private bool _viewsValid;

        #region Dynamic Drawing Formats

        /// <summary>
        /// Per-instance format caches, null until their property is first read and then kept.
        /// </summary>
        private TelvarenDrawingFormat _captionDrawingFormat;

        private TelvarenDrawingFormat _labelDrawingFormat;

        private TelvarenDrawingFormat _editableControlDrawingFormat;

        private TelvarenDrawingFormat _disabledControlDrawingFormat;

        private TelvarenDrawingFormat _selectedControlDrawingFormat;

        private TelvarenDrawingFormat _readOnlyControlDrawingFormat;
        #endregion
    }
}
