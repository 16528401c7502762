/*
 * Describes a display control's proxy as a set of saved, bindable properties plus published
 * command methods, with the framework reading its behaviour from attributes. Each setter compares
 * the new value with its private field and returns early without notifying when they are equal.
 * Otherwise it stores the value and calls NotifyChange, keyed either by the property's own name or
 * by an Addresses.Display constant. Rotation is the one property whose value lives in
 * CjsControlBaseProxy rather than in a field here.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Remote.View;
using Cognex.Designer.Resources;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using System;
using System.Runtime.CompilerServices;
using Addresses = Cognex.Designer.Core.Addresses;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// WebHMI Control Internal Display Proxy Component
    /// </summary>
    [TypeName("CjsDisplayInternal")]
    [Managed]
    [DisplayName("Display")]
    [DefaultComponentName("Display")]
    [Category("Vision Controls and Displays")]
    [Description(typeof(ControlResources), "CjsDisplayInternalProxy_Description")]
    public class CjsDisplayInternalProxy : CjsControlBaseProxy
    {
        #region Private Fields
        /// <summary>
        /// Backing stores for the public properties below. Each is assigned only inside its own
        /// property setter, so every stored change is followed by a NotifyChange call.
        /// </summary>
        private View source;
        private bool enableGraphics;
        private bool processedImagesVisible;
        private bool clickToEdit;
        private bool enableZoomLabel;
        private double zoomLevel;
        private int zoomType;
        private int imageRotation;
        private int baseImageRotation;
        private CjsDisplayDataCollection selectedGraphic;
        private CjsDisplayDataCollection selectedHandle;
        private bool isEditingInProgress;
        private bool isAnyGraphicsAtInvalidLocation;
        #endregion

        #region Public Properties
        /// <summary>
        /// Hides the base Rotation with new in order to attach Saved and Bindable. Both accessors
        /// forward to base.Rotation, so the value and any base-side handling stay in
        /// CjsControlBaseProxy.
        /// </summary>
        [Saved]
        [Bindable]
        public new double Rotation
        {
            get { return base.Rotation; }
            set { base.Rotation = value; }
        }

        [Bindable]
        [TypeEditor(EditorIds.WebHMI_Disabled)]
        [DisplayName("Source")]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_Source_Category")]
        [Editable(true)]
        [Saved]
        public View Source
        {
            get
            {
                return source;
            }
            set
            {
                // Static object.Equals treats null against null as equal, so clearing an already
                // empty Source sends nothing. Otherwise the View's own Equals decides, which is
                // reference equality unless View overrides it.
                if (Equals(value, source)) return;
                source = value;
                NotifyChange(nameof(Source));
            }
        }

        [Saved]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_EnableGraphics_Category")]
        [Bindable]
        [DisplayName("Enable Graphics")]
        [Editable(true)]
        public bool EnableGraphics
        {
            get
            {
                return enableGraphics;
            }
            set
            {
                if (Equals(value, enableGraphics)) return;
                enableGraphics = value;
                // The change is raised under Addresses.Display.EnableGraphics rather than under
                // nameof as Source does. A listener keyed on the plain property name sees it only
                // if that constant holds the same text.
                NotifyChange(Addresses.Display.EnableGraphics);
            }
        }
        [Saved]
        [Bindable]
        [Published]
        [Editable(true, LegacyIgnoreDeviceType = DeviceType.LegacyInSight)]
        [DisplayName("Processed Images Visible")]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ProcessedImagesVisible_Category")]
        public bool ProcessedImagesVisible
        {
            get
            {
                return processedImagesVisible;
            }
            set
            {
                if (Equals(value, processedImagesVisible)) return;
                processedImagesVisible = value;
                // Same compare, store and notify order as EnableGraphics, keyed by its
                // Addresses.Display constant.
                NotifyChange(Addresses.Display.ProcessedImagesVisible);
            }
        }

        [Saved]
        [Editable(true)]
        [DisplayName("Click to Edit")]
        [Bindable]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ClickToEdit_Category")]
        public bool ClickToEdit
        {
            get
            {
                return clickToEdit;
            }
            set
            {
                if (Equals(value, clickToEdit)) return;
                clickToEdit = value;
                // Setting true twice in a row notifies once: the second call matches the stored
                // value and returns before NotifyChange.
                NotifyChange(Addresses.Display.ClickToEdit);
            }
        }

        [Editable(true)]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_EnableZoomLabel_Category")]
        [DisplayName("Enable Zoom Label")]
        public bool EnableZoomLabel
        {
            get
            {
                return enableZoomLabel;
            }
            set
            {
                if (Equals(value, enableZoomLabel)) return;
                enableZoomLabel = value;
                NotifyChange(Addresses.Display.EnableZoomLabel);
            }
        }

        [Published]
        [Saved]
        [TypeEditor(EditorIds.WebHMI_Disabled)]
        [Bindable]
        [DisplayName("Zoom Level")]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ZoomLevel_Category")]
        [Editable(true)]
        public double ZoomLevel
        {
            get
            {
                return zoomLevel;
            }
            set
            {
                // The boxed comparison goes through Double.Equals. Setting NaN over NaN, or -0.0
                // over 0.0, therefore counts as no change and sends no notification. Any other
                // value, negatives included, is stored as given.
                if (Equals(value, zoomLevel)) return;
                zoomLevel = value;
                NotifyChange(Addresses.Display.ZoomLevel);
            }
        }

        /// <summary>
        /// Stored as a plain int. The combo-box editor offers CjsZoomType members, but the setter
        /// accepts and notifies for any integer; for example, 99 is stored unchanged.
        /// </summary>
        [Editable(true)]
        [Bindable]
        [Published]
        [Saved]
        [TypeEditor(EditorIds.WebHMI_FilteredComboBoxEditor, typeof(EnumProvider), typeof(CjsZoomType))]
        [DisplayName("Zoom Type")]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ZoomType_Category")]
        public int ZoomType
        {
            get
            {
                return zoomType;
            }
            set
            {
                if (Equals(value, zoomType)) return;
                zoomType = value;
                NotifyChange(Addresses.Display.ZoomType);
            }
        }

        /// <summary>
        /// Like ZoomType, the editor lists CjsViewRotationAngle members while the setter takes any
        /// int without a range check.
        /// </summary>
        [Published]
        [Bindable]
        [TypeEditor(EditorIds.WebHMI_FilteredComboBoxEditor, typeof(EnumProvider), typeof(CjsViewRotationAngle))]
        [Saved]
        [DisplayName("Image Rotation")]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ImageRotation_Category")]
        [Editable(true)]
        public int ImageRotation
        {
            get
            {
                return imageRotation;
            }
            set
            {
                if (Equals(value, imageRotation))
                {
                    return;
                }
                imageRotation = value;
                NotifyChange(Addresses.Display.ImageRotation);
            }
        }

        /// <summary>
        /// Published under a LegacyInSight legacy category and editable with LegacyInSight as the
        /// ignored legacy device type, unlike the plain Published on ImageRotation.
        /// </summary>
        [Published(LegacyCategory = "LegacyInSight")]
        [Saved]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_BaseImageRotation_Category")]
        [Bindable]
        [DisplayName("Base Image Rotation")]
        [Editable(true, LegacyIgnoreDeviceType = DeviceType.LegacyInSight)]
        public int BaseImageRotation
        {
            get
            {
                return baseImageRotation;
            }
            set
            {
                // Same compare, store and notify order as the other setters, written with the
                // condition inverted. An equal value falls through and does nothing.
                if (!Equals(value, baseImageRotation))
                {
                    baseImageRotation = value;
                    NotifyChange(Addresses.Display.BaseImageRotation);
                    return;
                }
            }
        }

        /// <summary>
        /// Published under the InSight controller functions legacy category. Its change is raised
        /// by nameof rather than through an Addresses.Display constant.
        /// </summary>
        [Bindable]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_SelectedGraphic_Category")]
        [Published(LegacyCategory = TagCategories.InSightControllerFunctions)]
        [Saved]
        [DisplayName("Selected Graphic")]
        [Editable(true)]
        [TypeEditor(EditorIds.WebHMI_Disabled)]
        public CjsDisplayDataCollection SelectedGraphic
        {
            get
            {
                return selectedGraphic;
            }
            set
            {
                // Equality is decided by CjsDisplayDataCollection's Equals when both sides are
                // non-null. Assigning the same instance again, or null over null, sends no
                // notification.
                if (Equals(value, selectedGraphic)) return;
                selectedGraphic = value;
                NotifyChange(nameof(SelectedGraphic));
            }
        }
        [Saved]
        [TypeEditor(EditorIds.WebHMI_Disabled)]
        [DisplayName("Selected Handle")]
        [Published(LegacyCategory = TagCategories.InSightControllerFunctions)]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_SelectedHandle_Category")]
        [Editable(true)]
        [Bindable]
        public CjsDisplayDataCollection SelectedHandle
        {
            get
            {
                return selectedHandle;
            }
            set
            {
                if (Equals(value, selectedHandle)) return;
                selectedHandle = value;
                // The change is raised with Addresses.Display.SelectedHandleParameters as its key,
                // a name that differs from the property's own.
                NotifyChange(Addresses.Display.SelectedHandleParameters);
            }
        }

        /// <summary>
        /// Unlike the properties above, it carries no Bindable, Editable or DisplayName attribute.
        /// It is saved and published as a tag through TagCreationOption.PublishedTag, and its
        /// change is raised under the property name.
        /// </summary>
        [Saved]
        [Published(TagCreationOption.PublishedTag)]
        public bool IsEditingInProgress
        {
            get
            {
                return isEditingInProgress;
            }
            set
            {
                if (Equals(value, isEditingInProgress)) return;
                isEditingInProgress = value;
                NotifyChange(nameof(IsEditingInProgress));
            }
        }

        /// <summary>
        /// Also saved and published without Bindable or Editable, under the InSight controller
        /// functions legacy category. Repeating the current value sends nothing.
        /// </summary>
        [Saved]
        [Published(LegacyCategory = TagCategories.InSightControllerFunctions)]
        public bool IsAnyGraphicsAtInvalidLocation
        {
            get
            {
                return isAnyGraphicsAtInvalidLocation;
            }
            set
            {
                if (Equals(value, isAnyGraphicsAtInvalidLocation)) return;
                isAnyGraphicsAtInvalidLocation = value;
                NotifyChange(nameof(IsAnyGraphicsAtInvalidLocation));
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Published as a command taking one string argument, whose value is chosen through the
        /// EditGraphicInfo type editor.
        /// </summary>
        [Published]
        public void EditGraphic([TypeEditor("EditGraphicInfo")] string address)
        {

        }
        /// <summary>
        /// EndEditGraphic and CancelEditGraphic are published commands without arguments. They do
        /// not write isEditingInProgress here, so calling them raises no change notification from
        /// this class.
        /// </summary>
        [Published]
        public void EndEditGraphic()
        {

        }
        [Published]
        public void CancelEditGraphic()
        {

        }
        /// <summary>
        /// Rotate90CW and Rotate90CCW take no arguments and leave imageRotation and
        /// baseImageRotation untouched in this class.
        /// </summary>
        [Published]
        public void Rotate90CW()
        {

        }
        [Published]
        public void Rotate90CCW()
        {

        }
        /// <summary>
        /// ZoomIn and ZoomOut take no step argument and leave zoomLevel untouched here, so
        /// ZoomLevel raises no notification from these calls.
        /// </summary>
        [Published]
        public void ZoomIn()
        {

        }
        [Published]
        public void ZoomOut()
        {

        }
        /// <summary>
        /// ZoomToFit, ZoomToFill and ZoomToFixed are separate published commands, and none of them
        /// sets zoomType here.
        /// </summary>
        [Published]
        public void ZoomToFit()
        {

        }
        [Published]
        public void ZoomToFill()
        {

        }
        [Published]
        public void ZoomToFixed()
        {

        }

        /// <summary>
        /// Pan and PanTo share the same two decimal parameters, so only the command name tells them
        /// apart to a caller.
        /// </summary>
        [Published]
        public void Pan(decimal x, decimal y)
        {

        }

        [Published]
        public void PanTo(decimal x, decimal y)
        {

        }
        #endregion
    }
}
