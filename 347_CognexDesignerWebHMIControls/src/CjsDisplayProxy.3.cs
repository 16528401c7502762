/*
 * Keeps the state of an image display control as fifteen saved properties, each backed by its own
 * private field and written through a setter that returns early when the new value equals the
 * stored one and otherwise stores it and calls NotifyChange with the property name. Getters only
 * return the field, so no property computes or checks anything, and no property depends on
 * another. Rotation and zoom type are held as raw ints whose editors offer enum members, while the
 * view, color and selection values are kept as given. Published rotate, zoom and pan operations
 * are also declared on the type.
 */
using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Remote;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// The class attributes supply a type name, toolbox category, display name, default component
    /// name and a description; the description, like the property categories below, is given as a
    /// ControlResources type plus a key, so its text lives in the resources, not in this file.
    /// </summary>
    [TypeName("CjsDisplay")]
    [Category("Vision Controls and Displays")]
    [DisplayName("Display")]
    [DefaultComponentName("Display")]
    [Description(typeof(ControlResources), "CjsDisplayProxy_Description")]
    public class CjsDisplayProxy : CjsCompositeControlProxy
    {
        #region Properties

        // Display-specific properties.

        #region EnableGraphics

        /// <summary>
        /// Gets or sets a value indicating whether to allow the display to enable static transform graphics.
        /// </summary>
        [Bindable]
        [Saved]
        [Editable(true)]
        [DisplayName("Enable Graphics")]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_EnableGraphics_Category")]
        public bool EnableGraphics
        {
            // NoInlining on every accessor and method here stops the JIT from inlining them, so
            // each call runs through the accessor body itself rather than a copy folded into the
            // caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _enableGraphics;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // This is the static object.Equals, which boxes both bools and compares their
                // values; writing true over true returns here, so a write that changes nothing
                // never raises a change notice.
                if (Equals(value, _enableGraphics))
                {
                    return;
                }

                // The field is written before NotifyChange, so anything that reacts to the notice
                // and reads the getter already sees the new value; swapping these two lines would
                // expose the old one.
                _enableGraphics = value;

                // The name is a string literal, not nameof, so renaming the property leaves this
                // argument unchanged unless it is edited by hand.
                NotifyChange("EnableGraphics");
            }
        }
        #endregion

        #region ImageRotation

        /// <summary>
        /// Gets or sets the direction to rotate the image the next time it is displayed in the control.
        /// </summary>
        [Bindable]
        [Published(TagCreationOption.Ignore)]
        [Saved]
        [DisplayName("Image Rotation")]
        [Editable(true)]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsViewRotationAngle))]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ImageRotation_Category")]
        public int ImageRotation
        {
            // The value is a plain int while its editor lists the members of CjsViewRotationAngle,
            // so the field carries that enum's underlying number; neither accessor checks the
            // range, and any int, such as 7 or -1, is stored and returned as written.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _imageRotation;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _imageRotation))
                {
                    return;
                }

                _imageRotation = value;

                NotifyChange("ImageRotation");
            }
        }
        #endregion

        #region Source

        /// <summary>
        /// Gets or sets the view to associate with the display.
        /// </summary>
        [Bindable]
        [TypeEditor("webhmi_disabled")]
        [Saved]
        [DisplayName("Source")]
        [Editable(true)]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_Source_Category")]
        public View Source
        {
            // View is a reference type, so this getter returns null until some caller assigns a
            // view.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _source;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // For references, object.Equals returns true for the same instance or two nulls,
                // false when only one side is null, and otherwise calls value.Equals(_source); so
                // a View override of Equals decides whether a new but equal view counts as a
                // change, and null over null raises nothing.
                if (Equals(value, _source))
                {
                    return;
                }

                _source = value;

                NotifyChange("Source");
            }
        }
        #endregion

        #region BackgroundColor
        /// <summary>
        /// Gets or sets background color.
        /// </summary>
        [Editable(true)]
        [Bindable]
        [Saved]
        [DisplayName("Background Color")]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_BackgroundColor_Category")]
        public CjsColor BackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _backgroundColor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Two colors count as the same when object.Equals says so, which after its
                // reference and null checks defers to CjsColor's own Equals.
                if (Equals(value, _backgroundColor))
                {
                    return;
                }

                _backgroundColor = value;

                NotifyChange("BackgroundColor");
            }
        }

        #endregion

        #region ClickToEdit

        /// <summary>
        /// Carries only Saved, with none of the Bindable, Editable, DisplayName or Category
        /// attributes that the display settings above carry.
        /// </summary>
        [Saved]
        public bool ClickToEdit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _clickToEdit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _clickToEdit))
                {
                    return;
                }

                _clickToEdit = value;

                NotifyChange("ClickToEdit");
            }
        }

        #endregion

        #region EnableZoomLabel

        /// <summary>
        /// Gets or sets a value indicating whether to allow the display to show the zoom level when the zoom changes.
        /// </summary>
        [Bindable]
        [Saved]
        [DisplayName("Enable Zoom Label")]
        [Editable(true)]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_EnableZoomLabel_Category")]
        public bool EnableZoomLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _enableZoomLabel;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _enableZoomLabel))
                {
                    return;
                }

                _enableZoomLabel = value;

                NotifyChange("EnableZoomLabel");
            }
        }
        #endregion

        #region SelectedGraphic

        /// <summary>
        /// Typed as object, so any value can be stored here; the setter's comparison uses the
        /// stored value's own Equals, so a different instance that compares equal to the current
        /// one raises no notice.
        /// </summary>
        [TypeEditor("webhmi_disabled")]
        [Saved]
        public object SelectedGraphic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectedGraphic;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _selectedGraphic))
                {
                    return;
                }

                _selectedGraphic = value;

                NotifyChange("SelectedGraphic");
            }
        }
        #endregion

        #region SelectedHandle
        /// <summary>
        /// Set independently of SelectedGraphic: nothing in this class clears or updates one
        /// selection when the other changes, so the pair can be out of step.
        /// </summary>
        [TypeEditor("webhmi_disabled")]
        [Saved]
        public object SelectedHandle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectedHandle;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _selectedHandle))
                {
                    return;
                }

                _selectedHandle = value;

                NotifyChange("SelectedHandle");
            }
        }
        #endregion

        #region ZoomLevel
        /// <summary>
        /// Gets or sets a value indicating the zoom level of the image in pixels per pixel.
        /// </summary>
        [Editable(true)]
        [Bindable]
        [Published(TagCreationOption.Ignore)]
        [TypeEditor("webhmi_disabled")]
        [Saved]
        [DisplayName("Zoom Level")]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ZoomLevel_Category")]
        public double ZoomLevel
        {
            // Returns 0.0, the default of an unassigned double field, until a caller sets a zoom
            // level.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _zoomLevel;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The boxed doubles are compared with Double.Equals, which treats NaN as equal to
                // NaN; so NaN written twice notifies once, 2.0 over 2.0 returns here, and 2.0 over
                // 1.999 stores and notifies.
                if (Equals(value, _zoomLevel))
                {
                    return;
                }

                _zoomLevel = value;

                NotifyChange("ZoomLevel");
            }
        }

        #endregion

        #region ZoomType

        /// <summary>
        /// Gets or sets the zoom type to use to generate the zoomed image.
        /// </summary>
        [Bindable]
        [Published(TagCreationOption.Ignore)]
        [Saved]
        [DisplayName("Zoom Type")]
        [Editable(true)]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsZoomType))]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ZoomType_Category")]
        public int ZoomType
        {
            // As with ImageRotation, the int holds the numeric value of a CjsZoomType member
            // chosen in the editor, and the setter stores any int without a range check.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _zoomType;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _zoomType))
                {
                    return;
                }

                _zoomType = value;

                NotifyChange("ZoomType");
            }
        }
        #endregion

        #region ShowToolbar

        /// <summary>
        /// Gets or sets a ShowToolbar value indicating whether to show the toolbar.
        /// </summary>
        [Bindable]
        [Editable(true)]
        [Saved]
        [DisplayName("Show Toolbar")]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowToolbar_Category")]
        public bool ShowToolbar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showToolbar;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _showToolbar))
                {
                    return;
                }

                _showToolbar = value;

                NotifyChange("ShowToolbar");
            }
        }
        #endregion

        #region ShowEditButtons

        /// <summary>
        /// Like ClickToEdit, this flag carries only Saved, so it has no display name, category or
        /// Bindable mark.
        /// </summary>
        [Saved]
        public bool ShowEditButtons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showEditButtons;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _showEditButtons))
                {
                    return;
                }

                _showEditButtons = value;

                NotifyChange("ShowEditButtons");
            }
        }
        #endregion

        #region ShowPanControl

        /// <summary>
        /// Gets or sets a value indicating whether to show the pan control.
        /// </summary>
        [Bindable]
        [Editable(true)]
        [Saved]
        [DisplayName("Show Pan Control")]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowPanControl_Category")]
        public bool ShowPanControl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showPanControl;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _showPanControl))
                {
                    return;
                }

                _showPanControl = value;

                NotifyChange("ShowPanControl");
            }
        }

        #endregion

        #region IsEditingInProgress

        /// <summary>
        /// A saved flag that notifies on every real change, so a listener on NotifyChange sees each
        /// switch between true and false once.
        /// </summary>
        [Saved]
        public bool IsEditingInProgress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isEditingInProgress;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _isEditingInProgress))
                {
                    return;
                }

                _isEditingInProgress = value;
                NotifyChange("IsEditingInProgress");
            }
        }
        #endregion

        #region IsAnyGraphicsAtInvalidLocation

        /// <summary>
        /// Same saved flag pattern as IsEditingInProgress; this class only stores the value and
        /// never derives it from the graphics or the selection.
        /// </summary>
        [Saved]
        public bool IsAnyGraphicsAtInvalidLocation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isAnyGraphicsAtInvalidLocation;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _isAnyGraphicsAtInvalidLocation))
                {
                    return;
                }

                _isAnyGraphicsAtInvalidLocation = value;
                NotifyChange("IsAnyGraphicsAtInvalidLocation");
            }
        }
        #endregion

        #endregion

        #region Methods

        [Published]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Rotate90CW()
        {
        }

        [Published]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Rotate90CCW()
        {
        }

        [Published]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZoomIn()
        {
        }

        [Published]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZoomOut()
        {
        }

        [Published]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZoomToFit()
        {
        }

        [Published]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZoomToFill()
        {
        }

        [Published]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZoomToFixed()
        {
        }

        [Published]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Pan(decimal x, decimal y)
        {
        }

        [Published]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PanTo(decimal x, decimal y)
        {
        }
        #endregion

        #region Initialization

        /// <summary>
        /// The constructor assigns nothing, so every property starts at its field default: false
        /// for the flags, 0 for both ints, 0.0 for ZoomLevel, null for Source and both selections,
        /// and default(CjsColor) for BackgroundColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CjsDisplayProxy()
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Each field backs exactly one property above and is read and written only by that
        /// property's accessors within this class.
        /// </summary>
        private bool _enableGraphics;
        private int _imageRotation;
        private View _source;
        private CjsColor _backgroundColor;
        private bool _clickToEdit;
        private bool _enableZoomLabel;
        private object _selectedGraphic;
        private object _selectedHandle;
        private double _zoomLevel;
        private int _zoomType;
        private bool _showToolbar;
        private bool _showEditButtons;
        private bool _showPanControl;
        private bool _isEditingInProgress;
        private bool _isAnyGraphicsAtInvalidLocation;

        #endregion
    }
}
