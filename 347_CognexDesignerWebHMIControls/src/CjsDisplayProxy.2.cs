using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Remote.View;
using Cognex.ServiceLocator;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Image Editing and Analysis Control.
    /// </summary>
    [Description(typeof(ControlResources), "CjsDisplayProxy_Description")]
    [DefaultComponentName("Display")]
    [TypeName("CjsDisplay")]
    [Category("Vision Controls and Displays")]
    [DisplayName("Display")]
    public class CjsDisplayProxy : CjsCompositeControlProxy
    {
        /// <summary>
        /// Each backing field pairs with one public property; the setter raises a change only when
        /// the value actually differs, so assigning an equal value is silent and cannot loop
        /// through bindings.
        /// </summary>
        private bool _EnableGraphics;
        private bool _ProcessedImagesVisible;
        private int _ImageRotation;
        private int _BaseImageRotation;
        private View _Source;
        private CjsColor _BackgroundColor;
        private bool _ClickToEdit;
        private bool _EnableZoomLabel;
        private CjsDisplayDataCollection _CommonSelectedGraphicProperty;
        private CjsDisplayDataCollection _SelectedHandle;
        private double _ZoomLevel;
        private int _ZoomType;
        private bool _ShowToolbar;
        private bool _ShowEditButtons;
        private bool _ShowPanControl;
        private CjsColor _SelectedPixelColor;
        private bool _IsEditingInProgress;
        private bool _IsAnyGraphicsAtInvalidLocation;

        /// <summary>
        /// Enable Graphics.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_EnableGraphics_Category")]
        [DisplayName("Enable Graphics")]
        [Editable]
        [Bindable]
        [Saved]
        public bool EnableGraphics
        {
            get
            {
                return _EnableGraphics;
            }
            set
            {
                // Plain != is enough for bool; a change raises "EnableGraphics", the same text as
                // the property name, which listeners rely on.
                if (value != _EnableGraphics)
                {
                    _EnableGraphics = value;
                    NotifyChange("EnableGraphics");
                }
            }
        }
        /// <summary>
        /// Indicates whether processed images are displayed.
        /// </summary>
        [Published(TagCreationOption.ReadWriteable,
            new[] { "InSightControllerFunctions" }
        )]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ProcessedImagesVisible_Category")]
        [DisplayName("Processed Images Visible")]
        [Editable(false, supportedRuntimes: new[] { "LegacyInSight" })]
        [Bindable]
        [Saved]
        public bool ProcessedImagesVisible
        {
            get
            {
                return _ProcessedImagesVisible;
            }
            set
            {
                // Equals on bool boxes both values and compares them; the result matches the plain
                // != used by EnableGraphics, so either form keeps the report-only-on-change rule.
                if (!Equals(value, _ProcessedImagesVisible))
                {
                    _ProcessedImagesVisible = value;
                    NotifyChange("ProcessedImagesVisible");
                }
            }
        }

        /// <summary>
        /// Rotation Angle of the image.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ImageRotation_Category")]
        [DisplayName("Image Rotation")]
        [Editable]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsViewRotationAngle))]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.ReadWriteable,
            new string[] { }
        )]
        public int ImageRotation
        {
            get
            {
                return _ImageRotation;
            }
            set
            {
                // Any int is stored as given; the rotation editor offers CjsViewRotationAngle
                // values, but a binding or tag write may set another number, and it is kept
                // unchanged.
                if (!Equals(value, _ImageRotation))
                {
                    _ImageRotation = value;
                    NotifyChange("ImageRotation");
                }
            }
        }

        /// <summary>
        /// Base Image Rotation. Rotation of the original stream image.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_BaseImageRotation_Category")]
        [DisplayName("Base Image Rotation")]
        [Editable(false, supportedRuntimes: new[] { "LegacyInSight" })]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.ReadWriteable,
            new[] { "LegacyInSight" }
        )]
        public int BaseImageRotation
        {
            get
            {
                return _BaseImageRotation;
            }
            set
            {
                // This is kept apart from ImageRotation so the base stream rotation and the user
                // rotation can each change and be reported on their own.
                if (!Equals(value, _BaseImageRotation))
                {
                    _BaseImageRotation = value;
                    NotifyChange("BaseImageRotation");
                }
            }
        }

        /// <summary>
        /// Source.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_Source_Category")]
        [DisplayName("Source")]
        [Editable]
        [TypeEditor("webhmi_disabled")]
        [Bindable]
        [Saved]
        public View Source
        {
            get
            {
                return _Source;
            }
            set
            {
                // View is compared with its own Equals; null to null is no change, so clearing an
                // already empty source raises nothing.
                if (!Equals(value, _Source))
                {
                    _Source = value;
                    NotifyChange("Source");
                }
            }
        }

        /// <summary>
        /// Background Color of the display.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_BackgroundColor_Category")]
        [DisplayName("Background Color")]
        [Editable]
        [Bindable]
        [Saved]
        public CjsColor BackgroundColor
        {
            get
            {
                return _BackgroundColor;
            }
            set
            {
                // CjsColor equality decides whether a change is raised, so two colour instances
                // that compare equal never trigger a redraw notification.
                if (!Equals(value, _BackgroundColor))
                {
                    _BackgroundColor = value;
                    NotifyChange("BackgroundColor");
                }
            }
        }

        /// <summary>
        /// Indicates whether interactive messaging with the InSight Vision (Host) is enabled.
        /// When TRUE, The displayed image will respond to mouse clicks, which initiates messaging with the Vision (Host) to move the image to the mouse location. 
        /// When FALSE, the host will not receive messages when the displayed image is clicked. 
        /// <remarks>
        /// Has no effect on runtimes other than InSight.
        /// </remarks>
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ClickToEdit_Category")]
        [DisplayName("Click to Edit")]
        [Editable(false, supportedRuntimes: new[] { "InSightControllerFunctions" })]
        [Bindable]
        [Saved]
        public bool ClickToEdit
        {
            get
            {
                return _ClickToEdit;
            }
            set
            {
                // Storing the flag is the whole effect here; the runtime decides what a click does
                // from the reported value.
                if (!Equals(value, _ClickToEdit))
                {
                    _ClickToEdit = value;
                    NotifyChange("ClickToEdit");
                }
            }
        }

        /// <summary>
        /// Enable Zoom label.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_EnableZoomLabel_Category")]
        [DisplayName("Enable Zoom Label")]
        [Editable()]
        [Bindable]
        [Saved]
        public bool EnableZoomLabel
        {
            get
            {
                return _EnableZoomLabel;
            }
            set
            {
                // Only a real toggle raises "EnableZoomLabel", so setting the label flag to its
                // current value does nothing.
                if (value != _EnableZoomLabel)
                {
                    _EnableZoomLabel = value;
                    NotifyChange("EnableZoomLabel");
                }
            }
        }

        /// <summary>
        /// SelectedGraphic
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_SelectedGraphic_Category")]
        [DisplayName("Selected Graphic")]
        [Editable(false, supportedRuntimes: new[] { "InSightControllerFunctions" })]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.ReadWriteable,
            new[] { "InSightControllerFunctions" }
        )]
        [TypeEditor("webhmi_disabled")]
        public CjsDisplayDataCollection SelectedGraphic
        {
            get
            {
                return _CommonSelectedGraphicProperty;
            }
            set
            {
                // Object.Equals compares by the collection type's own Equals; if that is reference
                // equality, a new collection with the same contents still counts as a change and
                // is reported.
                if (!Object.Equals(value, _CommonSelectedGraphicProperty))
                {
                    _CommonSelectedGraphicProperty = value;
                    // The notification name here is "CommonSelectedGraphic", not the property name
                    // "SelectedGraphic", so any listener keyed on the property name will not see
                    // this change; renaming either side changes which subscribers react.
                    NotifyChange("CommonSelectedGraphic");
                }
            }
        }

        /// <summary>
        /// SelectedHandle
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_SelectedHandle_Category")]
        [DisplayName("Selected Handle")]
        [Editable(false, supportedRuntimes: new[] { "InSightControllerFunctions" })]
        [Bindable]
        [Published(TagCreationOption.ReadWriteable,
            new[] { "InSightControllerFunctions"}
        )]
        [Saved]
        [TypeEditor("webhmi_disabled")]
        public CjsDisplayDataCollection SelectedHandle
        {
            get
            {
                return _SelectedHandle;
            }
            set
            {
                // Same rule as SelectedGraphic: a null value equals a null field and is not
                // reported, while going from null to a collection or back is.
                if (!Object.Equals(value, _SelectedHandle))
                {
                    _SelectedHandle = value;
                    NotifyChange("SelectedHandle");
                }
            }
        }
        #region Zoom Extension

        /// <summary>
        /// Gets or sets Zoom level of the display.
        /// </summary>
        [DisplayName("Zoom Level")]
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ZoomLevel_Category")]
        [Editable()]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.ReadWriteable, new string[] { })]
        [TypeEditor("webhmi_disabled")]
        public Double ZoomLevel
        {
            get
            {
                return _ZoomLevel;
            }
            set
            {
                // Double comparison through Equals treats NaN as equal to NaN, so setting NaN
                // twice reports once, whereas a plain != would report on every NaN assignment; 0.0
                // and -0.0 compare equal and are not reported as a change.
                if (!Equals(value, _ZoomLevel))
                {
                    _ZoomLevel = value;
                    NotifyChange("ZoomLevel");
                }
            }
        }

        /// <summary>
        /// Zoom Type
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ZoomType_Category")]
        [DisplayName("Zoom Type")]
        [Editable()]
        [Bindable]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsZoomType))]
        [Saved]
        [Published(TagCreationOption.ReadWriteable, new string[] { })]
        public int ZoomType
        {
            get
            {
                return _ZoomType;
            }
            set
            {
                // The stored value is an int shown through the CjsZoomType enum editor; values
                // outside that enum are neither rejected nor mapped.
                if (!Equals(value, _ZoomType))
                {
                    _ZoomType = value;
                    NotifyChange("ZoomType");
                }
            }
        }

        #endregion Zoom Extension
        #region ToolBarUI Extension
        /// <summary>
        /// Indicates whether the toolbar is visible on the display or not.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowToolbar_Category")]
        [Bindable]
        [DisplayName("Show Toolbar")]
        [Editable()]
        [Saved]
        public bool ShowToolbar
        {
            get
            {
                return _ShowToolbar;
            }
            set
            {
                // Toolbar visibility is reported under its own property name whenever it flips.
                if (!Equals(value, _ShowToolbar))
                {
                    _ShowToolbar = value;
                    NotifyChange("ShowToolbar");
                }
            }
        }

        /// <summary>
        /// Indicates whether the edit buttons are visible on the display or not.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowEditButtons_Category")]
        [DisplayName("Show Edit Buttons")]
        [Editable(false, supportedRuntimes: new[] { "InSightControllerFunctions" })]
        [Bindable]
        [Saved]
        public bool ShowEditButtons
        {
            get
            {
                return _ShowEditButtons;
            }
            set
            {
                // The edit buttons flag follows the same change-only notification as the toolbar
                // flag.
                if (!Equals(value, _ShowEditButtons))
                {
                    _ShowEditButtons = value;
                    NotifyChange("ShowEditButtons");
                }
            }
        }
        /// <summary>
        /// Indicates whether the Pan Image control is  visible on the display or not for QuickBuild only.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowPanControl_Category")]
        [DisplayName("Show Pan Control")]
        [Editable()]
        [Bindable]
        [Saved]
        public bool ShowPanControl
        {
            get
            {
                return _ShowPanControl;
            }
            set
            {
                // The pan control flag follows the same change-only notification as the other
                // toolbar flags.
                if (!Equals(value, _ShowPanControl))
                {
                    _ShowPanControl = value;
                    NotifyChange("ShowPanControl");
                }
            }
        }
        #endregion ToolBarUI Extension

        /// <summary>
        /// Selected Pixel Color
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_SelectedPixelColor_Category")]
        [DisplayName("Selected Pixel Color")]
        [Editable]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.ReadWriteable,
            new string[] { }
        )]
        [TypeEditor("webhmi_disabled")]
        public CjsColor SelectedPixelColor
        {
            get
            {
                return _SelectedPixelColor;
            }
            set
            {
                // The same equality rule as BackgroundColor applies, so repeating a pixel pick
                // with an equal colour is not reported.
                if (!Equals(value, _SelectedPixelColor))
                {
                    _SelectedPixelColor = value;
                    NotifyChange("SelectedPixelColor");
                }
            }
        }
        /// <summary>
        /// Indicates whether editing is in progress or not (enabling the editing tools in design). This property affects the setting of the IsInEditState local property in sltv.lua, should not be polled by the controller.
        /// </summary>
        [Saved]
        [Published(TagCreationOption.ReadWriteable,
            new[] { "InSightControllerFunctions" }
        )]
        public bool IsEditingInProgress
        {
            get
            {
                return _IsEditingInProgress;
            }
            set
            {
                // The setter has no side effects beyond the notification, so the runtime reacts
                // only through listeners of "IsEditingInProgress".
                if (!Equals(value, _IsEditingInProgress))
                {
                    _IsEditingInProgress = value;
                    NotifyChange("IsEditingInProgress");
                }
            }
        }

        /// <summary>
        /// Indicates whether any Graphics are located outside the current field of view (FOV) of the ICF.  This property has no effect on any Designer runtime and should not be poll'd by the controller.
        /// </summary>
        [Saved]
        [Published(TagCreationOption.ReadWriteable,
            new[] { "InSightControllerFunctions" }
        )]
        public bool IsAnyGraphicsAtInvalidLocation
        {
            get
            {
                return _IsAnyGraphicsAtInvalidLocation;
            }
            set
            {
                // As with the other flags, the value is stored and reported only when it changes;
                // nothing here computes it from the graphics.
                if (!Equals(value, _IsAnyGraphicsAtInvalidLocation))
                {
                    _IsAnyGraphicsAtInvalidLocation = value;
                    NotifyChange("IsAnyGraphicsAtInvalidLocation");
                }
            }
        }

        /// <summary>
        /// Puts the graphic that is passed in into edit mode. Acceptable strings are: $MAKE_FOCUS, $SCROLL, dd-d... (the id of the graphic) or "" (empty string);
        /// anything else will be ignored.
        /// </summary>
        [Published(new[] { "InSightControllerFunctions" })]
        public void EditGraphic([TypeEditor("EditGraphicInfo")]string address)
        {
        }

        /// <summary>
        /// Ends the edit of the currently edited graphic. 
        /// </summary>
        [Published(new[] { "InSightControllerFunctions" })]
        public void EndEditGraphic()
        {
        }

        /// <summary>
        /// If a graphic is being edited, will return the edited graphic to the value prior to the last edit of the graphic. Note: in order for this 
        /// to work on a collection, all the items in the array must have been edited; the cancellation is for a group action as well. Cannot be 
        /// called to cancel a move or resize of a graphic. <b><i>Does not work with LegacyInSight.</i></b>
        /// </summary>
        [Published(new[] { "InSightControllerFunctions" })]
        public void CancelEditGraphic()
        {
        }

        #region Zoom Extension

        /// <summary>
        /// To rotate the image by 90 degrees to Clockwise. Invoked by the Vision (host) on a runtime other than Designer or InSight. Invoked by the Designer client (ControlHost) on Designer runtime.
        /// </summary>
        [Published]
        public void Rotate90CW()
        {
        }

        /// <summary>
        /// To rotate the image by 90 degrees counter-clockwise. Invoked by the Vision (host) on a runtime other than
        /// Designer or InSight. Invoked by the Designer client (ControlHost) on Designer runtime.
        /// </summary>
        [Published]
        public void Rotate90CCW()
        {
        }

        /// <summary>
        /// Adjusts zoom level of the image. Invoked by the Vision (host) on a runtime other than Designer or InSight. Invoked by the Designer client (ControlHost) on Designer runtime.
        /// </summary>
        [Published]
        public void ZoomIn()
        {
        }

        /// <summary>
        /// Adjusts zoom level of the image. Invoked by the Vision (host) on a runtime other than Designer or InSight. Invoked by the Designer client (ControlHost) on Designer runtime.
        /// </summary>
        [Published]
        public void ZoomOut()
        {
        }

        /// <summary>
        /// Adjusts zoom level of the image. Invoked by the Vision (host) on a runtime other than Designer or InSight. Invoked by the Designer client (ControlHost) on Designer runtime.
        /// </summary>
        [Published]
        public void ZoomToFit()
        {
        }

        /// <summary>
        /// Adjusts zoom level of the image. Invoked by the Vision (host) on a runtime other than Designer or InSight. Invoked by the Designer client (ControlHost) on Designer runtime.
        /// </summary>
        [Published]
        public void ZoomToFill()
        {
        }

        /// <summary>
        /// Adjusts zoom level of the image. Invoked by the Vision (host) on a runtime other than Designer or InSight. Invoked by the Designer client (ControlHost) on Designer runtime.
        /// </summary>
        [Published]
        public void ZoomToFixed()
        {
        }

        /// <summary>
        /// Pans image about the specified co-ordinates on a runtime other than InSight. 
        /// </summary>
        [Published]
        public void Pan(decimal x, decimal y)
        {
        }

        /// <summary>
        /// Pans image to the specified co-ordinates on a runtime other than InSight.
        /// </summary>
        [Published]
        public void PanTo(decimal x, decimal y)
        {
        }
        #endregion Zoom Extension
    }
}
