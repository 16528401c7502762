/*
 * Describes a live camera display control for the designer. It adds a saved, bindable Camera
 * selection and re-declares six inherited display properties with `new`, so each one carries this
 * control's own attributes, such as Saved, Bindable, Published or a disabled type editor. The
 * re-declared properties forward every read and write straight to the base implementation, so they
 * hold no second copy of the state. Only Camera has its own backing field and calls NotifyChange.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Remote.View;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    [Published("2D")]
    [DisplayName("Live Display")]
    [DefaultComponentName("LiveDisplay")]
    [TypeName("CjsLiveDisplay")]
    [Category("Vision Controls and Displays")]
    [Description(typeof(ControlResources), "CjsLiveDisplayProxy_Description")]
    public class CjsLiveDisplayProxy : CjsDisplayProxy
    {
        /// <summary>
        /// Backing field for Camera; it stays null until a device is chosen or bound.
        /// </summary>
        private object camera;

        // Properties

        [Category(typeof(ControlResources), "CjsLiveDisplayProxy_Props_Camera_Category")]
        [DisplayName("Camera")]
        [Bindable]
        [Editable(true)]
        [TypeEditor("webhmi_filteredcomboboxeditor", new object[] { typeof(AcquisitionDeviceProvider) })]
        [Saved]
        public object Camera
        {
            get
            {
                return camera;
            }
            set
            {
                // object.Equals treats two nulls as equal and otherwise defers to the value's own
                // Equals. Reassigning the current camera, or assigning null while none is set,
                // therefore returns before any notification.
                if (object.Equals(value, camera))
                    return;
                camera = value;
                NotifyChange(nameof(Camera));
            }
        }

        // Properties

        [Bindable]
        [Saved]
        public new bool EnableGraphics
        {
            get
            {
                return base.EnableGraphics;
            }
            set
            {
                // This is a `new` member rather than an override, so code holding a
                // CjsDisplayProxy reference calls the base property directly. Both paths end at
                // the same base storage. This setter adds no NotifyChange call of its own.
                base.EnableGraphics = value;
            }
        }

        // Properties

        [Bindable]
        [Saved]
        [TypeEditor("webhmi_disabled")]
        public new Cognex.Designer.Remote.View.View Source
        {
            get
            {
                return base.Source;
            }
            set
            {
                base.Source = value;
            }
        }

        // Properties

        [Bindable]
        [Saved]
        public new bool ClickToEdit
        {
            get
            {
                return base.ClickToEdit;
            }
            set
            {
                base.ClickToEdit = value;
            }
        }

        // Properties

        [Bindable]
        [Saved]
        [TypeEditor("webhmi_disabled")]
        [Published(TagCreationOption.All)]
        public new CjsDisplayDataCollection SelectedGraphic
        {
            get
            {
                return base.SelectedGraphic;
            }
            set
            {
                base.SelectedGraphic = value;
            }
        }

        // Properties

        [Bindable]
        [Saved]
        [TypeEditor("webhmi_disabled")]
        [Published(TagCreationOption.All)]
        public new CjsDisplayDataCollection SelectedHandle
        {
            get
            {
                return base.SelectedHandle;
            }
            set
            {
                base.SelectedHandle = value;
            }
        }

        // Properties

        [Bindable]
        [Saved]
        public new bool ShowEditButtons
        {
            get
            {
                return base.ShowEditButtons;
            }
            set
            {
                base.ShowEditButtons = value;
            }
        }
    }
}
