using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Provides a user control used for hosting CognexDisplay
    /// </summary>
    [Managed]
    [Category("In-Sight")]
    [DisplayName("Display")]
    [Description(typeof(ControlResources), "CjsDisplayInternalProxy_Description")]
    [TypeName("CjsDisplayInternal")]
    [DefaultComponentName("Display")]
    public class CjsDisplayInternalProxy : CjsControlBaseProxy
    {
        #region private fields
        /// <summary>
        /// Backing fields hold the last value assigned through the public setters. The defaults are
        /// null, false and 0 until a value is assigned.
        /// </summary>
        private View source;
        private bool enableGraphics;
        private bool clickToEdit;
        private bool enableZoomLabel;
        private double zoomLevel;
        /// <summary>
        /// The default of 0 is stored as a plain int, and CjsZoomType values are converted to and
        /// from it.
        /// </summary>
        private int zoomType;
        /// <summary>
        /// The default of 0 is stored as a plain int. It is separate from the base Rotation value,
        /// and nothing here keeps the two in step.
        /// </summary>
        private int imageRotation;
        private CjsDisplayDataCollection selectedGraphic;
        private CjsDisplayDataCollection selectedHandle;
        /// <summary>
        /// This field changes only through IsEditingInProgress, so every change goes through the
        /// notifying setter.
        /// </summary>
        private bool isEditingInProgress;
        /// <summary>
        /// This field changes only through IsAnyGraphicsAtInvalidLocation, so every change goes
        /// through the notifying setter.
        /// </summary>
        private bool isAnyGraphicsAtInvalidLocation;
        #endregion

        #region public properties
        /// <summary>
        /// Gets or sets the rotation (in degrees), of the displayed image in the display control.
        /// </summary>
        [Saved, Bindable]
        new public double Rotation
        {
            // The value is stored in the base class. The property is redeclared with new so the
            // Saved and Bindable attributes apply to it.
            get { return base.Rotation; }
            // Unlike the other setters, this one has no equality guard and sends no notification
            // of its own. Whatever the base setter does is all that happens.
            set { base.Rotation = value; }
        }

        /// <summary>
        /// Gets or sets the source of the <seealso cref="CjsDisplayInternalProxy"/> control.
        /// </summary>
        [DisplayName("Source"), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_Source_Category")]
        [Bindable, Saved, TypeEditor("webhmi_disabled")]
        [Editable(editIfBound: false)]
        public View Source
        {
            get { return this.source; }
            // Every setter in this class has the same equality guard. An assignment of the current
            // value returns early, so bound screens get no change notification. This keeps a
            // two-way binding that echoes the value back from looping. Equals(null, null) is true,
            // so clearing an already empty Source raises nothing.
            set
            {
                if (object.Equals(value, this.source))
                    return;
                this.source = value;
                // The property name sent to bound screens comes from a resource key, not from
                // nameof. Renaming the property leaves that key unchanged.
                this.NotifyChange(ControlResources.DisplayProxyProp_Source);
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the graphics should be visible in the display control.
        /// </summary>
        [Bindable, Saved]
        [Editable(editIfBound: false), DisplayName("Enable Graphics"), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_EnableGraphics_Category")]
        public bool EnableGraphics
        {
            get
            {
                return this.enableGraphics;
            }
            set
            {
                // Setting the flag to its current value does nothing. Only a real toggle reaches
                // bound screens.
                if (object.Equals(value, this.enableGraphics))
                    return;
                this.enableGraphics = value;
                this.NotifyChange(ControlResources.DisplayProxyProp_EnableGraphics);
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether click to edit is enabled in the display control.
        /// </summary>
        [Bindable]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ClickToEdit_Category"), DisplayName("Click to Edit")]
        [Saved]
        [Editable(editIfBound: false)]
        public bool ClickToEdit
        {
            get
            {
                return this.clickToEdit;
            }
            set
            {
                // Setting the flag to its current value does nothing. Only a real toggle reaches
                // bound screens.
                if (object.Equals(value, this.clickToEdit))
                    return;
                this.clickToEdit = value;
                this.NotifyChange(ControlResources.DisplayProxyProp_ClickToEdit);
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the zoom percentage label is displayed in the upper right corner
        /// of the <see cref="CjsDisplayInternalProxy"/> control.
        /// </summary>
        [Editable(editIfBound: false), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_EnableZoomLabel_Category")]
        [DisplayName("Enable Zoom Label"), Bindable, Saved]
        public bool EnableZoomLabel
        {
            get { return this.enableZoomLabel; }
            set
            {
                // Setting the flag to its current value does nothing. Only a real toggle reaches
                // bound screens.
                if (object.Equals(value, this.enableZoomLabel))
                    return;
                this.enableZoomLabel = value;
                this.NotifyChange(ControlResources.DisplayProxyProp_EnableZoomLabel);
            }
        }

        /// <summary>
        /// Gets or sets the zoom level of the <see cref="CjsDisplayInternalProxy"/>.
        /// The value is only used when zoom type is set to <see cref="CjsZoomType"/>.<see cref="CjsZoomType.Manual"/>.
        /// </summary>
        [Bindable, Saved, Published(TagCreationOption.WritableAlways)]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ZoomLevel_Category"), DisplayName("Zoom Level")]
        [Editable(editIfBound: false), TypeEditor("webhmi_disabled")]
        public double ZoomLevel
        {
            get { return this.zoomLevel; }
            set
            {
                // Double.Equals treats NaN as equal to NaN. Assigning NaN twice therefore notifies
                // only once. 0.0 and -0.0 also compare equal, so switching between them raises
                // nothing.
                if (object.Equals(value, this.zoomLevel))
                    return;

                // The value is stored without a range check. Zero or negative levels are kept as
                // given.
                this.zoomLevel = value;
                this.NotifyChange(ControlResources.DisplayProxyProp_ZoomLevel);
            }
        }

        /// <summary>
        /// Gets or sets the zoom type, the value should be supplied as <see cref="CjsZoomType"/>
        /// </summary>
        [Bindable, Saved, Published(TagCreationOption.WritableAlways)]
        [Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ZoomType_Category"), DisplayName("Zoom Type")]
        [Editable(editIfBound: false), TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsZoomType))]
        public int ZoomType
        {
            get { return this.zoomType; }
            set
            {
                // The value is boxed, so the comparison is by integer value. Nothing checks that
                // it is a defined CjsZoomType member, so any int is stored and reported.
                if (object.Equals(value, this.zoomType))
                    return;

                this.zoomType = value;
                // This notification uses nameof, but most properties here use a ControlResources
                // key. Renaming ZoomType therefore changes the name that bound screens receive.
                this.NotifyChange(nameof(this.ZoomType));
            }
        }

        /// <summary>
        /// Gets or sets the rotation value for a CognexDisplay, the value should be supplied as <see cref="CjsViewRotationAngle"/>
        /// </summary>
        /// <remarks>
        /// <see cref="CjsViewRotationAngle"/> only handles 90 degree angle increments, but Rotation could be
        /// adjusted manually for any other angle value including negative and over 360deg angles.
        /// </remarks>
        [Bindable, Saved, Published(TagCreationOption.WritableAlways)]
        [Editable(editIfBound: false), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_ImageRotation_Category"), DisplayName("Image Rotation")]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsViewRotationAngle))]
        public int ImageRotation
        {
            get { return this.imageRotation; }
            set
            {
                // Any int is accepted here, including negative values and values of 360 or more.
                // Nothing normalises them, so 450 and 90 are stored as different values, and
                // moving from one to the other raises a notification.
                if (object.Equals(value, this.imageRotation))
                    return;

                this.imageRotation = value;
                // As with ZoomType, the notified name is the property name, so a rename changes
                // what bound screens see.
                this.NotifyChange(nameof(this.ImageRotation));
            }
        }

        /// <summary>
        /// Gets currently selected graphic.
        /// </summary>
        [Bindable]
        [Saved, Published(TagCreationOption.WritableAlways)]
        [Editable(editIfBound: false), DisplayName("Selected Graphic"), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_SelectedGraphic_Category")]
        [TypeEditor("webhmi_disabled")]
        public CjsDisplayDataCollection SelectedGraphic
        {
            get { return this.selectedGraphic; }
            set
            {
                // For this reference type, object.Equals uses CjsDisplayDataCollection's own
                // Equals if it overrides one. Otherwise it compares references. If it does
                // override, a different collection with equal contents is ignored and not stored.
                if (object.Equals(value, this.selectedGraphic))
                    return;
                this.selectedGraphic = value;
                // The notification key comes from ControlResources. It must match the name that
                // bound screens use for this property.
                this.NotifyChange(ControlResources.DisplayProxyProp_SelectedGraphic);
            }
        }

        /// <summary>
        /// Gets or sets currently selected handle.
        /// </summary>
        [Bindable]
        [Editable(editIfBound: false), DisplayName("Selected Handle"), Category(typeof(ControlResources), "CjsDisplayInternalProxy_Props_SelectedHandle_Category")]
        [Saved, Published(TagCreationOption.WritableAlways)]
        [TypeEditor("webhmi_disabled")]
        public CjsDisplayDataCollection SelectedHandle
        {
            get { return this.selectedHandle; }
            set
            {
                // The same rule as SelectedGraphic applies. A replacement that compares equal is
                // dropped, so the old instance stays in the field.
                if (object.Equals(value, this.selectedHandle))
                    return;
                this.selectedHandle = value;
                this.NotifyChange(ControlResources.DisplayProxyProp_SelectedHandle);
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether there is an editing operation in progress.
        /// </summary>
        [Saved, Published(TagCreationOption.WritableAlways)]
        public bool IsEditingInProgress
        {
            get { return this.isEditingInProgress; }
            set
            {
                // This property has no Bindable attribute, but it is still published as writable
                // and saved. Changes reach listeners only through the notification below.
                if (object.Equals(value, this.isEditingInProgress))
                    return;
                this.isEditingInProgress = value;
                // The notification key comes from ControlResources, as it does for the other
                // resource-keyed properties.
                this.NotifyChange(ControlResources.CjsDisplayInternalProxy_Prop_IsEditingInProgress);
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether any graphics is a location which is unreachable.
        /// </summary>
        [Saved, Published(TagCreationOption.WritableAlways)]
        public bool IsAnyGraphicsAtInvalidLocation
        {
            get { return this.isAnyGraphicsAtInvalidLocation; }
            set
            {
                // The guard means the flag notifies only when it flips. Repeated reports of the
                // same state from a caller produce no further notifications.
                if (object.Equals(value, this.isAnyGraphicsAtInvalidLocation))
                    return;
                this.isAnyGraphicsAtInvalidLocation = value;
                this.NotifyChange(ControlResources.CjsDisplayInternalProxy_Prop_IsAnyGraphicsAtInvalidLocation);
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Starts to edit a graphic, which is specified as an element of graphics collection associated with the image source.
        /// </summary>
        /// <remarks>
        /// <para>The address parameter may have one of the following formats: 
        /// Location.X, Location.Y, Shape, Color, Region.X, Region.Y, Region.Angle, Region.Hw, Region.Hh, Region.Center.X, Region.Center.Y, Region.Radius1,
        /// Region.Radius2, Region.StartAngle, Region.EndAngle, Region.NumberOfPoints, Region.Points, FemCode, Text, Threshold, Threshold1, Threshold2.</para>
        /// <para>Editing of a graphic starts with a call to the <see cref="M:EditGraphic" /> method to associate the <see cref="CjsDisplayInternalProxy"/> control 
        /// with a particular graphic which is to be edited. In addition to that, the location where process variable, which
        /// holds current value of graphic parameter to be edited is specified. The process variable that specifies location is declared as a PublishedTag <see cref="PublishedTag"/> 
        /// to allow assignment of an actual variable just before starting editing of a graphic with the <see cref="M:EditGraphic" /> method.</para>
        /// </remarks>
        /// <param name="address">The address of the graphic to be edited.</param>
        [Published]
        public void EditGraphic([TypeEditor("EditGraphicInfo")] string address)
        { }

        /// <summary>
        /// Terminates editing of the current graphic, to indicate that the changes should be committed.
        /// </summary>
        /// <remarks>
        /// When execution of the method <see cref="EndEditGraphic" /> completes, the being served graphic is removed from the graphics collection of the source image,
        /// and the <see cref="CjsDisplayInternalProxy"/> is not associated with any particular graphic any more. The <see cref="CjsDisplayInternalProxy"/> object is ready
        /// to start editing of another graphic.
        /// </remarks>
        [Published]
        public void EndEditGraphic()
        { }

        /// <summary>
        /// Terminates editing of the current graphic, to indicate that the changes should be discarded.
        /// </summary>
        [Published]
        public void CancelEditGraphic()
        { }

        /// <summary>
        /// Rotates an image in Display control clockwise an extra 90 degrees.
        /// </summary>
        [Published]
        public void Rotate90CW()
        { }

        /// <summary>
        /// Rotates an image in Display control counterclockwise an extra 90 degrees.
        /// </summary>
        [Published]
        public void Rotate90CCW()
        { }

        /// <summary>
        /// Zooms in into the Display control to set zoom level to the next level
        /// if it exists, otherwise to the maximum possible zoom level.
        /// </summary>
        [Published]
        public void ZoomIn()
        { }

        /// <summary>
        /// Zooms out of the Display control to set zoom level to the next level
        /// if it exists, otherwise to the minimum possible zoom level.
        /// </summary>
        [Published]
        public void ZoomOut()
        { }

        /// <summary>
        /// Zooms out and crops an image within the Display control to set zoom type to CjsZoomType.ToFit.
        /// </summary>
        [Published]
        public void ZoomToFit()
        { }

        /// <summary>
        /// Zooms an image within the Display control so that it fills the display control to set zoom type to CjsZoomType.ToFill.
        /// </summary>
        [Published]
        public void ZoomToFill()
        { }

        /// <summary>
        /// Does not zoom an image within the Display control to set zoom type to CjsZoomType.Fixed.
        /// </summary>
        [Published]
        public void ZoomToFixed()
        { }

        /// <summary>
        /// Pans image within the Display control using relative coordinates.
        /// </summary>
        /// <param name="x">The horizontal offset for panning.</param>
        /// <param name="y">The vertical offset for panning.</param>
        [Published]
        public void Pan(decimal x, decimal y)
        { }

        /// <summary>
        /// Pans image within the Display control using absolute coordinates.
        /// </summary>
        /// <param name="x">The horizontal coordinate for panning.</param>
        /// <param name="y">The vertical coordinate for panning.</param>
        [Published]
        public void PanTo(decimal x, decimal y)
        { }
        #endregion
    }
}
