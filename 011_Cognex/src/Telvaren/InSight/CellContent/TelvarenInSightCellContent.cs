/*
 * Wraps one In-Sight spreadsheet cell as a computed dynamic value that Telvaren views can show and
 * bind to. The constructor subscribes to the cell's tag and captures the result's runtime type.
 * Each input change then refreshes Text, IsWritable and the cached value, and raises a change only
 * when the value differs. Tag changes rebuild the normal, selected and disabled drawing formats.
 * Views created through the view service are bound one-way to those formats and tracked until they
 * or this object are disposed. Subclasses override ComputeValue, CellTypeIsReadOnly,
 * CreateDrawingFormat and DefaultStringFormat to specialise behaviour.
 */
namespace Cognex.Telvaren.InSight.CellContent
{
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Drawing.Implementation;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Imaging.Implementation;
    using Cognex.Telvaren.Properties;
    using Cognex.Telvaren.View;
    using Cognex.Telvaren.View.Implementation;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Internal;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Xml.Linq;

    // Simple implementation of a few TelvarenCellContent methods
    class TelvarenInSightCellContent : TelvarenDynamicValueComputed, ITelvarenServiceProvider, ITelvarenViewService, ITelvarenIconService, ITelvarenDynamicValueProvider
    {
        /// <summary>
        /// Occurs when this object is disposed.
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// The owning cell; the constructor copies its dynamic values into the protected fields
        /// below.
        /// </summary>
        readonly TelvarenInSightCell _cell;
        protected readonly ITelvarenDynamicValue<SolmetorCell> SolmetorCellProperty;
        protected readonly ITelvarenDynamicValue<SolmetorCellTag> CellTagProperty;
        protected readonly TelvarenDynamicValue<bool> ResultsAreReadOnly;
        /// <summary>
        /// Runtime type of the cell result at construction. InputChanged disposes this object once
        /// the result becomes a different type, and the icon lookup uses it as its key.
        /// </summary>
        readonly Type _resultType;
        bool _updatingResult;   // Used to avoid recursively reacting to our own updates to other properties
        /// <summary>
        /// Views created through CreateView, kept so Dispose can dispose them; the list is created
        /// on the first view and each view is removed when it reports disposal.
        /// </summary>
        List<ITelvarenView> _views;
        /// <summary>
        /// Recomputed in InputChanged, and exposed by path through GetDynamicValue together with
        /// TextProperty.
        /// </summary>
        public readonly ITelvarenDynamicValue<bool> IsWritableProperty = new TelvarenDynamicValue<bool>("IsWritable");
        public readonly ITelvarenDynamicValue<string> TextProperty = new TelvarenDynamicValue<string>("Text", "");
        /// <summary>
        /// UpdateDrawingFormats rebuilds these three format values together, and every view created
        /// here is bound one-way to them.
        /// </summary>
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> DrawingFormatProperty = new TelvarenDynamicValue<ITelvarenDrawingFormat>("DrawingFormat");
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> SelectedDrawingFormatProperty = new TelvarenDynamicValue<ITelvarenDrawingFormat>("SelectedDrawingFormat");
        public readonly ITelvarenDynamicValue<ITelvarenDrawingFormat> DisabledDrawingFormatProperty = new TelvarenDynamicValue<ITelvarenDrawingFormat>("DisabledDrawingFormat");

        /// <summary>
        /// Shared by all instances and filled once by the static constructor. It is keyed on the
        /// exact result type, so a type not listed there gets neither an icon nor the icon service.
        /// </summary>
        static readonly Dictionary<Type, ITelvarenImage> __iconCache = new Dictionary<Type, ITelvarenImage>();

        // ReSharper disable once InconsistentNaming
        object _value;

        /// <summary>
        /// Both alignments are UseDefault, so a cell that falls back to DefaultDrawingFormat always
        /// has its alignment filled in from DefaultStringFormat by CreateDrawingFormat.
        /// </summary>
        protected static TelvarenStringFormat __useDefaultFormat = new TelvarenStringFormat(TelvarenHorizontalAlignment.UseDefault, TelvarenVerticalAlignment.UseDefault, 0);
        protected static readonly ITelvarenDrawingFormat DefaultDrawingFormat = new TelvarenDrawingFormat(__useDefaultFormat, TelvarenFonts.SansSerif1, TelvarenColors.DarkBlue, TelvarenColors.Empty);

        /// <summary>
        /// Runs once before first use; Dictionary.Add throws on a repeated key, so each result type
        /// may appear only once in the list below.
        /// </summary>
        static TelvarenInSightCellContent()
        {
            // The view service offers just this one entry, and CreateView does not use the
            // requested name to choose the view.
            __availableViews = new ITelvarenNamedItem[] { new TelvarenNamedItem("View", "View", null) };

            // Known images
            __iconCache.Add(typeof(SolmetorCellString), TelvarenImage.CacheBitmap(Resources.Dialog));
            __iconCache.Add(typeof(SolmetorCellDialog), TelvarenImage.CacheBitmap(Resources.Dialog));
            __iconCache.Add(typeof(SolmetorCellEditFloat), TelvarenImage.CacheBitmap(Resources.EditNum));
            __iconCache.Add(typeof(SolmetorCellEditInt), TelvarenImage.CacheBitmap(Resources.EditNum));
            __iconCache.Add(typeof(SolmetorCellEditString), TelvarenImage.CacheBitmap(Resources.EditString));
            __iconCache.Add(typeof(SolmetorCellEditAnnulus), TelvarenImage.CacheBitmap(Resources.EditAnnulus));
            __iconCache.Add(typeof(SolmetorCellEditCircle), TelvarenImage.CacheBitmap(Resources.EditCircle));
            __iconCache.Add(typeof(SolmetorCellEditComposite), TelvarenImage.CacheBitmap(Resources.EditComposite));
            __iconCache.Add(typeof(SolmetorCellEditLine), TelvarenImage.CacheBitmap(Resources.EditLine));
            __iconCache.Add(typeof(SolmetorCellEditMultiGraphics), TelvarenImage.CacheBitmap(Resources.EditMultiGraphics));
            __iconCache.Add(typeof(SolmetorCellEditPoint), TelvarenImage.CacheBitmap(Resources.EditPoint));
            __iconCache.Add(typeof(SolmetorCellEditPolygon), TelvarenImage.CacheBitmap(Resources.EditPolygon));
            __iconCache.Add(typeof(SolmetorCellEditRegion), TelvarenImage.CacheBitmap(Resources.EditRegion));
            __iconCache.Add(typeof(SolmetorCellListBox), TelvarenImage.CacheBitmap(Resources.ListBox));
            __iconCache.Add(typeof(SolmetorCellWizard), TelvarenImage.CacheBitmap(Resources.Wizard));
            __iconCache.Add(typeof(SolmetorCellEditPolylinePath), TelvarenImage.CacheBitmap(Resources.EditComposite));
            __iconCache.Add(typeof(SolmetorCellEditMaskedRegion), TelvarenImage.CacheBitmap(Resources.EditComposite));
            __iconCache.Add(typeof(SolmetorCellOcrMaxAutoTune), TelvarenImage.CacheBitmap(Resources.Dialog));
        }

        /// <summary>
        /// The cell's result, its tag and the table's read-only flag are handed to the base as its
        /// inputs. The order below matters: the fields must be set before InputChanged compares the
        /// result type and reads them. Computing _value first means the initial InputChanged raises
        /// no change unless the value moved in between.
        /// </summary>
        internal TelvarenInSightCellContent(TelvarenInSightCell cell) : base(cell.Location.ToString(), cell.SolmetorCellProperty, cell.CellTagProperty, cell.CellTable.IsReadOnlyProperty)
        {
            _cell = cell;
            SolmetorCellProperty = cell.SolmetorCellProperty;
            CellTagProperty = cell.CellTagProperty;
            CellTagProperty.ValueChanged += CellTagPropertyOnValueChanged;
            ResultsAreReadOnly = cell.CellTable.IsReadOnlyProperty;
            _resultType = SolmetorCellProperty.Value.GetType();
            _value = ComputeValue();
            InputChanged(null, null);
            UpdateDrawingFormats();
        }

        /// <summary>
        /// Only the formats depend on the tag here; value and text refresh through InputChanged.
        /// </summary>
        void CellTagPropertyOnValueChanged(object sender, EventArgs eventArgs)
        {
            UpdateDrawingFormats();
        }

        //================================================================================
        //  Addins
        //--------------------------------------------------------------------------------
        protected internal TelvarenInSightCell Cell { get { return _cell; } }
        protected internal SolmetorInSight InSight { get { return _cell.InSight; } }

        public sealed override string DisplayName
        {
            get
            {
                // Prefers the cell's symbolic tag with underscores shown as spaces, e.g.
                // "Part_Count" becomes "Part Count"; without a tag the base name is used.
                if (SolmetorCellProperty.Value.SymbolicTag != null)
                    return SolmetorCellProperty.Value.SymbolicTag.Replace('_', ' ');
                return base.DisplayName;
            }
        }

        public override void Dispose()
        {
            CellTagProperty.ValueChanged -= CellTagPropertyOnValueChanged;
            if (_views != null)
            {
                // Iterates over a copy and unhooks View_Disposed first, so disposing a view does
                // not remove it from _views while the loop runs; the list is then cleared in one
                // step.
                foreach (ITelvarenView view in _views.ToArray())
                {
                    view.Disposed -= View_Disposed;
                    view.Dispose();
                }
                _views.Clear();
            }
            base.Dispose();
            // Raised last, after the base has been disposed.
            if (Disposed != null)
            {
                Disposed(this, EventArgs.Empty);
            }
        }

        public string Text { get { return TextProperty.Value; } }

        public override string ToString()
        {
            // Errored cells show "#ERR" instead of their text. This string also becomes the Text
            // property and the default value.
            return SolmetorCellProperty.Value.Error ? "#ERR" : SolmetorCellProperty.Value.Text;
        }

        /// <summary>
        /// Returns the value cached by the constructor and InputChanged, without recomputing it.
        /// </summary>
        protected sealed override object InternalGetValue()
        {
            return _value;
        }
        // (The method above caches the value)

        protected override void InternalSetValue(object value)
        {
            // Maybe indicated failure with an exception
            throw new InvalidOperationException("The cell's value is read-only");
        }

        public sealed override bool IsReadOnly
        {
            get
            {
                // In addition to the cell being read-locked, the entire InSight
                // must be unlocked for editing to be allowed
                bool isReadOnly = CellTypeIsReadOnly || InSight == null || InSight.Access != SolmetorInSightSecurityAccess.Locked && InSight.Access != SolmetorInSightSecurityAccess.Full;

                // Authorization-based restrictions:
                // Disable editing if the auth system is set to doesn't allow production editing and the cell is of sufficient protection level (defined in native code)
                if (!isReadOnly && SolmetorCellProperty.Value.Enabled && SolmetorCellProperty.Value.ProtectionState == SolmetorCellIPProtection.Licensed)
                    isReadOnly = true;
                return isReadOnly;
            }
        }

        /// <summary>
        /// True here, so plain content is never editable; subclasses that accept input override it
        /// with false.
        /// </summary>
        protected virtual bool CellTypeIsReadOnly { get { return true; } }

        public bool SupportsAuthorization { get { return SolmetorCellProperty.Value.SupportsAuthorization; } }

        protected bool UpdatingResult { get { return _updatingResult; } }

        /// <summary>
        /// Reads the value InputChanged last stored, so it only changes on the next input change.
        /// </summary>
        public sealed override bool IsWritable { get { return IsWritableProperty.Value; } }

        /// <summary>
        /// Called once from the constructor and on each input change. If the result's type differs
        /// from the captured one, the object disposes itself and does nothing more.
        /// </summary>
        protected override void InputChanged(object sender, EventArgs e)
        {
            // If InSight re-numbered the result cells, fix our records
            if (SolmetorCellProperty.Value.GetType() != _resultType)
            { Dispose(); return; }              // (We'll be recreated soon and re-added)

            // Stays true for the whole refresh, so subclasses can tell through UpdatingResult that
            // property changes come from this update.
            _updatingResult = true;
            TextProperty.Value = ToString();
            // Writable only when this content is not read-only, the cell table is not read-only
            // and the cell is enabled.
            IsWritableProperty.Value = !IsReadOnly && !ResultsAreReadOnly.Value && SolmetorCellProperty.Value.Enabled;
            // Compute the underlying value, and raise the changed event if appropriate
            object value = ComputeValue();
            // The static Equals handles null and compares boxed values by content, so a checkbox
            // that stays true raises no change.
            if (!Equals(value, _value))
            {
                _value = value;
                OnValueChanged();
            }
            _updatingResult = false;
        }

        /// <summary>
        /// The default value is the display text; subclasses return typed values such as a bool or
        /// graph data.
        /// </summary>
        protected virtual object ComputeValue()
        {
            return ToString();
        }

        public override Type PropertyType { get { return typeof(string); } }

        public ITelvarenDrawingFormat DrawingFormat { get { return DrawingFormatProperty.Value; } }

        public ITelvarenDrawingFormat SelectedDrawingFormat { get { return SelectedDrawingFormatProperty.Value; } }

        public ITelvarenDrawingFormat DisabledDrawingFormat { get { return DisabledDrawingFormatProperty.Value; } }

        /// <summary>
        /// Derives three formats from one. Selected keeps everything but uses a white background.
        /// Disabled uses the grayscale of the background, or LightGray when none is set, and a
        /// grayscale foreground merged from that background and the cell's foreground, or DimGray
        /// when the cell sets no foreground.
        /// </summary>
        protected void UpdateDrawingFormats()
        {
            ITelvarenDrawingFormat format = CreateDrawingFormat();
            DrawingFormatProperty.Value = format;
            SelectedDrawingFormatProperty.Value = new TelvarenDrawingFormat(format.StringFormat, format.Font, format.Foreground, TelvarenColors.White);
            // Disabled is a little trickier...
            var subdued = format.Background.IsEmpty ? TelvarenColors.LightGray : format.Background.Grayscale;
            var foreColor = format.Foreground.IsEmpty ? TelvarenColors.DimGray : subdued.Merge(format.Foreground, 1).Grayscale; // If the cell didn't set a forecolor, use dark gray
            DisabledDrawingFormatProperty.Value = new TelvarenDrawingFormat(format.StringFormat, format.Font, foreColor, subdued);
        }

        /// <summary>
        /// Takes the format from the cell tag, or DefaultDrawingFormat when the tag yields none.
        /// Any alignment still set to UseDefault is then replaced, axis by axis, from
        /// DefaultStringFormat; e.g. a checkbox whose tag gives no alignment ends up Left/Middle.
        /// </summary>
        protected virtual ITelvarenDrawingFormat CreateDrawingFormat()
        {
            // Default to the cell's own format, or at worst the standard format
            ITelvarenDrawingFormat format = TelvarenInSightCellFormat.FromTag(CellTagProperty.Value) ?? DefaultDrawingFormat;
            TelvarenStringFormat stringFormat = format.StringFormat;

            // Certain cells don't know what their default flags are (e.g. ORs)
            if (stringFormat.HorizontalAlignment == TelvarenHorizontalAlignment.UseDefault
                || stringFormat.VerticalAlignment == TelvarenVerticalAlignment.UseDefault)
            {
                if (stringFormat.HorizontalAlignment == TelvarenHorizontalAlignment.UseDefault)
                    stringFormat.HorizontalAlignment = DefaultStringFormat.HorizontalAlignment;
                if (stringFormat.VerticalAlignment == TelvarenVerticalAlignment.UseDefault)
                    stringFormat.VerticalAlignment = DefaultStringFormat.VerticalAlignment;
                // A new format is built only when an alignment was replaced; otherwise the format
                // from the tag or the default is returned as it is.
                format = new TelvarenDrawingFormat(stringFormat, format.Font, format.Foreground, format.Background);
            }

            return format;
        }

        // Cell-specific default alignment flags (default is left/top)
        protected virtual TelvarenStringFormat DefaultStringFormat
        {
            get
            {
                // Returns a new instance on every read.
                return new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Top, 0);
            }
        }

        //================================================================================
        //  Views
        //--------------------------------------------------------------------------------
        internal static ITelvarenNamedItem[] __availableViews;

        /// <summary>
        /// Always the same single-entry array built in the static constructor.
        /// </summary>
        ITelvarenNamedItem[] ITelvarenViewService.AvailableViews
        {
            get { return __availableViews; }
        }

        // ReSharper disable once EventNeverSubscribedTo.Local
        event EventHandler ITelvarenViewService.AvailableViewsChanged { add { } remove { } }
        // (This service doesn't have the ability to change the available views)

        ITelvarenView ITelvarenViewService.CreateView(string browseName)
        {
            // The cell picture is read fresh for every view. Each view is tracked and removes
            // itself from the list when disposed; browseName is stored only on views that are a
            // TelvarenView.
            ITelvarenView view = InternalCreateView(GetCellPicture());

            if (_views == null) _views = new List<ITelvarenView>();
            _views.Add(view);
            view.Disposed += View_Disposed;

            var nc = view as TelvarenView;
            if (nc != null)
            { nc.BrowseName = browseName; }
            return view;
        }

        ITelvarenView InternalCreateView(ITelvarenImage picture)
        {
            TelvarenView view;
            // Image content gets a text view bound two-way to this object itself; every other cell
            // lets TelvarenView pick a view for it.
            if (this is TelvarenInSightImageContent)
            {
                view = new TelvarenTextView();
                TelvarenBindingOperations.SetBinding(view, view.ContentProperty, this, TelvarenBindingMode.TwoWay);
            }
            else
            {
                view = (TelvarenView)TelvarenView.CreateNew(this, false);
            }
            // One-way bindings carry every later UpdateDrawingFormats to views that already exist.
            TelvarenBindingOperations.SetBinding(view, view.SelectedDrawingFormatProperty, SelectedDrawingFormatProperty, TelvarenBindingMode.OneWay);
            TelvarenBindingOperations.SetBinding(view, view.DrawingFormatProperty, DrawingFormatProperty, TelvarenBindingMode.OneWay);
            TelvarenBindingOperations.SetBinding(view, view.DisabledDrawingFormatProperty, DisabledDrawingFormatProperty, TelvarenBindingMode.OneWay);
            // Set to true for every view created here.
            view.Secured = true; // IF the cell is secured, the view needs to know so it can hide its image property

            if (view is TelvarenCheckBoxView)
                (view as TelvarenCheckBoxView).BoxSize = 15;

            // Checkbox and button views show the cell's Text as their content.
            if (view is TelvarenCheckBoxView || view is TelvarenButtonView)
                TelvarenBindingOperations.SetBinding(view, view.ContentProperty, TextProperty, TelvarenBindingMode.OneWay);

            // Only icon views use the picture. It is centred on both axes, and its transparency is
            // judged from the cell's bitmap.
            if (view is TelvarenIconView && picture != null)
            {
                (view as TelvarenIconView).Icon = picture;
                (view as TelvarenIconView).IconIsTransparent = this.CellPictureIsTransparent;
                (view as TelvarenIconView).HorizontalIconAlignment = TelvarenHorizontalAlignment.Center;
                (view as TelvarenIconView).VerticalIconAlignment = TelvarenVerticalAlignment.Middle;
            }
            return view;
        }

        /// <summary>
        /// Get the image (if any) contained in the cell
        /// (use .Resize on it if necessary)
        /// </summary>
        internal ITelvarenImage GetCellPicture()
        {
            // Reads the picture from the format in the cell tag. Returns null when there is no
            // picture or it is neither a Bitmap nor an Icon.
            SolmetorCellFormat format = SolmetorCellFormat.FromTag(CellTagProperty.Value);
            if (format?.Picture == null) return null;

            // Known types
            var pic = format.Picture as Bitmap;
            if (pic != null)
            {
                // The size is scaled and truncated to int, e.g. a 40x25 bitmap at PictureScale 0.5
                // gives 20x12.
                var picSize = new TelvarenVector2((int)(pic.Width * format.PictureScale), (int)(pic.Height * format.PictureScale));
                return new TelvarenImage(pic, picSize);
            }

            var icon = format.Picture as Icon;
            if (icon != null)
            {
                var iconSize = new TelvarenVector2((int)(icon.Width * format.PictureScale), (int)(icon.Height * format.PictureScale));
                ITelvarenImage picture = new TelvarenImage(icon);
                // The icon is rescaled only when the scaled size differs. If ScaleImage returns a
                // new image, the unscaled one is disposed and the new one returned.
                if (icon.Width != iconSize.X || icon.Height != iconSize.Y)
                {
                    ITelvarenImage resizedImage = TelvarenImage.ScaleImage(picture, iconSize);
                    if (!ReferenceEquals(picture, resizedImage))
                    {
                        picture.Dispose();
                        picture = resizedImage;
                    }
                }
                return picture;
            }

            return null;
        }

        internal bool CellPictureIsTransparent
        {
            get
            {
                var format = SolmetorCellFormat.FromTag(CellTagProperty.Value);
                if (format?.Picture == null) return false;

                // Known types
                var pic = format.Picture as Bitmap;
                // Only bitmaps flagged as having alpha count: such a picture is treated as
                // transparent when its top-left pixel is fully transparent. Icons always report
                // false.
                if (pic != null && (pic.Flags & (int)ImageFlags.HasAlpha) != 0)
                {
                    var bgColor = pic.GetPixel(0, 0);
                    return bgColor.A == 0;
                }

                return false;
            }
        }

        void View_Disposed(object sender, EventArgs e)
        {
            // Each tracked view calls this when disposed. Dispose unhooks it before disposing the
            // views itself.
            if (_views != null)
                _views.Remove((ITelvarenView)sender);
        }

        public object GetService(Type serviceType)
        {
            // The icon service is offered only when the cell is editable and its result type has a
            // cached icon. Every other service falls back to the default lookup.
            if (serviceType == typeof(ITelvarenIconService))
                return (IsReadOnly || !__iconCache.ContainsKey(_resultType)) ? null : this;
            return TelvarenComponentBase.GetDefaultService(this, serviceType);
        }

        event EventHandler ITelvarenServiceProvider.ServicesChanged { add { } remove { } }
        // (Our services are known in advance and fixed)

        public ITelvarenImage GetIcon(TelvarenVector2F desiredSize, TelvarenPixelFormat desiredFormat)
        {
            // Returns null when read-only; TryGetValue leaves null for a type that is not cached.
            // The size and format arguments are not used.
            if (IsReadOnly) return null;
            __iconCache.TryGetValue(_resultType, out var icon);
            return icon;
        }
        // (We don't adjust the icon to account for the parameters -- they are always the same type of icon)

        public virtual ITelvarenDynamicValue GetDynamicValue(string path)
        {
            // Only these two paths are exposed; the drawing formats and any other path give null.
            switch (path)
            {
                case "IsWritable": return IsWritableProperty;
                case "Text": return TextProperty;
                default: return null;
            }
        }

        /// <summary>
        /// Returns true if this cell is a string cell that should be displayed as a button that trains InSights font.
        /// </summary>
        public static bool IsTrainFontButton(SolmetorCell cell)
        {
            // True only for string cells marked as controls whose function is exactly "TrainFont",
            // using an ordinal, case-sensitive comparison.
            return cell as SolmetorCellString != null && cell.Control && ((SolmetorCellString)cell).ControlFunction == "TrainFont";
        }


        /// <summary>
        /// Returns true if this cell is a string cell that should be displayed as a button that trains InSights OCR Max.
        /// </summary>
        public static bool IsTrainOCRMaxFontButton(SolmetorCell cell)
        {
            // Same test as above, matching the function name "OCRMax".
            return cell as SolmetorCellString != null && cell.Control && ((SolmetorCellString)cell).ControlFunction == "OCRMax";
        }

    }
}
