using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// CjsDisplayInternalProxy is an internal-use control that exposes the display's bindable and saved
    /// properties, together with the functions that are published to scripting.
    /// </summary>
    [DisplayName("Display")]
    [DefaultComponentName("Display")]
    [Description(typeof(ControlResources), "CjsDisplayInternalProxy_Description")]
    [Category("Vision Controls and Displays")]
    [TypeName("CjsDisplayInternal")]
    [Managed]
    public class CjsDisplayInternalProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// Each field backs exactly one property below. Every setter writes its field first and
        /// then calls NotifyChange with that property's name, so listeners always read the new
        /// value.
        /// </summary>
        private Remote.View.View m_source;
        private bool m_enableGraphics;
        private bool m_processedImagesVisible;
        private bool m_clickToEdit;
        private bool m_enableZoomLabel;
        private double m_zoomLevel;
        private int m_zoomType;
        private int m_imageRotation;
        private int m_baseImageRotation;
        private CjsDisplayDataCollection m_selectedGraphic;
        private CjsDisplayDataCollection m_selectedHandle;
        private bool m_isEditingInProgress;
        private bool m_isAnyGraphicsAtInvalidLocation;

        #region ComponentProperty Rotation

        /// <summary>
        /// Gets or sets the Rotation value.
        /// </summary>
        [Bindable]
        [Saved]
        public new double Rotation
        {
            get
            {
                return base.Rotation;
            }
            set
            {
                // Rotation is redeclared with `new` only to add the Bindable and Saved attributes.
                // It reads and writes the base value, so both names share one stored value.
                base.Rotation = value;
            }
        }

        #endregion
        #region ComponentProperty Source

        /// <summary>
        /// Gets or sets the Source value.
        /// </summary>
        [TypeEditor("webhmi_disabled")]
        [DisplayName("Source")]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_Source_Category")]
        [Editable(MruType.None)]
        [Bindable]
        [Saved]
        public new Remote.View.View Source
        {
            get
            {
                return m_source;
            }
            set
            {
                // The static Equals treats two nulls as equal, so clearing an already empty Source
                // raises no change notification. Because this property hides the base Source with
                // `new`, the view is kept only in m_source and the base member is never written.
                if (Equals(value, m_source)) { return; }

                m_source = value;

                NotifyChange(nameof(Source));
            }
        }
        #endregion
        #region ComponentProperty EnableGraphics

        /// <summary>
        /// Gets or sets the EnableGraphics value.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_EnableGraphics_Category")]
        [DisplayName("Enable Graphics")]
        [Editable(MruType.None)]
        [Bindable]
        [Saved]
        public bool EnableGraphics
        {
            get
            {
                return m_enableGraphics;
            }
            set
            {
                // The guard returns before the field is written, so NotifyChange runs only on a
                // real change. Binding loops that write the same value back therefore stop here.
                if (Equals(value, m_enableGraphics)) { return; }

                m_enableGraphics = value;

                NotifyChange(nameof(EnableGraphics));
            }
        }
        #endregion
        #region ComponentProperty ProcessedImagesVisible

        /// <summary>
        /// Gets or sets the ProcessedImagesVisible value.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ProcessedImagesVisible_Category")]
        [DisplayName("Processed Images Visible")]
        [Editable(MruType.None, "LegacyInSight")]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.AlwaysCreate)]
        public bool ProcessedImagesVisible
        {
            get
            {
                return m_processedImagesVisible;
            }
            set
            {
                // The "LegacyInSight" argument on Editable means this setting is editable only
                // under that configuration. The tag is always created, and writes still go through
                // the equality guard.
                if (Equals(value, m_processedImagesVisible)) { return; }

                m_processedImagesVisible = value;

                NotifyChange(nameof(ProcessedImagesVisible));
            }
        }
        #endregion
        #region ComponentProperty ClickToEdit

        /// <summary>
        /// Gets or sets the ClickToEdit value.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ClickToEdit_Category")]
        [DisplayName("Click to Edit")]
        [Editable(MruType.None)]
        [Bindable]
        [Saved]
        public bool ClickToEdit
        {
            get
            {
                return m_clickToEdit;
            }
            set
            {
                if (Equals(value, m_clickToEdit)) { return; }

                m_clickToEdit = value;

                NotifyChange(nameof(ClickToEdit));
            }
        }
        #endregion
        #region ComponentProperty EnableZoomLabel

        /// <summary>
        /// Gets or sets the EnableZoomLabel value.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_EnableZoomLabel_Category")]
        [DisplayName("Enable Zoom Label")]
        [Editable(MruType.None)]
        [Bindable]
        [Saved]
        public bool EnableZoomLabel
        {
            get
            {
                return m_enableZoomLabel;
            }
            set
            {
                if (Equals(value, m_enableZoomLabel)) { return; }

                m_enableZoomLabel = value;

                NotifyChange(nameof(EnableZoomLabel));
            }
        }
        #endregion
        #region ComponentProperty ZoomLevel

        /// <summary>
        /// Gets or sets the ZoomLevel value.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ZoomLevel_Category")]
        [DisplayName("Zoom Level")]
        [Editable(MruType.None)]
        [Bindable]
        [TypeEditor("webhmi_disabled")]
        [Saved]
        [Published(TagCreationOption.AlwaysCreate)]
        public double ZoomLevel
        {
            get
            {
                return m_zoomLevel;
            }
            set
            {
                // The value is boxed before comparison, and double.Equals treats NaN as equal to
                // NaN, so setting NaN twice notifies once. Values that differ by any amount, even
                // 0.1 against 0.1000000001, still raise a change.
                if (Equals(value, m_zoomLevel)) { return; }

                m_zoomLevel = value;

                NotifyChange(nameof(ZoomLevel));
            }
        }
        #endregion
        #region ComponentProperty ZoomType

        /// <summary>
        /// Gets or sets the ZoomType value.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ZoomType_Category")]
        [DisplayName("Zoom Type")]
        [Editable(MruType.None)]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsZoomType))]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.AlwaysCreate)]
        public int ZoomType
        {
            get
            {
                return m_zoomType;
            }
            set
            {
                // Any int is accepted here. The CjsZoomType editor limits what the designer
                // offers, but a binding or tag can store a number outside that enum without an
                // error.
                if (Equals(value, m_zoomType)) { return; }

                m_zoomType = value;

                NotifyChange(nameof(ZoomType));
            }
        }
        #endregion
        #region ComponentProperty ImageRotation

        /// <summary>
        /// Gets or sets the ImageRotation value.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ImageRotation_Category")]
        [DisplayName("Image Rotation")]
        [Editable(MruType.None)]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsViewRotationAngle))]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.AlwaysCreate)]
        public int ImageRotation
        {
            get
            {
                return m_imageRotation;
            }
            set
            {
                // No range check is made. A value outside CjsViewRotationAngle, such as a sum of
                // rotations past the last enum value, is stored and notified as it is.
                if (Equals(value, m_imageRotation)) { return; }

                m_imageRotation = value;

                NotifyChange(nameof(ImageRotation));
            }
        }
        #endregion
        #region ComponentProperty BaseImageRotation

        /// <summary>
        /// Gets or sets the BaseImageRotation value.
        /// </summary>
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_BaseImageRotation_Category")]
        [DisplayName("Base Image Rotation")]
        [Editable(MruType.None, "LegacyInSight")]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.AlwaysCreate, "LegacyInSight")]
        public int BaseImageRotation
        {
            get
            {
                return m_baseImageRotation;
            }
            set
            {
                // BaseImageRotation is kept apart from ImageRotation, and neither setter updates
                // the other. Their attributes name "LegacyInSight", so the property is editable
                // and published only in that context.
                if (Equals(value, m_baseImageRotation)) { return; }

                m_baseImageRotation = value;

                NotifyChange(nameof(BaseImageRotation));
            }
        }
        #endregion
        #region ComponentProperty SelectedGraphic

        /// <summary>
        /// Gets or sets the SelectedGraphic value.
        /// </summary>
        [TypeEditor("webhmi_disabled")]
        [DisplayName("Selected Graphic")]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_SelectedGraphic_Category")]
        [Editable(MruType.None)]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.AlwaysCreate, "InSightControllerFunctions")]
        public CjsDisplayDataCollection SelectedGraphic
        {
            get
            {
                return m_selectedGraphic;
            }
            set
            {
                // Equality comes from whatever Equals the collection type provides. Without an
                // override, a new collection with the same contents still counts as a change, and
                // reassigning the same instance does not.
                if (Equals(value, m_selectedGraphic)) { return; }

                m_selectedGraphic = value;

                NotifyChange(nameof(SelectedGraphic));
            }
        }
        #endregion
        #region ComponentProperty SelectedHandle

        /// <summary>
        /// Gets or sets the SelectedHandle value.
        /// </summary>
        [TypeEditor("webhmi_disabled")]
        [DisplayName("Selected Handle")]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_SelectedHandle_Category")]
        [Editable(MruType.None)]
        [Bindable]
        [Saved]
        [Published(TagCreationOption.AlwaysCreate, "InSightControllerFunctions")]
        public CjsDisplayDataCollection SelectedHandle
        {
            get
            {
                return m_selectedHandle;
            }
            set
            {
                // Same equality rule as SelectedGraphic. Replacing the handle collection with a
                // new instance raises a change, but changing items inside the current instance
                // does not pass through this setter.
                if (Equals(value, m_selectedHandle)) { return; }

                m_selectedHandle = value;

                NotifyChange(nameof(SelectedHandle));
            }
        }
        #endregion
        #region ComponentProperty IsEditingInProgress

        /// <summary>
        /// Gets or sets the IsEditingInProgress value.
        /// </summary>
        [Saved]
        [Published(TagCreationOption.AlwaysCreate, "InSightControllerFunctions")]
        public bool IsEditingInProgress
        {
            get
            {
                return m_isEditingInProgress;
            }
            set
            {
                // IsEditingInProgress is saved and published but not bindable. Only writes that
                // change the value reach NotifyChange, so setting true twice produces one
                // notification.
                if (Equals(value, m_isEditingInProgress)) { return; }

                m_isEditingInProgress = value;

                NotifyChange(nameof(IsEditingInProgress));
            }
        }
        #endregion
        #region ComponentProperty IsAnyGraphicsAtInvalidLocation

        /// <summary>
        /// Gets or sets the IsAnyGraphicsAtInvalidLocation value.
        /// </summary>
        [Saved]
        [Published(TagCreationOption.AlwaysCreate, "InSightControllerFunctions")]
        public bool IsAnyGraphicsAtInvalidLocation
        {
            get
            {
                return m_isAnyGraphicsAtInvalidLocation;
            }
            set
            {
                // Like IsEditingInProgress, this flag is published as a tag without being
                // bindable. The early return keeps repeated writes of the same state from raising
                // notifications.
                if (Equals(value, m_isAnyGraphicsAtInvalidLocation)) { return; }

                m_isAnyGraphicsAtInvalidLocation = value;

                NotifyChange(nameof(IsAnyGraphicsAtInvalidLocation));
            }
        }
        #endregion

        #region Published Functions
        /// <summary>
        /// Perform an action in the Camera Graphics User Interface (CGUI) Graphics Editor.
        /// </summary>
        /// <param name="address">The graphic location in the CGUI tree</param>
        [Published("InSightControllerFunctions")]
        public void EditGraphic([TypeEditor("EditGraphicInfo")] string address){ }

        /// <summary>
        /// Finalizes a property change in the Camera Graphics User Interface (CGUI) Graphics Editor.
        /// </summary>
        [Published("InSightControllerFunctions")]
        public void EndEditGraphic(){ }

        /// <summary>
        /// Cancels a property change in the Camera Graphics User Interface (CGUI) Graphics Editor.
        /// </summary>
        [Published("InSightControllerFunctions")]
        public void CancelEditGraphic() { }

        /// <summary>
        /// This function rotates the image 90° clockwise and saves the updated image 
        /// rotation when the action occurs on the client-side. It is useful for manual 
        /// initial configuration of a job.
        /// </summary>
        [Published]
        public void Rotate90CW() { }

        /// <summary>
        /// This function rotates the image 90° counterclockwise and saves the updated image 
        /// rotation when the action occurs on the client-side. It is useful for manual initial 
        /// configuration of a job.
        /// </summary>
        [Published]
        public void Rotate90CCW() { }


        /// <summary>
        ///  This function zooms in unit 1 when performed on the client-side.
        /// </summary>
        [Published]
        public void ZoomIn() { }

        /// <summary>
        /// This function zooms out unit 1 when performed on the client-side.
        /// </summary>
        [Published]
        public void ZoomOut() { }

        /// <summary>
        ///  This function changes ‘Zoom Type’ property to ZoomToFit,
        ///  calculates zoom value to fit image within control and repositions to top left of control when performed on the client-side.
        /// </summary>
        [Published]
        public void ZoomToFit() { }

        /// <summary>
        /// This function changes ‘Zoom Type’ property to ZoomToFill
        /// calculates zoom value to sufficiently fill in control and repositions to center of the image when performed on the client-side.
        /// </summary>
        [Published]
        public void ZoomToFill() { }

        /// <summary>
        /// This function changes ‘Zoom Type’ property to ZoomToFixed
        /// repositions to top left of control when performed on the client-side.
        /// </summary>
        [Published]
        public void ZoomToFixed() { }

        /// <summary>
        /// This function changes image position by the input values (x,y).
        /// </summary>
        [Published]
        public void Pan(decimal x, decimal y) { }

        /// <summary>
        /// This function changes the image to the position defined by the input values (x,y).
        /// </summary>
        [Published]
        public void PanTo(decimal x, decimal y) { }

        #endregion
    }
}
