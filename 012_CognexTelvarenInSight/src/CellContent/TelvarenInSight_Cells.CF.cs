using System;
using System.Collections.Generic;
using System.Drawing;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Extensions;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.InSight.CellContent;
using Cognex.Telvaren.Internal;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Properties;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.CellContent
{
    #region TelvarenInSightCell

    /// <summary>
    /// Base class for implementing a type-specific behavior for an In-Sight cell
    /// </summary>
    class TelvarenInSightCellContent : TelvarenDynamicValueComputed, ITelvarenServiceProvider, ITelvarenViewService, ITelvarenIconService, ITelvarenDynamicValueProvider
    {
        #region Private data

        /// <summary>
        /// The cell to which this content is bound
        /// </summary>
        private readonly TelvarenInSightCell _cell;

        /// <summary>
        /// Holds the In-Sight result
        /// </summary>
        protected readonly ITelvarenDynamicValue<SolmetorCell> SolmetorCellProperty;

        /// <summary>
        /// Holds the In-Sight result's tag list
        /// </summary>
        protected readonly ITelvarenDynamicValue<SolmetorCellTag> CellTagProperty;

        /// <summary>
        /// Indicates if the cell's type is read-only
        /// </summary>
        protected readonly TelvarenDynamicValue<bool> ResultsAreReadOnly;

        /// <summary>
        /// The type of this cell's result
        /// </summary>
        private readonly Type _resultType;

        /// <summary>
        /// True when OnValueChanged is processing programmatic updates
        /// </summary>
        private bool _updatingResult;

        /// <summary>
        /// List of views bound to the In-Sight cell
        /// </summary>
        private List<ITelvarenView> _views;

        /// <summary>
        /// Holds the value
        /// </summary>
        /// <remarks>
        /// This overloads the value held in TelvarenDynamicValueComputed. That base class
        /// calls InternalGetValue to get the value and then that value is cached, but
        /// we don't recompute the In-Sight value except when OnValueChanged is called
        /// so we can just get away with having the value stored and returning it.
        /// </remarks>
        private object _value;

        /// <summary>
        /// The cells Writable state
        /// </summary>
        /// <remarks>
        /// This dynamic value gets updated prior to OnValueChanged being called
        /// </remarks>
        public readonly ITelvarenDynamicValue<bool> IsWritableProperty;

        /// <summary>
        /// The cells output text
        /// </summary>
        /// <remarks>
        /// This dynamic value gets updated prior to OnValueChanged being called
        /// </remarks>
        public readonly ITelvarenDynamicValue<string> TextProperty;

        /// <summary>
        /// Drawing format for the cell
        /// </summary>
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> DrawingFormatProperty;

        /// <summary>
        /// Drawing format for the cell from attributes, based on Selected state
        /// </summary>
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> SelectedDrawingFormatProperty;

        /// <summary>
        /// Drawing format for the cell from attributes, based on Disabled state
        /// </summary>
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> DisabledDrawingFormatProperty;

        /// <summary>
        /// String format object which indicates the default string format should be used
        /// </summary>
        protected static TelvarenStringFormat __useDefaultFormat =
            new TelvarenStringFormat((TelvarenHorizontalAlignment)(-1), (TelvarenVerticalAlignment)(-1));

        /// <summary>
        /// The default drawing format
        /// </summary>
        protected static readonly ITelvarenDrawingFormat DefaultDrawingFormat =
            new TelvarenDrawingFormat(__useDefaultFormat, TelvarenFonts.SansSerif1, TelvarenColors.DarkBlue, TelvarenColors.Empty);

        #endregion

        #region Defines

        /// <summary>
        /// Array of view options
        /// </summary>
        internal static readonly ITelvarenNamedItem[] __availableViews = { new TelvarenNamedItem("View", "View") };

        /// <summary>
        /// Holds the icons that are used for Cells
        /// </summary>
        private static readonly Dictionary<Type, ITelvarenImage> __iconCache = new Dictionary<Type, ITelvarenImage>();
        static TelvarenInSightCellContent()
        {
            // The cache is keyed by the exact cell result type. Several types share one bitmap,
            // such as the Dialog and EditComposite images.
            __iconCache.Add(typeof (SolmetorCellString), TelvarenImage.CacheBitmap(Properties.Resources.Dialog));
            __iconCache.Add(typeof (SolmetorCellDialog), TelvarenImage.CacheBitmap(Properties.Resources.Dialog));
            __iconCache.Add(typeof(SolmetorCellEditFloat), TelvarenImage.CacheBitmap(Properties.Resources.EditNum));
            __iconCache.Add(typeof(SolmetorCellEditInt), TelvarenImage.CacheBitmap(Properties.Resources.EditNum));
            __iconCache.Add(typeof(SolmetorCellEditString), TelvarenImage.CacheBitmap(Properties.Resources.EditString));
            __iconCache.Add(typeof(SolmetorCellEditAnnulus), TelvarenImage.CacheBitmap(Properties.Resources.EditAnnulus));
            __iconCache.Add(typeof(SolmetorCellEditCircle), TelvarenImage.CacheBitmap(Properties.Resources.EditCircle));
            __iconCache.Add(typeof(SolmetorCellEditComposite), TelvarenImage.CacheBitmap(Properties.Resources.EditComposite));
            __iconCache.Add(typeof(SolmetorCellEditLine), TelvarenImage.CacheBitmap(Properties.Resources.EditLine));
            __iconCache.Add(typeof(SolmetorCellEditMultiGraphics), TelvarenImage.CacheBitmap(Properties.Resources.EditMultiGraphics));
            __iconCache.Add(typeof(SolmetorCellEditPoint), TelvarenImage.CacheBitmap(Properties.Resources.EditPoint));
            __iconCache.Add(typeof(SolmetorCellEditPolygon), TelvarenImage.CacheBitmap(Properties.Resources.EditPolygon));
            __iconCache.Add(typeof(SolmetorCellEditRegion), TelvarenImage.CacheBitmap(Properties.Resources.EditRegion));
            __iconCache.Add(typeof(SolmetorCellListBox), TelvarenImage.CacheBitmap(Properties.Resources.ListBox));
            __iconCache.Add(typeof(SolmetorCellWizard), TelvarenImage.CacheBitmap(Properties.Resources.Wizard));
            __iconCache.Add(typeof(SolmetorCellEditPolylinePath), TelvarenImage.CacheBitmap(Properties.Resources.EditComposite));
            __iconCache.Add(typeof(SolmetorCellEditMaskedRegion), TelvarenImage.CacheBitmap(Properties.Resources.EditComposite));
            __iconCache.Add(typeof(SolmetorCellOcrMaxAutoTune), TelvarenImage.CacheBitmap(Properties.Resources.Dialog));
        }

        #endregion
        
        #region Constructor

        /// <summary>
        /// Internal constructor for a TelvarenInSightCellContent object
        /// </summary>
        internal TelvarenInSightCellContent(TelvarenInSightCell cell)
        {
            _cell = cell;

            SolmetorCellProperty = _cell.GetDynamicValue<SolmetorCell>("SolmetorCell");
            CellTagProperty = _cell.GetDynamicValue<SolmetorCellTag>("CellTag");
            ResultsAreReadOnly = new TelvarenDynamicValue<bool>();
            IsWritableProperty = new TelvarenDynamicValue<bool>();
            TextProperty = new TelvarenDynamicValue<string>();
            SelectedDrawingFormatProperty = new TelvarenDynamicValue<ITelvarenDrawingFormat>();
            DisabledDrawingFormatProperty = new TelvarenDynamicValue<ITelvarenDrawingFormat>();
            DrawingFormatProperty = new TelvarenDynamicValue<ITelvarenDrawingFormat>();

            // Cache results type, this is the base type used for icons
            _resultType = SolmetorCellProperty.Value.GetType();

            // Update our content object and raises ValueChanged
            this.InputChanged(SolmetorCellProperty, EventArgs.Empty);

            // If the cell's tag changes, update the drawing attributes
            CellTagProperty.ValueChanged += CellTagPropertyOnValueChanged;
            // The drawing formats are built once here because the tag handler only fires on later
            // tag changes.
            UpdateDrawingFormats();
        }

        #endregion

        /// <summary>
        /// Raised when this object is disposed
        /// </summary>
        public event EventHandler Disposed;

        private void CellTagPropertyOnValueChanged(object sender, EventArgs eventArgs)
        {
            UpdateDrawingFormats();
        }

        #region Public properties on TelvarenInSightCell

        /// <summary>
        /// Returns the In-Sight cell associated with this renderer
        /// </summary>
        protected internal TelvarenInSightCell Cell
        {
            get { return _cell; }
        }

        /// <summary>
        /// Access the In-Sight object
        /// </summary>
        protected internal SolmetorInSight InSight
        {
            get { return _cell.InSight; }
        }

        #endregion

        #region Generic overrides

        /// <summary>
        /// Gets the display name for the In-Sight object
        /// </summary>
        public sealed override string DisplayName
        {
            get
            {
                // A symbolic tag takes precedence over the base name, with underscores shown as
                // spaces; for example, "Part_Count" becomes "Part Count".
                if (SolmetorCellProperty.Value.SymbolicTag != null)
                {
                    return SolmetorCellProperty.Value.SymbolicTag.Replace('_', ' ');
                }

                return base.DisplayName;
            }
        }

        /// <summary>
        /// Cleans up the object
        /// </summary>
        public override void Dispose()
        {
            CellTagProperty.ValueChanged -= CellTagPropertyOnValueChanged;

            // Remove our views before we raise our disposing event because if we don't the
            // view is going to grab onto a property and leak it's value after the
            // ITelvarenAnnotationProvider has been disposed.
            if (_views != null)
            {
                // Each view is unsubscribed before it is disposed, so View_Disposed does not
                // remove items from _views while it is being walked. The array copy keeps the loop
                // stable even if Dispose touches the list.
                foreach (ITelvarenView view in _views.ToArray())
                {
                    view.Disposed -= View_Disposed;
                    view.Dispose();
                }

                _views.Clear();
            }

            // The base is disposed only after the views are released, so no view still holds one
            // of its properties.
            base.Dispose();

            // The handler is copied to a local first, so a subscriber removed between the null
            // test and the call cannot cause a null invocation.
            EventHandler disposing = Disposed;
            if (disposing != null)
            {
                disposing(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the text for the input cell
        /// </summary>
        public string Text { get { return TextProperty.Value; } }

        /// <summary>
        /// Returns the cell's displayed text formatted string.
        /// </summary>
        /// <returns>Formatted string to display</returns>
        public override string ToString()
        {
            // A cell in error always shows "#ERR" in place of its own text.
            if (SolmetorCellProperty.Value.Error)
            {
                return "#ERR";
            }

            return SolmetorCellProperty.Value.Text;
        }

        /// <summary>
        /// Gets the values from the InSight cells.
        /// </summary>
        /// <returns>The cell value.</returns>
        protected sealed override object InternalGetValue()
        {
            return _value;
        }

        /// <summary>
        /// Unreachable code.
        /// </summary>
        protected override void InternalSetValue(object value)
        {
            // The base class' SetValue() checks to see if the input value is of
            // a legal type and calls InternalSetValue only if the value is legal.
            // Our computed properties() always implement DynamicChangedType which 
            // ensures that we can never have a legal value type. This means we never 
            // hit this InternalSetValue
            throw new InvalidOperationException("The cell's value is read-only");
        }

        /// <summary>
        /// Returns true if the cell's contents are writable
        /// </summary>
        public sealed override bool IsReadOnly
        {
            get
            {
                // The cell is read-only if its type forbids writing, if no In-Sight object exists,
                // or if the access level is neither User nor Configure.
                bool readOnly = this.CellTypeIsReadOnly ||
                  this.InSight == null ||
                  ((this.InSight.Access != SolmetorInSightSecurityAccess.User) &&
                   (this.InSight.Access != SolmetorInSightSecurityAccess.Configure));

                // An enabled cell marked EditOnly is forced to read-only, even when the type and
                // access level would allow writing.
                if (!readOnly && this.SolmetorCellProperty.Value.Enabled &&
                  this.SolmetorCellProperty.Value.ProtectionState == SolmetorCellIPProtection.EditOnly)
                {
                    readOnly = true;
                }

                return readOnly;
            }
        }

        /// <summary>
        /// Determines if the cell's type is read-only. Defaults to true.
        /// </summary>
        protected virtual bool CellTypeIsReadOnly
        {
            get
            {
                return true;
            }
        }

        public bool SupportsAuthorization
        {
            get
            {
                return SolmetorCellProperty.Value.SupportsAuthorization;
            }
        }

        /// <summary>
        /// Returns true if the In-Sight addin is processing programmatic updates, in which
        /// case the Dynamic Value that is loaded with the cell's content should ignore
        /// programmatic intervention
        /// </summary>
        protected bool UpdatingResult { get { return _updatingResult; } }

        /// <summary>
        /// Returns true if the cell's contents are writable
        /// </summary>
        public sealed override bool IsWritable { get { return IsWritableProperty.Value; } }

        /// <summary>
        /// Handles the event raised when the input changes.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        protected override void InputChanged(object sender, EventArgs e)
        {
            // If the cell is about to change type, we shut down this object, because this
            // In-Sight cell is about to be disposed off, and the In-Sight nuker object will 
            // create a new one.
            if (SolmetorCellProperty.Value.GetType() != _resultType)
            {
                // A cell whose result changes type is disposed here, and the return stops the rest
                // of the method from writing into properties that were just torn down. The
                // replacement content object is created elsewhere.
                Dispose();
                return;
            }

            // The flag stays set until the end of this method, so every derived value written
            // below sees a programmatic update rather than an operator edit.
            _updatingResult = true; // Turn off dynamic changed processing

            // Cache these now because InternalGetValue and IsReadOnly use it
            TextProperty.Value = ToString();
            // IsWritable reads this cached value, not the live cell, so it must be written before
            // ComputeValue and OnValueChanged run. Writable needs all three: IsReadOnly false,
            // ResultsAreReadOnly false, and the cell Enabled.
            IsWritableProperty.Value = !IsReadOnly && !ResultsAreReadOnly.Value &&
              SolmetorCellProperty.Value.Enabled;

            object value = ComputeValue();
            // ValueChanged is raised only when the computed value really differs. Equals also
            // covers null on either side, so the first non-null value always counts as a change.
            if (!Equals(value, _value))
            {
                _value = value;
                OnValueChanged();
            }

            _updatingResult = false;
        }

        /// <summary>
        /// Computes the value
        /// </summary>
        /// <returns>The value to show for the cell</returns>
        protected virtual object ComputeValue()
        {
            return ToString();
        }

        /// <summary>
        /// Gets the type of contents that this cell has
        /// </summary>
        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        /// <summary>
        /// Returns the In-Sight object's drawing attributes
        /// </summary>
        public ITelvarenDrawingFormat DrawingFormat
        {
            get { return DrawingFormatProperty.Value; }
        }

        /// <summary>
        /// Returns the In-Sight object's drawing attributes based on current
        /// Selected state of the cell
        /// </summary>
        public ITelvarenDrawingFormat SelectedDrawingFormat
        {
            get { return SelectedDrawingFormatProperty.Value; }
        }

        /// <summary>
        /// Returns the In-Sight object's drawing attributes based on current
        /// Disabled state of the cell
        /// </summary>
        public ITelvarenDrawingFormat DisabledDrawingFormat
        {
            get { return DisabledDrawingFormatProperty.Value; }
        }

        /// <summary>
        /// Updates the selected and disabled drawing attributes on our drawing format change
        /// </summary>
        protected void UpdateDrawingFormats()
        {
            ITelvarenDrawingFormat cellFormat = CreateDrawingFormat();

            DrawingFormatProperty.Value = cellFormat;

            // The selected format keeps the cell's font, alignment and foreground and only swaps
            // the background to white.
            SelectedDrawingFormatProperty.Value = new TelvarenDrawingFormat(
                cellFormat.StringFormat,
                cellFormat.Font,
                cellFormat.Foreground,
                TelvarenColors.White);

            // An empty background becomes LightGray when disabled; otherwise the background is
            // shown in grayscale.
            TelvarenColor disabledBackground = cellFormat.Background.IsEmpty ? TelvarenColors.LightGray :
              cellFormat.Background.Grayscale;
            // An empty foreground becomes DimGray. Otherwise the foreground is merged into the
            // disabled background with weight 1 and turned to grayscale, so the text stays in step
            // with the greyed-out background.
            TelvarenColor disabledForeground = cellFormat.Foreground.IsEmpty ? TelvarenColors.DimGray :
              disabledBackground.Merge(cellFormat.Foreground, 1).Grayscale;

            DisabledDrawingFormatProperty.Value = new TelvarenDrawingFormat(
                cellFormat.StringFormat,
                cellFormat.Font,
                disabledForeground,
                disabledBackground);
        }

        /// <summary>
        /// Things like line tools can override this and create the drawing attributes to
        /// display a line like the user would want it.
        /// </summary>
        /// <returns>Cell-based Drawing Attributes</returns>
        protected virtual ITelvarenDrawingFormat CreateDrawingFormat()
        {
            // Without a format in the tag, DefaultDrawingFormat is used, whose alignments are the
            // -1 markers from __useDefaultFormat.
            ITelvarenDrawingFormat cellFormat = TelvarenInSightCellFormat.FromTag(CellTagProperty.Value) ?? DefaultDrawingFormat;

            // Have to fill in unspecified pieces of the string format with the defaults
            TelvarenStringFormat stringFormat = cellFormat.StringFormat;
            // An alignment of -1 means "unspecified". Each axis is filled in separately from this
            // type's DefaultStringFormat; for example, a button with horizontal -1 and vertical
            // Far becomes Near and Far.
            if (stringFormat.HorizontalAlignment == (TelvarenHorizontalAlignment)(-1) ||
              stringFormat.VerticalAlignment == (TelvarenVerticalAlignment)(-1))
            {
                if (stringFormat.HorizontalAlignment == (TelvarenHorizontalAlignment)(-1))
                {
                    stringFormat.HorizontalAlignment = DefaultStringFormat.HorizontalAlignment;
                }

                if (stringFormat.VerticalAlignment == (TelvarenVerticalAlignment)(-1))
                {
                    stringFormat.VerticalAlignment = DefaultStringFormat.VerticalAlignment;
                }

                // A new format is built only when an alignment was replaced; otherwise the tag's
                // format object is returned unchanged.
                cellFormat = new TelvarenDrawingFormat(
                    stringFormat, cellFormat.Font, cellFormat.Foreground, cellFormat.Background);
            }

            return cellFormat;
        }

        /// <summary>
        /// Returns the default string format for this cell type
        /// </summary>
        protected virtual TelvarenStringFormat DefaultStringFormat
        {
            get { return new TelvarenStringFormat(TelvarenHorizontalAlignment.Near, TelvarenVerticalAlignment.Near); }
        }
        #endregion

        #region ITelvarenViewable Members

        /// <summary>
        /// Holds the views that are available for an In-Sight cell
        /// </summary>
        ITelvarenNamedItem[] ITelvarenViewService.AvailableViews { get { return __availableViews; } }

        /// <summary>
        /// Raised when the available views for the object changes
        /// </summary>
        event EventHandler ITelvarenViewService.AvailableViewsChanged
        {
            // These add and remove handlers are empty, so subscribers are accepted but never
            // called.
            add { /* We don't raise this event */ }
            remove { /* We don't raise this event */ }
        }

        /// <summary>
        /// Creates the requested view
        /// </summary>
        /// <param name="browseName">Name of the view</param>
        /// <returns>New ITelvarenView</returns>
        ITelvarenView ITelvarenViewService.CreateView(string browseName)
        {
            ITelvarenImage picture = GetCellPicture();
            TelvarenView viewObject = (TelvarenView)InternalCreateView(picture);

            if (_views == null)
            {
                _views = new List<ITelvarenView>();
            }

            // Tracking the view lets Dispose release it. The Disposed handler drops views that are
            // closed first.
            _views.Add(viewObject);
            viewObject.Disposed += View_Disposed;

            ((TelvarenNamedItem)viewObject).BrowseName = browseName;
            return viewObject;
        }

        /// <summary>
        /// Creates a default view based on the type of cell this is
        /// </summary>
        /// <param name="picture">The image that will be used by the view</param>
        /// <returns>The created view</returns>
        private ITelvarenView InternalCreateView(ITelvarenImage picture)
        {
            TelvarenView viewObject;
            // Image content gets a text view whose content is bound to this object. Every other
            // cell type gets whatever view TelvarenView.CreateNew picks for it.
            if (this is TelvarenInSightImageContent)
            {
                viewObject = new TelvarenTextView();
                TelvarenBindingOperations.SetBinding(viewObject, viewObject.ContentProperty, this);
            }
            else
            {
                viewObject = TelvarenView.CreateNew(this, false, null);
            }

            // All three formats are bound one-way, so tag changes reach the view, but the view
            // never writes formats back.
            TelvarenBindingOperations.SetBinding(viewObject, viewObject.SelectedDrawingFormatProperty, this.SelectedDrawingFormatProperty, TelvarenBindingMode.OneWay);
            TelvarenBindingOperations.SetBinding(viewObject, viewObject.DrawingFormatProperty, this.DrawingFormatProperty, TelvarenBindingMode.OneWay);
            TelvarenBindingOperations.SetBinding(viewObject, viewObject.DisabledDrawingFormatProperty, this.DisabledDrawingFormatProperty, TelvarenBindingMode.OneWay);

            viewObject.Secured = true;

            if (viewObject is TelvarenCheckBoxView)
            {
                ((TelvarenCheckBoxView)viewObject).BoxSize = 15;
            }

            // Checkbox and button views show the cell's text as their caption through this one-way
            // binding.
            if ((viewObject is TelvarenCheckBoxView) || (viewObject is TelvarenButtonView))
            {
                TelvarenBindingOperations.SetBinding(viewObject, viewObject.ContentProperty, this.TextProperty, TelvarenBindingMode.OneWay);
            }

            // The icon is applied only to icon views, and only when the cell supplies a picture.
            if (viewObject is TelvarenIconView && picture != null)
            {
                TelvarenIconView telvarenViewObject = viewObject as TelvarenIconView;
                telvarenViewObject.Icon = picture;
                telvarenViewObject.IconIsTransparent = CellPictureIsTransparent;
                telvarenViewObject.HorizontalIconAlignment = TelvarenHorizontalAlignment.Center;
                telvarenViewObject.VerticalIconAlignment = TelvarenVerticalAlignment.Center;
            }

            return viewObject;
        }

        /// <summary>
        /// Gets the image used by the icon view.
        /// </summary>
        /// <returns></returns>
        internal ITelvarenImage GetCellPicture()
        {
            SolmetorCellFormat cellFormat = SolmetorCellFormat.FromTag(this.CellTagProperty.Value);
            // With no tag format or no picture, the view gets no icon, and InternalCreateView then
            // skips the icon setup.
            if (cellFormat == null || cellFormat.Picture == null)
            {
                return null;
            }

            // We like our icons to be bounded. If we have a bitmap then we don't want to show
            // the entire area of the bitmap, so we need to return the cell's specified size.
            // Of course, a bitmap can be bigger than the cell's size, but then don't, and we'll
            // just trim it. Perhaps some future version will be more accommodating.
            var bitmap = cellFormat.Picture as Bitmap;
            if (bitmap != null)
            {
                // The bitmap size is scaled and truncated toward zero; for example, 64x33 at
                // PictureScale 0.5 gives 32x16.
                TelvarenVector2 size = new TelvarenVector2(
                    (int)(bitmap.Width * cellFormat.PictureScale),
                    (int)(bitmap.Height * cellFormat.PictureScale));
                return new TelvarenImage(bitmap, size);
            }

            // Perhaps In-Sight has created an icon just for this cell. If so we'll use that
            // Since an icon is already sized, we'll use ScaleImage to make it the right size
            var icon = cellFormat.Picture as Icon;
            if (icon != null)
            {
                TelvarenVector2 size = new TelvarenVector2(
                    (int)(icon.Width * cellFormat.PictureScale),
                    (int)(icon.Height * cellFormat.PictureScale));
                ITelvarenImage telvarenIcon = new TelvarenImage(icon);
                // The icon is rescaled only when the scaled size differs from its own size. The
                // original is disposed only if ScaleImage returned a different object, so a
                // returned original is never disposed.
                if (icon.Width != size.X || icon.Height != size.Y)
                {
                    ITelvarenImage scaledIcon = TelvarenImage.ScaleImage(telvarenIcon, size);
                    if (!ReferenceEquals(telvarenIcon, scaledIcon))
                    {
                        ((IDisposable) telvarenIcon).Dispose();
                        telvarenIcon = scaledIcon;
                    }
                }

                return telvarenIcon;
            }

            // A picture that is neither a Bitmap nor an Icon also yields no icon.
            return null;
        }

        /// <summary>
        /// Returns true if the cells icon has transparency settings.
        /// </summary>
        internal bool CellPictureIsTransparent
        {
            // Cell's don't report this information
            get { return false; }
        }

        /// <summary>
        /// Handles the event raised when a view is disposed.
        /// </summary>
        /// <param name="sender">The ITelvarenView.</param>
        /// <param name="e">Not used.</param>
        private void View_Disposed(object sender, EventArgs e)
        {
            if (_views != null)
            {
                _views.Remove((ITelvarenView)sender);
            }
        }

        #endregion

        #region ITelvarenServiceProvider Implementation

        /// <summary>
        /// Returns a service for the cell
        /// </summary>
        /// <param name="serviceType">Type of service</param>
        /// <returns>Returns a service for the cell</returns>
        public object GetService(Type serviceType)
        {
            // The icon service is offered only for writable cells whose exact result type is in
            // the icon cache. A subclass of a cached type gets no icon, because the lookup uses
            // the exact type.
            if (serviceType == typeof(ITelvarenIconService))
            {
                // There's no icons if the format is read-only or we can't find an icon
                // for this type
                if (!IsReadOnly && __iconCache.ContainsKey(_resultType))
                {
                    return this;
                }

                return null;
            }

            return TelvarenComponentBase.GetDefaultService(this, serviceType);
        }

        // These events are to be implemented whenever the services change
        event EventHandler ITelvarenServiceProvider.ServicesChanged
        {
            // These add and remove handlers are empty, so subscribers are accepted but never
            // called.
            add { /* We don't raise this event */ }
            remove { /* We don't raise this event */ }
        }

        #endregion

        #region ITelvarenIconService Implementation

        /// <summary>
        /// Gets the image to use as an icon.
        /// </summary>
        /// <param name="desiredSize">Preferred size.</param>
        /// <param name="desiredFormat">Preferred image format.</param>
        /// <returns>The icon, or null if there is none</returns>
        public ITelvarenImage GetIcon(TelvarenVector2F desiredSize, TelvarenPixelFormat desiredFormat)
        {
            // This matches GetService: a read-only cell never returns an icon, even when its type
            // has one cached.
            if (IsReadOnly)
            {
                return null;
            }

            ITelvarenImage icon;
            // A type missing from the cache leaves icon null, so null is returned.
            __iconCache.TryGetValue(_resultType, out icon);
            return icon;
        }

        #endregion

        #region ITelvarenDynamicValueProvider

        /// <summary>
        /// Returns an exposed dynamic value, null if the property does not exist or 
        /// property is not exposed
        /// </summary>
        /// <param name="path">The property to return</param>
        /// <returns>An ITelvarenDynamicValue</returns>
        public virtual ITelvarenDynamicValue GetDynamicValue(string path)
        {
            // Only "IsWritable" and "Text" are exposed. The match is exact and case-sensitive; any
            // other path, including null, returns null.
            switch (path)
            {
                case "IsWritable":
                    return IsWritableProperty;
                case "Text":
                    return TextProperty;
            }

            return null;
        }

        #endregion
        /// <summary>
        /// Determines if the cell is actually a button that needs to open the train font screen.
        /// </summary>
        /// <param name="cell">The cell in question.</param>
        /// <returns>True if the cell is to be handled as a train font button.</returns>
        public static bool IsTrainFontButton(SolmetorCell cell)
        {
            // The control function is compared exactly and is case-sensitive, and it only applies
            // to string cells flagged as Control.
            return (cell is SolmetorCellString && cell.Control &&
                    ((SolmetorCellString)cell).ControlFunction == "TrainFont");
        }

        /// <summary>
        /// Checks to see if this cell is the OCR max button that needs to open the train OCR max screen
        /// </summary>
        /// <param name="cell">the cell in question.</param>
        /// <returns>True if the cell is to handle the train screen event.</returns>
        public static bool IsTrainOCRMaxFontButton(SolmetorCell cell)
        {
            return (cell is SolmetorCellString && cell.Control &&
                    ((SolmetorCellString)cell).ControlFunction == "OCRMax");
        }

    }

    /// <summary>
    /// Class for implementing a button cell
    /// </summary>
    class TelvarenInSightButtonContent : TelvarenInSightCellContent
    {
        #region Local data

        private ITelvarenTrainFontScreenService _trainFontService;
        private string _cellEdited;

        #endregion

        /// <summary>
        /// Internal constructor
        /// </summary>
        internal TelvarenInSightButtonContent(TelvarenInSightCell cell)
          : base(cell)
        {
        }

        #region TelvarenInSightResultConent Overrides
        /// <summary>
        /// Overrides the default button text for train buttons.  Returns '...'
        /// </summary>
        /// <returns>Formatted string to display</returns>
        public override string ToString()
        {
            // Train font and OCR max buttons show their text without its first character. For
            // example, a 6-character text shows its last 5; an empty text would make Substring
            // throw.
            if (IsTrainFontButton(SolmetorCellProperty.Value) || IsTrainOCRMaxFontButton(SolmetorCellProperty.Value))
            {
                string trainFontOrOCRMax = base.ToString();
                return trainFontOrOCRMax.Substring(1);
            }
            return base.ToString();
        }
        /// <summary>
        /// Returns the input value for the button cells.
        /// </summary>
        protected override object ComputeValue()
        {
            // Input updates leave the button's value as it was, because the current stored value
            // is returned. So InputChanged raises ValueChanged for a button only on a change of
            // text or writability paths, never of value.
            return InternalGetValue();
        }

        /// <summary>
        /// Handles setting the a button cell.
        /// </summary>
        /// <param name="value">Value of an event.</param>
        protected override void InternalSetValue(object value)
        {
            // Only an TelvarenEvent is accepted; any other value makes the cast throw.
            TelvarenEvent telvarenEvent = (TelvarenEvent)value;
            // Passing the stored event object again does nothing.
            if (Equals(telvarenEvent, InternalGetValue()))
            {
                return; // No need to reclick the same button twice :)
            }

            // Listeners are notified before the click is forwarded, so they see the change even if
            // the click fails and is only logged.
            OnValueChanged();
            OnClick(telvarenEvent.Sender, telvarenEvent.Args);
        }

        /// <summary>
        /// Returns true so the view can be clicked
        /// </summary>
        protected override bool CellTypeIsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the property type, the TelvarenEvent, if this we're a button
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return typeof(TelvarenEvent);
            }
        }

        /// <summary>
        /// Our In-Sight result cast to a button cell
        /// </summary>
        private SolmetorCellButton Result
        {
            get
            {
                return (SolmetorCellButton) SolmetorCellProperty.Value;
            }
        }

        /// <summary>
        /// Returns the default string format for text within a button
        /// </summary>
        protected override TelvarenStringFormat DefaultStringFormat
        {
            get { return __defaultStringFormat; }
        }

        #endregion

        /// <summary>
        /// Closes the current training screen.
        /// </summary>
        /// <param name="sender">The cell's view.</param>
        /// <param name="e">Not used</param>
        private void CancelEditSession(object sender, EventArgs e)
        {
            //If we were editing a cell when we receive the event, close the training window.
            if (_cellEdited != null)
            {
                try
                {
                    _trainFontService.CancelScreen(_cellEdited, TelvarenDialogResult.None);
                    _cellEdited = null;
                    _trainFontService = null;
                }
                catch (Exception)
                {
                }
            }
            base.Dispose();
        }



        /// <summary>
        /// Handles the event where the In-Sight button cell is clicked by the user.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public virtual void OnClick(object sender, EventArgs e)
        {
            try
            {
                // Clicks on a cell that is not writable are ignored silently.
                if (IsWritable)
                {
                    if (IsTrainFontButton(SolmetorCellProperty.Value) || IsTrainOCRMaxFontButton(SolmetorCellProperty.Value))
                    {
                        HandleTrainFontButton(sender);
                    }
                    else
                    {
                        // The press is sent to In-Sight by the cell's location.
                        this.InSight.ClickButton(Result.Location);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, so a failing click does not reach the UI
                // event loop.
                TelvarenTrace.TraceError("Exception while clicking an In-Sight button\n" + ex);
            }

        }


        /// <summary>
        /// Launches the train font screen via the train font service if there is one available.
        /// </summary>
        /// <param name="sender">The view wrapping the cell.</param>
        private void HandleTrainFontButton(object sender)
        {
            // Cells already in error are skipped, because processing them again raises an
            // exception.
            if (this.Cell.SolmetorCell.Error == true)
            {
                //If we have already called Error = true on this item, then don't process it again, it will cause an exception.
                return;
            }
            
            // Check to see if the ITelvarenTrainFontScreenService is available (and we own it).
            ITelvarenTrainFontScreenService trainFontService  = this.Cell.InSightSystem.GetService(typeof(ITelvarenTrainFontScreenService)) as ITelvarenTrainFontScreenService;
            
            //if the service's state is not ready, don't tell it to open..
            if (trainFontService == null || trainFontService.ShowScreenEnabled == false)
            {
                return;
            }

            TelvarenView telvarenView = (sender as TelvarenView);
            //Train Font Buttons need to be prevented from changing the In-Sight image processing data.
            ITelvarenEditService editService = telvarenView == null ? null : telvarenView.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
            // When the sender's edit service is a view, that view is put on standby while the
            // screen is open, and its disposal cancels the session. Otherwise the session is tied
            // to the disposal of the In-Sight system.
            if (editService is TelvarenView)
            {
                (editService as TelvarenView).Standby = true;
                (editService as TelvarenView).Disposed += CancelEditSession;
            }
            else
            {
                this.Cell.InSightSystem.Disposed += CancelEditSession;
            }
            // The cell location text is the key that CancelEditSession later passes to
            // CancelScreen.
            _cellEdited = this.SolmetorCellProperty.Value.Location.ToString();
            _trainFontService = trainFontService;

            // When the screen closes, the handlers attached above are detached, and standby is
            // lifted on the view.
            trainFontService.ShowScreen(_cellEdited, delegate(TelvarenDialogResult result)
              {

                  if (telvarenView != null)
                  {
                      _cellEdited = null;
                      if (editService is TelvarenView)
                      {
                          (editService as TelvarenView).Disposed -= CancelEditSession;
                          (editService as TelvarenView).Standby = false;
                      }
                  }
                  this.Cell.InSightSystem.Disposed -= CancelEditSession;
              });
        }

        /// <summary>
        /// Holds the default string format for text within a button
        /// </summary>
        private static readonly TelvarenStringFormat __defaultStringFormat =
          new TelvarenStringFormat(TelvarenHorizontalAlignment.Near, TelvarenVerticalAlignment.Center);
    }

    /// <summary>
    /// Class for implementing an Authorization button cell
    /// </summary>
    class TelvarenInSightAuthorizeContent : TelvarenInSightButtonContent
    {
        /// <summary>
        /// Internal constructor
        /// </summary>
        internal TelvarenInSightAuthorizeContent(TelvarenInSightCell cell)
          : base(cell)
        {
        }

        private SolmetorCellAuthorize Result
        {
            get { return (SolmetorCellAuthorize)SolmetorCellProperty.Value; }
        }

        public override void OnClick(object sender, EventArgs e)
        {
            try
            {
                // The authorize event goes straight to the system's SolmetorInSight service, bypassing
                // the writability check used for ordinary buttons.
                SolmetorInSight isight = (SolmetorInSight)Cell.InSightSystem.GetService(typeof(SolmetorInSight));
                // The location is rebuilt from the wrapped cell's row and column.
                isight.GetInternalIsp().SendAuthorizeEvent(new SolmetorCellLocation(Cell.Location.Row, Cell.Location.Column));
            }
            catch (Exception ex)
            {
                // Failures are logged as critical rather than thrown to the caller.
                TelvarenTrace.LogCriticalException("TelvarenInSightAuthorizeContent.OnClick", ex);
            }
        }
    }

    /// <summary>
    /// Class for implementing a chart cell
    /// </summary>
    class TelvarenInSightChartContent : TelvarenInSightCellContent
    {
        /// <summary>
        /// Internal constructor
        /// </summary>
        public TelvarenInSightChartContent(TelvarenInSightCell cell)
          : base(cell)
        {
        }

        #region TelvarenInSightResultConent Overrides

        /// <summary>
        /// Conditionally sets the input value
        /// </summary>
        protected override object ComputeValue()
        {
            double[] data = Result.GetData();
            // The data is narrowed from double to float one element at a time. An empty series
            // gives an empty array, and values beyond float range become infinity.
            float[] inputData = new float[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                inputData[i] = (float)data[i];
            }

            // Maximum and minimum are narrowed to float in the same way. The cell text becomes the
            // chart's caption.
            return new TelvarenGraphData(
              inputData,
              Result.MaxPoints,
              (float)Result.MaxValue,
              (float)Result.MinValue,
              Result.Text);
        }

        /// <summary>
        /// Returns the type of data that can be assigned to a chart - always graph data
        /// </summary>
        public override Type PropertyType
        {
            get { return typeof(ITelvarenGraphData); }
        }

        #endregion

        internal SolmetorCellChart Result
        {
            get { return (SolmetorCellChart)SolmetorCellProperty.Value; }
        }

    }

    /// <summary>
    /// Class for implementing a checkbox cell
    /// </summary>
    class TelvarenInSightCheckBoxContent : TelvarenInSightCellContent
    {
        /// <summary>
        /// Internal constructor
        /// </summary>
        internal TelvarenInSightCheckBoxContent(TelvarenInSightCell cell)
            : base(cell)
        {
        }

        #region TelvarenInsightResultContent Overrides
        /// <summary>
        /// Returns the input value for the checkbox cells.
        /// </summary>
        protected override object ComputeValue()
        {
            // The checkbox value is a boxed bool, so Equals in InputChanged compares it by value.
            return Result.Checked;
        }

        /// <summary>
        /// Sets the value by sending a command to In-Sight
        /// </summary>
        /// <param name="value">Value to set, typically a boolean or a TelvarenCondition</param>
        protected override void InternalSetValue(object value)
        {
            // A checkbox can be set to a bool or a TelvarenCondition (with value Success
            // the checkbox will appear checked)
            bool newValue;
            // A condition counts as checked only when it equals Success. Any other non-bool value
            // makes the cast throw.
            if (value is TelvarenCondition)
            {
                newValue = ((TelvarenCondition)value) == TelvarenCondition.Success;
            }
            else
            {
                newValue = (bool)value;
            }

            // Nothing is stored locally. The new state appears once In-Sight reports the change
            // and InputChanged reads Result.Checked again.
            InSight.SetCheckBox(((SolmetorCell)Result).Location, newValue);
        }

        /// <summary>
        /// Returns true so the cell allows writing
        /// </summary>
        protected override bool CellTypeIsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the type of data that can be assigned to a checkbox - always a bool
        /// </summary>
        public override Type PropertyType
        {
            get { return typeof(bool); }
        }

        /// <summary>
        /// Our In-Sight result cast to a Checkbox Cell
        /// </summary>
        internal SolmetorCellCheckBox Result
        {
            get
            {
                return (SolmetorCellCheckBox) SolmetorCellProperty.Value;
            }
        }

        /// <summary>
        /// Returns the default string format for text within a checkbox
        /// </summary>
        protected override TelvarenStringFormat DefaultStringFormat
        {
            get { return __defaultStringFormat; }
        }

        /// <summary>
        /// Holds the default string format for text within a checkbox
        /// </summary>
        private static readonly TelvarenStringFormat __defaultStringFormat =
          new TelvarenStringFormat(TelvarenHorizontalAlignment.Near, TelvarenVerticalAlignment.Center);

        #endregion

    }

    #endregion
}
