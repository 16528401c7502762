/*
 * Describes a Recorded Image Viewer control to the designer as a proxy derived from CjsPanelProxy.
 * Each setting is a property with a private backing field, and each setter compares the new value
 * with the stored one, returns early when they match, and otherwise stores it and calls
 * NotifyChange with the property's name. Attributes on each property supply its display name,
 * category resource key, persistence through [Saved] and, for all but Authorization, binding
 * through [Bindable]. Three methods are marked [Published] and only return, and the proxy refuses
 * designer paste.
 */
using System.Windows.Media;
using Cognex.Designer;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Resources;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// RecordedImageViewer Designer proxy class.
    /// </summary>
    [DisplayName("Recorded Image Viewer")]
    [Category("Vision Controls and Displays")]
    [Description(typeof(ControlResources), "CjsRecordedImageViewerProxy_Description")]
    [TypeName("CjsRecordedImageViewer")]
    [DefaultComponentName("RecordedImageViewer")]
    public class CjsRecordedImageViewerProxy : CjsPanelProxy
    {
        /// <summary>
        /// Enable zoom label in image toolbar.
        /// </summary>
        [Editable(EditMode.None)]
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_EnableZoomLabel_Category")]
        [Bindable]
        [DisplayName("Enable Zoom Label")]
        [Saved]
        public bool EnableZoomLabel
        {
            get { return _EnableZoomLabel; }
            set
            {
                // Static object.Equals boxes both bools and compares them by value, so this acts
                // like the == test in ShowToolbar. Assigning the current value raises no
                // notification.
                if (Equals(value, _EnableZoomLabel))
                {
                    return;
                }

                _EnableZoomLabel = value;
                // The string passed to NotifyChange must match the property name exactly. A rename
                // that misses this literal would announce the change under the old name.
                NotifyChange("EnableZoomLabel");
            }
        }
        private bool _EnableZoomLabel = false;

        /// <summary>
        /// Shows the pan control in the image toolbar.
        /// </summary>
        [Saved]
        [Bindable]
        [Editable(EditMode.None)]
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ShowPanControl_Category")]
        [DisplayName("Show Pan Control")]
        public bool ShowPanControl
        {
            get { return _ShowPanControl; }
            set
            {
                if (Equals(value, _ShowPanControl))
                {
                    return;
                }

                _ShowPanControl = value;
                NotifyChange("ShowPanControl");
            }
        }
        /// <summary>
        /// Pan control and toolbar default to true, while zoom label and graphics default to false.
        /// </summary>
        private bool _ShowPanControl = true;

        /// <summary>
        /// Shows the toolbar in the image viewer.
        /// </summary>
        [Bindable]
        [Editable(EditMode.None)]
        [Saved]
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ShowToolbar_Category")]
        [DisplayName("Show Toolbar")]
        public bool ShowToolbar
        {
            get { return _ShowToolbar; }
            set
            {
                // For bool, == and Equals give the same result, so the mix of both styles across
                // these setters changes nothing.
                if (value == _ShowToolbar)
                {
                    return;
                }

                _ShowToolbar = value;
                NotifyChange("ShowToolbar");
            }
        }
        private bool _ShowToolbar = true;

        /// <summary>
        /// Enable interactive graphics in the image viewer.
        /// </summary>
        [Bindable]
        [Saved]
        [Editable(EditMode.None)]
        [DisplayName("Enable Graphics")]
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_EnableGraphics_Category")]
        public bool EnableGraphics
        {
            get { return _EnableGraphics; }
            set
            {
                if (value == _EnableGraphics)
                {
                    return;
                }

                _EnableGraphics = value;
                NotifyChange("EnableGraphics");
            }
        }
        private bool _EnableGraphics = false;

        /// <summary>
        /// Zoom Level 
        /// </summary>
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ZoomLevel_Category")]
        [DisplayName("Zoom Level")]
        [TypeEditor("webhmi_disabled")]
        [Published(Tags.TagCreationOption.Standard)]
        [Bindable]
        [Saved]
        [Editable(EditMode.None)]
        public double ZoomLevel
        {
            get { return _ZoomLevel; }
            set
            {
                // Here Equals differs from ==. Boxed double equality treats NaN as equal to NaN,
                // so assigning NaN while the value is already NaN returns early, whereas == would
                // report a change each time. Either way, +0.0 and -0.0 count as equal.
                if (Equals(value, _ZoomLevel))
                {
                    return;
                }

                _ZoomLevel = value;
                NotifyChange("ZoomLevel");
            }
        }
        /// <summary>
        /// Starts at 1. No range check is made, so zero, negative or NaN values are stored as
        /// given.
        /// </summary>
        private double _ZoomLevel = 1;

        /// <summary>
        /// Selected Image
        /// </summary>
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_SelectedImage_Category")]
        [DisplayName("Selected Image")]
        [Saved]
        [Bindable]
        [Editable(EditMode.None)]
        public string SelectedImage
        {
            get { return _SelectedImage; }
            set
            {
                // String == compares contents, so an equal string built elsewhere raises no
                // notification. Null equals only null.
                if (value == _SelectedImage)
                {
                    return;
                }

                _SelectedImage = value;
                NotifyChange("SelectedImage");
            }
        }
        /// <summary>
        /// Starts null, unlike Filter, which starts as an empty string.
        /// </summary>
        private string _SelectedImage;

        /// <summary>
        /// Is the user authorized to interact with the control.
        /// </summary>
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Authorization_Category")]
        [DisplayName("Authorization")]
        [Saved]
        [Editable(EditMode.None)]
        public bool Authorization
        {
            // Unlike the other settings in this proxy, this property has no [Bindable] attribute,
            // though it is still [Saved] and notifies on change.
            get { return _Authorization; }
            set
            {
                if (value == _Authorization)
                {
                    return;
                }

                _Authorization = value;
                NotifyChange("Authorization");
            }
        }
        private bool _Authorization = false;

        /// <summary>
        /// Enable/disable user interaction.
        /// </summary>
        [Bindable]
        [Saved]
        [Editable(EditMode.None)]
        [DisplayName("Enabled")]
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Enabled_Category")]
        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                // Same guard in one-line form: a repeated value neither stores nor notifies.
                if (Equals(value, _Enabled)) return;
                _Enabled = value;
                NotifyChange("Enabled");
            }
        }
        private bool _Enabled = true;

        /// <summary>
        /// Background Color
        /// </summary>
        [Editable(EditMode.None)]
        [DisplayName("Background Color")]
        [Bindable]
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_BackgroundColor_Category")]
        [Saved]
        public CjsColor BackgroundColor
        {
            get { return _BackgroundColor; }
            set
            {
                // The early return relies on CjsColor's own Equals, so whether a separate instance
                // with the same color skips the notification is decided by that type.
                if (Equals(value, _BackgroundColor)) return;
                _BackgroundColor = value;
                NotifyChange("BackgroundColor");
            }
        }
        /// <summary>
        /// Each proxy instance builds its own default CjsColor from a hex string.
        /// </summary>
        private CjsColor _BackgroundColor = new CjsColor("#FFF1F1F2");

        /// <summary>
        /// Directory
        /// </summary>
        [Bindable]
        [Saved]
        [DisplayName("Directory")]
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Directory_Category")]
        [Editable(EditMode.None)]
        public string Directory
        {
            get { return _Directory; }
            set
            {
                // String comparison by contents. Like SelectedImage, the field starts null, so the
                // first non-null assignment always notifies.
                if (value == _Directory)
                {
                    return;
                }

                _Directory = value;
                NotifyChange("Directory");
            }
        }
        private string _Directory;

        /// <summary>
        /// Specifies how the recorded images should be ordered.
        /// </summary>
        [Saved]
        [DisplayName("Order by")]
        [Bindable]
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_OrderBy_Category")]
        [Editable(EditMode.None)]
        public CjsFileOrder OrderBy
        {
            get { return _OrderBy; }
            set
            {
                // Boxed enum values compare by their underlying value, so reassigning the same
                // CjsFileOrder member returns early.
                if (Equals(value, _OrderBy))
                {
                    return;
                }

                _OrderBy = value;
                NotifyChange("OrderBy");
            }
        }
        private CjsFileOrder _OrderBy = CjsFileOrder.ModifiedAscending;

        /// <summary>
        /// Show file selector
        /// </summary>
        [Editable(EditMode.None)]
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_FileSelectorVisible_Category")]
        [DisplayName("Show File Selector")]
        [Bindable]
        [Saved]
        public bool FileSelectorVisible
        {
            get { return _fileSelectorVisible; }
            set
            {
                if (Equals(value, _fileSelectorVisible)) return;
                // The backing field is camelCase unlike the others. Only the NotifyChange literal
                // has to match the property name.
                _fileSelectorVisible = value;
                NotifyChange("FileSelectorVisible");
            }
        }
        private bool _fileSelectorVisible = true;

        /// <summary>
        /// Filter
        /// </summary>
        [Bindable]
        [Saved]
        [Editable(EditMode.None)]
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Filter_Category")]
        [DisplayName("Filter")]
        public string Filter
        {
            get { return _filter; }
            set
            {
                // Static Equals treats null and the empty string as different. Switching Filter
                // from its initial "" to null therefore counts as a change and notifies.
                if (Equals(value, _filter)) return;
                _filter = value;
                NotifyChange("Filter");
            }
        }
        private string _filter = "";

        #region Published Methods  
#pragma warning disable CA1822 // Mark members as static
        /// <summary>
        /// These published methods touch no instance state, which is why CA1822 is suppressed
        /// around them. Each body returns at once.
        /// </summary>
        [Published]
        public void Refresh()
        {
            return;
        }

        [Published]
        public void PreviousImage()
        {
            return;
        }

        [Published]
        public void NextImage()
        {
            return;
        }
#pragma warning restore CA1822 // Mark members as static
        #endregion

        /// <summary>
        /// Overrides the CjsPanelProxy value so this proxy reports false whatever its property
        /// values are.
        /// </summary>
        public override bool AcceptDesignerPaste
        {
            get
            {
                return false;
            }
        }
    }
}
