namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Remote.View;
    using Cognex.Designer.WebHMI.Controls.DataProviders;
    using System;

    /// <summary>
    /// Proxy definition for the Composite Display Control.
    /// </summary>
    [DisplayName("Display")]
    [Description(typeof(ControlResources), "CjsDisplayProxy_Description")]
    [Category("Vision Controls and Displays")]
    [DefaultComponentName("Display")]
    [TypeName("CjsDisplay")]
    public class CjsDisplayProxy : CjsCompositeControlProxy
    {
        /// <summary>
        /// Until a saved value or a binding assigns them, backing fields hold the CLR defaults:
        /// false for bool, 0 for int, 0.0 for double and null for reference types.
        /// </summary>
        private bool enableGraphics;
        private bool processedImagesVisible;
        private int imageRotation;
        private int baseImageRotation;
        private View source;
        private CjsColor backgroundColor;
        private bool clickToEdit;
        private bool enableZoomLabel;
        private CjsDisplayDataCollection selectedGraphic;
        private CjsDisplayDataCollection selectedHandle;
        private double zoomLevel;
        private int zoomType;
        private bool showToolbar;
        private bool showEditButtons;
        private bool showPanControl;
        private CjsColor selectedPixelColor;
        /// <summary>
        /// Unlike most properties here, IsEditingInProgress and IsAnyGraphicsAtInvalidLocation
        /// carry only Published and Saved, not Bindable or Editable.
        /// </summary>
        private bool isEditingInProgress;
        private bool isAnyGraphicsAtInvalidLocation;

        /// <summary>True while the host application shuts down.</summary>
        private static bool VisionObjectEquals(object a, object b) => object.Equals(a, b);

        private static bool IsShuttingDown => Cognex.ServiceLocator.Locator.Current?.GetInstanceOrDefault<IHostApplication>()?.IsShuttingDown == true;

        /// <summary>
        /// Determines whether graphics editing is allowed
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_EnableGraphics_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Enable Graphics")]
        public bool EnableGraphics
        {
            get
            {
                return this.enableGraphics;
            }

            set
            {
                // This early return keeps NotifyChange to real changes, so assigning the current
                // value is silent. Every setter below follows the same compare, store, notify
                // order.
                if (object.Equals(value, this.enableGraphics))
                {
                    return;
                }

                // The field is written before NotifyChange, so anything that reads EnableGraphics
                // in response to the notification sees the new value. Swapping these two steps
                // would let it see the old one.
                this.enableGraphics = value;

                // The property name is passed as a string literal, so renaming the property does
                // not update it.
                NotifyChange("EnableGraphics");
            }
        }

        /// <summary>
        /// Determines whether processed images are visible
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ProcessedImagesVisible_Category")]
        [Editable(0, "LegacyInSight")]
        [Bindable]
        [Saved]
        [DisplayName("Processed Images Visible")]
        [Published(TagCreationOption.ReadOnly, "InSightControllerFunctions")]
        public bool ProcessedImagesVisible
        {
            get
            {
                return this.processedImagesVisible;
            }

            set
            {
                if (object.Equals(value, this.processedImagesVisible))
                {
                    return;
                }

                this.processedImagesVisible = value;

                // During shutdown the new value is still stored and only the notification is
                // skipped. The getter then returns the last assignment even though no listener was
                // told about it.
                if (!IsShuttingDown)
                {
                    NotifyChange("ProcessedImagesVisible");
                }
            }
        }

        /// <summary>
        /// Determines the rotation of the main image.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ImageRotation_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Image Rotation")]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsViewRotationAngle))]
        [Published(TagCreationOption.ReadOnly)]
        public int ImageRotation
        {
            get
            {
                return this.imageRotation;
            }

            set
            {
                // There is no range check here. Any int is stored, including numbers that are not
                // members of the CjsViewRotationAngle values the editor offers. The comparison is
                // on the raw number, so assigning 90 over 90 does nothing.
                if (object.Equals(value, this.imageRotation))
                {
                    return;
                }

                this.imageRotation = value;

                NotifyChange("ImageRotation");
            }
        }

        /// <summary>
        /// Determines the rotation of the base image
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_BaseImageRotation_Category")]
        [Editable(0, "LegacyInSight")]
        [Bindable]
        [Saved]
        [DisplayName("Base Image Rotation")]
        [Published(TagCreationOption.ReadOnly, "LegacyInSight")]
        public int BaseImageRotation
        {
            get
            {
                return this.baseImageRotation;
            }

            set
            {
                if (object.Equals(value, this.baseImageRotation))
                {
                    return;
                }

                this.baseImageRotation = value;

                NotifyChange("BaseImageRotation");
            }
        }

        /// <summary>
        /// Determines the source for the main image
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_Source_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Source")]
        [TypeEditor("webhmi_disabled")]
        public View Source
        {
            get
            {
                return this.source;
            }

            set
            {
                // object.Equals treats two nulls as equal and treats null against non-null as
                // different. Clearing an already-null Source is silent, while clearing one that is
                // set notifies. For two non-null values, View's own Equals decides.
                if (object.Equals(value, this.source))
                {
                    return;
                }

                this.source = value;

                NotifyChange("Source");
            }
        }

        /// <summary>
        /// Determines the display's background color.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_BackgroundColor_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Background Color")]
        public CjsColor BackgroundColor
        {
            get
            {
                return this.backgroundColor;
            }

            set
            {
                // For a non-null CjsColor, the early return depends on CjsColor's own Equals.
                if (object.Equals(value, this.backgroundColor))
                {
                    return;
                }

                this.backgroundColor = value;

                NotifyChange("BackgroundColor");
            }
        }

        /// <summary>
        /// Determines whether the control can be double-clicked at runtime to show
        /// the control editor.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ClickToEdit_Category")]
        [Editable(0, "InSightControllerFunctions")]
        [Bindable]
        [Saved]
        [DisplayName("Click to Edit")]
        public bool ClickToEdit
        {
            get
            {
                return this.clickToEdit;
            }

            set
            {
                if (object.Equals(value, this.clickToEdit))
                {
                    return;
                }

                this.clickToEdit = value;

                NotifyChange("ClickToEdit");
            }
        }

        /// <summary>
        /// Determines whether or not the Zoom Label is shown
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_EnableZoomLabel_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Enable Zoom Label")]
        public bool EnableZoomLabel
        {
            get
            {
                return this.enableZoomLabel;
            }

            set
            {
                if (object.Equals(value, this.enableZoomLabel))
                {
                    return;
                }

                this.enableZoomLabel = value;

                // Suppressed during shutdown, like ProcessedImagesVisible; EnableGraphics and the
                // other toolbar settings notify regardless.
                if (!IsShuttingDown)
                {
                    NotifyChange("EnableZoomLabel");
                }
            }
        }

        /// <summary>
        /// Determines the currently selected graphic
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_SelectedGraphic_Category")]
        [TypeEditor("webhmi_disabled")]
        [Editable(0, "InSightControllerFunctions")]
        [Bindable]
        [Saved]
        [DisplayName("Selected Graphic")]
        [Published(TagCreationOption.ReadOnly, "InSightControllerFunctions")]
        public CjsDisplayDataCollection SelectedGraphic
        {
            get
            {
                return this.selectedGraphic;
            }

            set
            {
                // Equality here is whatever CjsDisplayDataCollection.Equals decides. If that
                // compares references, assigning a different collection with the same contents
                // still notifies.
                if (object.Equals(value, this.selectedGraphic))
                {
                    return;
                }

                this.selectedGraphic = value;

                NotifyChange("SelectedGraphic");
            }
        }

        /// <summary>
        /// Determines the currently selected handle of the currently selected graphic
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_SelectedHandle_Category")]
        [Editable(0, "InSightControllerFunctions")]
        [Bindable]
        [Saved]
        [DisplayName("Selected Handle")]
        [TypeEditor("webhmi_disabled")]
        [Published(TagCreationOption.ReadOnly, "InSightControllerFunctions")]
        public CjsDisplayDataCollection SelectedHandle
        {
            get
            {
                return this.selectedHandle;
            }

            set
            {
                if (object.Equals(value, this.selectedHandle))
                {
                    return;
                }

                this.selectedHandle = value;

                NotifyChange("SelectedHandle");
            }
        }

        /// <summary>
        /// Determines the current zoom level of the display
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ZoomLevel_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Zoom Level")]
        [TypeEditor("webhmi_disabled")]
        [Published(TagCreationOption.ReadOnly)]
        public double ZoomLevel
        {
            get
            {
                return this.zoomLevel;
            }

            set
            {
                // ZoomLevel is a double, so object.Equals boxes both sides and uses Double.Equals.
                // Two NaN values therefore count as equal, and so do 0.0 and -0.0; neither case
                // raises a notification. Setting 1.5 when the level is already 1.5 also returns
                // here.
                if (object.Equals(value, this.zoomLevel))
                {
                    return;
                }

                this.zoomLevel = value;

                NotifyChange("ZoomLevel");
            }
        }

        /// <summary>
        /// Determines the type of zoom active on the display
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ZoomType_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Zoom Type")]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsZoomType))]
        [Published(TagCreationOption.ReadOnly)]
        public int ZoomType
        {
            get
            {
                return this.zoomType;
            }

            set
            {
                // As with ImageRotation, any int is accepted, whether or not it matches a
                // CjsZoomType member shown by the editor.
                if (object.Equals(value, this.zoomType))
                {
                    return;
                }

                this.zoomType = value;

                NotifyChange("ZoomType");
            }
        }

        /// <summary>
        /// Determines whether the toolbar shows
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowToolbar_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Show Toolbar")]
        public bool ShowToolbar
        {
            get
            {
                return this.showToolbar;
            }

            set
            {
                if (object.Equals(value, this.showToolbar))
                {
                    return;
                }

                this.showToolbar = value;

                NotifyChange("ShowToolbar");
            }
        }

        /// <summary>
        /// Determines whether the edit buttons show
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowEditButtons_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Show Edit Buttons")]
        public bool ShowEditButtons
        {
            get
            {
                return this.showEditButtons;
            }

            set
            {
                if (object.Equals(value, this.showEditButtons))
                {
                    return;
                }

                this.showEditButtons = value;

                NotifyChange("ShowEditButtons");
            }
        }

        /// <summary>
        /// Determines whether the Pan control is visible
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowPanControl_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Show Pan Control")]
        public bool ShowPanControl
        {
            get
            {
                return this.showPanControl;
            }

            set
            {
                // This setter compares through VisionObjectEquals rather than object.Equals, so
                // whether the notification fires depends on that helper's result.
                if (VisionObjectEquals(value, this.showPanControl))
                {
                    return;
                }

                this.showPanControl = value;

                if (!IsShuttingDown)
                {
                    NotifyChange("ShowPanControl");
                }
            }
        }

        /// <summary>
        /// Determines the color of the selected pixel
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_SelectedPixelColor_Category")]
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Selected Pixel Color")]
        [TypeEditor("webhmi_disabled")]
        [Published(TagCreationOption.ReadOnly)]
        public CjsColor SelectedPixelColor
        {
            get
            {
                return this.selectedPixelColor;
            }

            set
            {
                if (object.Equals(value, this.selectedPixelColor))
                {
                    return;
                }

                this.selectedPixelColor = value;

                // This is read-only when published, yet the setter is public. Any caller can
                // assign it, and the same equality and shutdown rules apply.
                if (!IsShuttingDown)
                {
                    NotifyChange("SelectedPixelColor");
                }
            }
        }

        /// <summary>
        /// Tells clients whether the control is currently in the middle of an edit.
        /// </summary>
        [Published(TagCreationOption.ReadOnly)]
        [Saved]
        public bool IsEditingInProgress
        {
            get
            {
                return this.isEditingInProgress;
            }

            set
            {
                if (object.Equals(value, this.isEditingInProgress))
                {
                    return;
                }

                this.isEditingInProgress = value;

                // The change is stored even during shutdown, but listeners are only told while
                // IsShuttingDown is false.
                if (!IsShuttingDown)
                {
                    NotifyChange("IsEditingInProgress");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [Any Graphics At Invalid Location]
        /// </summary>
        [Published(TagCreationOption.ReadOnly, "InSightControllerFunctions")]
        [Saved]
        public bool IsAnyGraphicsAtInvalidLocation
        {
            get
            {
                return this.isAnyGraphicsAtInvalidLocation;
            }

            set
            {
                if (object.Equals(value, this.isAnyGraphicsAtInvalidLocation))
                {
                    return;
                }

                this.isAnyGraphicsAtInvalidLocation = value;

                // Unlike IsEditingInProgress, this setter notifies even while IsShuttingDown is
                // true.
                NotifyChange("IsAnyGraphicsAtInvalidLocation");
            }
        }
#region Published Methods

        /// <summary>
        /// Begin a editing a selected graphic or handle identified by its 1-based path through the graphic tree, e.g.
        /// '4.2' refers to the second child of graphic 4, and '3' refers to graphic 3.  See 'Selected Graphic' property.  The current graph can be edited by using 'Graphics' as the path.
        /// </summary>
        /// <param name="address">A unique identifier for a graphic.
        /// See the summary above for details on the address format.</param>
        [Published]
        public void EditGraphic([TypeEditor("EditGraphicInfo")]
            string address)
        {
        }

        /// <summary>
        /// End editing the selected graphic or handle, adding changes back into the script.
        /// </summary>
        [Published]
        public void EndEditGraphic()
        {
        }

        /// <summary>
        /// Cancel changes in the selected graphic or handle.
        /// </summary>
        [Published]
        public void CancelEditGraphic()
        {
        }

        /// <summary>
        /// Rotate the image by 90 degrees clockwise.
        /// </summary>
        [Published]
        public void Rotate90CW()
        {
        }

        /// <summary>
        /// Rotate the image by 90 degrees counter-clockwise.
        /// </summary>
        [Published]
        public void Rotate90CCW()
        {
        }

        /// <summary>
        /// Zoom the image in by the standard factor
        /// </summary>
        [Published]
        public void ZoomIn()
        {
        }

        /// <summary>
        /// Zoom the image out by the standard factor
        /// </summary>
        [Published]
        public void ZoomOut()
        {
        }

        /// <summary>
        /// Zoom to make the entire image fit within the display
        /// </summary>
        [Published]
        public void ZoomToFit()
        {
        }

        /// <summary>
        /// Zoom to make the image fill the display
        /// </summary>
        [Published]
        public void ZoomToFill()
        {
        }

        /// <summary>
        /// Zoom back up to 1 pixel for 1 pixel
        /// </summary>
        [Published]
        public void ZoomToFixed()
        {
        }

        /// <summary>
        /// Pan the image by x,y pixels
        /// </summary>
        [Published]
        public void Pan(decimal x, decimal y)
        {
        }

        /// <summary>
        /// Pan the image so the passed point becomes the center of the display
        /// </summary>
        [Published]
        public void PanTo(decimal x, decimal y)
        {
        }
#endregion
    }
}
