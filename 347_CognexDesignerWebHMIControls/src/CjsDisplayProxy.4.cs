/*
 * Declares the design-time proxy for a web HMI image display control, which holds that control's
 * saved and bindable settings and its runtime state. Each property follows one pattern: the setter
 * compares the new value with its private backing field, returns early if they are equal, and
 * otherwise stores the value and calls NotifyChange with the property's own name. The proxy shares
 * no state across properties, and no call order is needed. Attributes on each member tell the
 * designer framework how to categorize, persist, bind, edit and publish it. The published methods
 * give the display's toolbar actions and graphic-editing commands a callable signature.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Remote.View;

#pragma warning disable 1591

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// The TypeName attribute gives the name "CjsDisplay", which differs from the class name, and
    /// DefaultComponentName supplies "Display" as the base name for new instances.
    /// </summary>
    [DefaultComponentName("Display")]
    [Category("Vision Controls and Displays")]
    [DisplayName("Display")]
    [Description(typeof(ControlResources), "CjsDisplayProxy_Description")]
    [TypeName("CjsDisplay")]
    public class CjsDisplayProxy : CjsCompositeControlProxy
    {
        #region Properties

        /// <summary>
        /// Like every property below, this setter raises a change only when the value really
        /// changes, so assigning the current value again sends no NotifyChange.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_EnableGraphics_Category")]
        [Saved]
        [DisplayName("Enable Graphics")]
        [Bindable]
        [Editable]
        public bool EnableGraphics
        {
            get => this.enableGraphics;
            set
            {
                // object.Equals boxes both value-type operands and compares them by value. For
                // reference types it returns true when both are null, so setting null over null is
                // also a no-op.
                if (object.Equals(value, this.enableGraphics))
                {
                    return;
                }

                this.enableGraphics = value;
                // The string passed is nameof(EnableGraphics), so renaming the property keeps the
                // notified name in step with it; a hand-written literal would not follow a rename.
                this.NotifyChange(nameof(EnableGraphics));
            }
        }

        /// <summary>
        /// The two ProjectType arguments to Editable, and the ControlProxyFunction argument to
        /// Published, limit editing and tag publishing in ways the framework decides. The tag is
        /// created read-only.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ProcessedImagesVisible_Category")]
        [Saved]
        [DisplayName("Processed Images Visible")]
        [Bindable]
        [Editable(ProjectType.All, ProjectType.LegacyInSight)]
        [Published(TagCreationOption.ReadOnly, ControlProxyFunction.InSightControllerFunctions)]
        public bool ProcessedImagesVisible
        {
            get => this.processedImagesVisible;
            set
            {
                if (object.Equals(value, this.processedImagesVisible))
                {
                    return;
                }

                this.processedImagesVisible = value;
                this.NotifyChange(nameof(ProcessedImagesVisible));
            }
        }

        /// <summary>
        /// The setter stores any int without checking it against CjsViewRotationAngle. That enum
        /// only feeds the combo-box editor, so a binding or code that writes an out-of-range number
        /// keeps it as given.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ImageRotation_Category")]
        [Saved]
        [DisplayName("Image Rotation")]
        [Bindable]
        [Editable]
        [Published(TagCreationOption.ReadOnly)]
        [TypeEditor(EditorNames.FilteredComboBoxEditor, typeof(Controls.DataProviders.EnumProvider), typeof(CjsViewRotationAngle))]
        public int ImageRotation
        {
            get => this.imageRotation;
            set
            {
                if (object.Equals(value, this.imageRotation))
                {
                    return;
                }

                this.imageRotation = value;
                this.NotifyChange(nameof(ImageRotation));
            }
        }

        /// <summary>
        /// Unlike ImageRotation, this property has no enum editor, and Published names a
        /// ProjectType rather than a ControlProxyFunction, so it is published under a different
        /// condition.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_BaseImageRotation_Category")]
        [Bindable]
        [Saved]
        [DisplayName("Base Image Rotation")]
        [Editable(ProjectType.All, ProjectType.LegacyInSight)]
        [Published(TagCreationOption.ReadOnly, ProjectType.LegacyInSight)]
        public int BaseImageRotation
        {
            get => this.baseImageRotation;
            set
            {
                if (object.Equals(value, this.baseImageRotation))
                {
                    return;
                }

                this.baseImageRotation = value;
                this.NotifyChange(nameof(BaseImageRotation));
            }
        }

        /// <summary>
        /// The Source setter compares View references with object.Equals, so a View whose Equals is
        /// not overridden triggers a notification only when a different instance is assigned.
        /// TypeEditor Disabled means the designer shows no editor for it.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_Source_Category")]
        [Saved]
        [DisplayName("Source")]
        [Editable]
        [Bindable]
        [TypeEditor(EditorNames.Disabled)]
        public View Source
        {
            get => this.source;
            set
            {
                if (object.Equals(value, this.source))
                {
                    return;
                }

                this.source = value;
                this.NotifyChange(nameof(Source));
            }
        }

        /// <summary>
        /// Whether assigning an equal but separate CjsColor notifies depends on the Equals that
        /// CjsColor defines. If that type does not override Equals, only the same instance counts
        /// as unchanged.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_BackgroundColor_Category")]
        [Saved]
        [DisplayName("Background Color")]
        [Editable]
        [Bindable]
        public CjsColor BackgroundColor
        {
            get => this.backgroundColor;
            set
            {
                if (object.Equals(value, this.backgroundColor))
                {
                    return;
                }

                this.backgroundColor = value;
                this.NotifyChange(nameof(BackgroundColor));
            }
        }

        /// <summary>
        /// Like SelectedGraphic, SelectedHandle and ShowEditButtons, this property passes
        /// ProjectType.InSightControllerFunctions to Editable, grouping it with the graphic-editing
        /// features.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ClickToEdit_Category")]
        [Saved]
        [DisplayName("Click to Edit")]
        [Bindable]
        [Editable(ProjectType.All, ProjectType.InSightControllerFunctions)]
        public bool ClickToEdit
        {
            get => this.clickToEdit;
            set
            {
                if (object.Equals(value, this.clickToEdit))
                {
                    return;
                }

                this.clickToEdit = value;
                this.NotifyChange(nameof(ClickToEdit));
            }
        }

        /// <summary>
        /// A plain toggle with the standard change check. It is not published, so unlike ZoomLevel
        /// or ZoomType it gets no tag.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_EnableZoomLabel_Category")]
        [Saved]
        [DisplayName("Enable Zoom Label")]
        [Bindable]
        [Editable]
        public bool EnableZoomLabel
        {
            get => this.enableZoomLabel;
            set
            {
                if (object.Equals(value, this.enableZoomLabel))
                {
                    return;
                }

                this.enableZoomLabel = value;
                this.NotifyChange(nameof(EnableZoomLabel));
            }
        }

        /// <summary>
        /// Only replacing the collection reference goes through this setter. Adding, removing or
        /// changing items inside the current CjsDisplayDataCollection raises no NotifyChange here.
        /// Assigning the same instance again is also ignored.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_SelectedGraphic_Category")]
        [Saved]
        [DisplayName("Selected Graphic")]
        [Editable(ProjectType.All, ProjectType.InSightControllerFunctions)]
        [Bindable]
        [Published(TagCreationOption.ReadOnly, ControlProxyFunction.InSightControllerFunctions)]
        [TypeEditor(EditorNames.Disabled)]
        public CjsDisplayDataCollection SelectedGraphic
        {
            get => this.selectedGraphic;
            set
            {
                if (object.Equals(value, this.selectedGraphic))
                {
                    return;
                }

                this.selectedGraphic = value;
                this.NotifyChange(nameof(SelectedGraphic));
            }
        }

        /// <summary>
        /// This property mirrors SelectedGraphic: same attributes, same reference-based change
        /// check, and a separate backing field.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_SelectedHandle_Category")]
        [Saved]
        [DisplayName("Selected Handle")]
        [Editable(ProjectType.All, ProjectType.InSightControllerFunctions)]
        [Bindable]
        [Published(TagCreationOption.ReadOnly, ControlProxyFunction.InSightControllerFunctions)]
        [TypeEditor(EditorNames.Disabled)]
        public CjsDisplayDataCollection SelectedHandle
        {
            get => this.selectedHandle;
            set
            {
                if (object.Equals(value, this.selectedHandle))
                {
                    return;
                }

                this.selectedHandle = value;
                this.NotifyChange(nameof(SelectedHandle));
            }
        }

        /// <summary>
        /// Because double.Equals treats NaN as equal to NaN, setting NaN when the field already
        /// holds NaN sends no notification. Setting 0.0 over -0.0 is also ignored, since those two
        /// compare equal.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ZoomLevel_Category")]
        [Saved]
        [DisplayName("Zoom Level")]
        [Editable]
        [Bindable]
        [TypeEditor(EditorNames.Disabled)]
        [Published(TagCreationOption.ReadOnly)]
        public double ZoomLevel
        {
            get => this.zoomLevel;
            set
            {
                if (object.Equals(value, this.zoomLevel))
                {
                    return;
                }

                this.zoomLevel = value;
                this.NotifyChange(nameof(ZoomLevel));
            }
        }

        /// <summary>
        /// ZoomType is stored as an int, like ImageRotation. The CjsZoomType enum shapes only the
        /// combo-box choices, so the setter accepts any number.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ZoomType_Category")]
        [Saved]
        [DisplayName("Zoom Type")]
        [Editable]
        [Bindable]
        [Published(TagCreationOption.ReadOnly)]
        [TypeEditor(EditorNames.FilteredComboBoxEditor, typeof(Controls.DataProviders.EnumProvider), typeof(CjsZoomType))]
        public int ZoomType
        {
            get => this.zoomType;
            set
            {
                if (object.Equals(value, this.zoomType))
                {
                    return;
                }

                this.zoomType = value;
                this.NotifyChange(nameof(ZoomType));
            }
        }

        /// <summary>
        /// This property and the two that follow are plain bool toggles with the same equality
        /// guard and no published tag.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowToolbar_Category")]
        [Saved]
        [DisplayName("Show Toolbar")]
        [Bindable]
        [Editable]
        public bool ShowToolbar
        {
            get => this.showToolbar;
            set
            {
                if (object.Equals(value, this.showToolbar))
                {
                    return;
                }

                this.showToolbar = value;
                this.NotifyChange(nameof(ShowToolbar));
            }
        }

        /// <summary>
        /// Editing for this toggle is limited with the same ProjectType argument as the other
        /// graphic-editing members.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowEditButtons_Category")]
        [Saved]
        [DisplayName("Show Edit Buttons")]
        [Bindable]
        [Editable(ProjectType.All, ProjectType.InSightControllerFunctions)]
        public bool ShowEditButtons
        {
            get => this.showEditButtons;
            set
            {
                if (object.Equals(value, this.showEditButtons))
                {
                    return;
                }

                this.showEditButtons = value;
                this.NotifyChange(nameof(ShowEditButtons));
            }
        }

        /// <summary>
        /// This toggle is Editable with no arguments, so unlike ShowEditButtons it is not limited
        /// to a project type.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_ShowPanControl_Category")]
        [Saved]
        [DisplayName("Show Pan Control")]
        [Editable]
        [Bindable]
        public bool ShowPanControl
        {
            get => this.showPanControl;
            set
            {
                if (object.Equals(value, this.showPanControl))
                {
                    return;
                }

                this.showPanControl = value;
                this.NotifyChange(nameof(ShowPanControl));
            }
        }

        /// <summary>
        /// The Disabled editor and the read-only published tag make this a value written by code or
        /// bindings, not typed in the designer. The change check follows CjsColor's Equals, as with
        /// BackgroundColor.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayProxy_Props_SelectedPixelColor_Category")]
        [Saved]
        [DisplayName("Selected Pixel Color")]
        [Editable]
        [Bindable]
        [Published(TagCreationOption.ReadOnly)]
        [TypeEditor(EditorNames.Disabled)]
        public CjsColor SelectedPixelColor
        {
            get => this.selectedPixelColor;
            set
            {
                if (object.Equals(value, this.selectedPixelColor))
                {
                    return;
                }

                this.selectedPixelColor = value;
                this.NotifyChange(nameof(SelectedPixelColor));
            }
        }

        /// <summary>
        /// With no Category, DisplayName, Editable or Bindable attributes, this state appears only
        /// as a saved value and a read-only published tag, not as a property-grid entry.
        /// </summary>
        [Saved]
        [Published(TagCreationOption.ReadOnly, ControlProxyFunction.InSightControllerFunctions)]
        public bool IsEditingInProgress
        {
            get => this.isEditingInProgress;
            set
            {
                if (object.Equals(value, this.isEditingInProgress))
                {
                    return;
                }

                this.isEditingInProgress = value;
                this.NotifyChange(nameof(IsEditingInProgress));
            }
        }

        /// <summary>
        /// This property has the same attribute set as IsEditingInProgress, so it too is exposed
        /// only as a saved value and a read-only tag under the controller-functions option.
        /// </summary>
        [Saved]
        [Published(TagCreationOption.ReadOnly, ControlProxyFunction.InSightControllerFunctions)]
        public bool IsAnyGraphicsAtInvalidLocation
        {
            get => this.isAnyGraphicsAtInvalidLocation;
            set
            {
                if (object.Equals(value, this.isAnyGraphicsAtInvalidLocation))
                {
                    return;
                }

                this.isAnyGraphicsAtInvalidLocation = value;
                this.NotifyChange(nameof(IsAnyGraphicsAtInvalidLocation));
            }
        }
        #endregion

        #region Published Functions
        /// <summary>
        /// The address parameter gets the EditGraphicInfo type editor and the display name
        /// "Address" when the function is called through the published interface.
        /// </summary>
        [Published(ControlProxyFunction.InSightControllerFunctions)]
        public void EditGraphic([DisplayName("Address")]
                                [TypeEditor(EditorNames.EditGraphicInfo)] string address)
        {
        }

        /// <summary>
        /// This method takes no arguments and, like CancelEditGraphic, is published only under
        /// ControlProxyFunction.InSightControllerFunctions.
        /// </summary>
        [Published(ControlProxyFunction.InSightControllerFunctions)]
        public void EndEditGraphic()
        {
        }

        /// <summary>
        /// This method has the same publishing condition as EditGraphic and EndEditGraphic.
        /// </summary>
        [Published(ControlProxyFunction.InSightControllerFunctions)]
        public void CancelEditGraphic()
        {
        }

        /// <summary>
        /// This function executes the "Rotate right 90 degrees" tool
        /// </summary>
        [Published]
        public void Rotate90CW()
        {
        }

        /// <summary>
        /// This function executes the "Rotate left 90 degrees" tool
        /// </summary>
        [Published]
        public void Rotate90CCW()
        {
        }

        /// <summary>
        /// This function executes the "Zoom in" tool
        /// </summary>
        [Published]
        public void ZoomIn()
        {
        }

        /// <summary>
        /// This function executes the "Zoom out" tool
        /// </summary>
        [Published]
        public void ZoomOut()
        {
        }

        /// <summary>
        /// This function executes the "Zoom to fit" tool
        /// </summary>
        [Published]
        public void ZoomToFit()
        {
        }

        /// <summary>
        /// This function executes the "Zoom to fill" tool
        /// </summary>
        [Published]
        public void ZoomToFill()
        {
        }

        /// <summary>
        /// This function executes the "Zoom to fixed" tool
        /// </summary>
        [Published]
        public void ZoomToFixed()
        {
        }

        /// <summary>
        /// This function executes the "Pan" tool
        /// </summary>
        [Published]
        public void Pan([DisplayName("X")] decimal x, [DisplayName("Y")] decimal y)
        {
        }

        /// <summary>
        /// This function executes the "Pan" tool
        /// </summary>
        [Published]
        public void PanTo([DisplayName("X")] decimal x, [DisplayName("Y")] decimal y)
        {
        }
        #endregion

        #region Fields

        #pragma warning disable SA1401
        /// <summary>
        /// Each AccessedThroughProperty attribute, from System.Runtime.CompilerServices, links a
        /// backing field to its property by name through nameof, so a rename keeps the pair
        /// matched. Code should change these fields through the properties, or the NotifyChange
        /// call is skipped.
        /// </summary>
        [AccessedThroughProperty(nameof(EnableGraphics))]
        private bool enableGraphics;

        [AccessedThroughProperty(nameof(ProcessedImagesVisible))]
        private bool processedImagesVisible;

        [AccessedThroughProperty(nameof(ImageRotation))]
        private int imageRotation;

        [AccessedThroughProperty(nameof(BaseImageRotation))]
        private int baseImageRotation;

        /// <summary>
        /// This field stays null until Source is assigned.
        /// </summary>
        [AccessedThroughProperty(nameof(Source))]
        private View source;

        [AccessedThroughProperty(nameof(BackgroundColor))]
        private CjsColor backgroundColor;

        [AccessedThroughProperty(nameof(ClickToEdit))]
        private bool clickToEdit;

        [AccessedThroughProperty(nameof(EnableZoomLabel))]
        private bool enableZoomLabel;

        /// <summary>
        /// This field holds the collection reference set through SelectedGraphic and starts as
        /// null.
        /// </summary>
        [AccessedThroughProperty(nameof(SelectedGraphic))]
        private CjsDisplayDataCollection selectedGraphic;

        [AccessedThroughProperty(nameof(SelectedHandle))]
        private CjsDisplayDataCollection selectedHandle;

        /// <summary>
        /// This field starts at 0.0, the default for double, until ZoomLevel is first set.
        /// </summary>
        [AccessedThroughProperty(nameof(ZoomLevel))]
        private double zoomLevel;

        /// <summary>
        /// This field starts at 0, so an unset ZoomType reads as whatever CjsZoomType member has
        /// the value zero, if any.
        /// </summary>
        [AccessedThroughProperty(nameof(ZoomType))]
        private int zoomType;

        [AccessedThroughProperty(nameof(ShowToolbar))]
        private bool showToolbar;

        [AccessedThroughProperty(nameof(ShowEditButtons))]
        private bool showEditButtons;

        [AccessedThroughProperty(nameof(ShowPanControl))]
        private bool showPanControl;

        [AccessedThroughProperty(nameof(SelectedPixelColor))]
        private CjsColor selectedPixelColor;

        /// <summary>
        /// This field starts as false, the bool default, until the IsEditingInProgress setter
        /// stores a new value.
        /// </summary>
        [AccessedThroughProperty(nameof(IsEditingInProgress))]
        private bool isEditingInProgress;

        [AccessedThroughProperty(nameof(IsAnyGraphicsAtInvalidLocation))]
        private bool isAnyGraphicsAtInvalidLocation;
        #pragma warning restore SA1401
        #endregion
    }
}
