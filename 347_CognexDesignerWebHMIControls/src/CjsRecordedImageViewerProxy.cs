/*
 * Holds the designer-side settings of a recorded image viewer control in plain fields, each
 * exposed through a property. Each setter writes its field and calls the inherited NotifyChange
 * with the property's name, but only when the new value differs from the stored one, so setting a
 * property to its current value does nothing and raises no notification. No property reads or
 * adjusts another, so the properties can be set in any order. The three Published methods have
 * empty bodies, and AcceptDesignerPaste is fixed to false.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using System;
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Core;

    /// <summary>
    /// The TypeName string is a literal, so renaming this class does not change the type name it
    /// declares.
    /// </summary>
    [
    DefaultComponentName("RecordedImageViewer"), DisplayName("Recorded Image Viewer"), CategoryAttribute("Vision Controls and Displays"), Description(typeof(ControlResources), "CjsRecordedImageViewerProxy_Description"), TypeName("CjsRecordedImageViewer")
    ]
    public class CjsRecordedImageViewerProxy : CjsPanelProxy
    {
        /// <summary>
        /// None of the backing fields has an initializer, so a new instance starts with every bool
        /// false, _zoomLevel at 0.0, the strings null and _orderBy at the enum value 0.
        /// AccessedThroughProperty only records which property wraps each field.
        /// </summary>
        [AccessedThroughProperty("EnableZoomLabel")]
        private bool _enableZoomLabel;
        [AccessedThroughProperty("ShowPanControl")]
        private bool _showPanControl;
        [AccessedThroughProperty("ShowToolbar")]
        private bool _showToolbar;
        [AccessedThroughProperty("EnableGraphics")]
        private bool _enableGraphics;
        [AccessedThroughProperty("ZoomLevel")]
        private double _zoomLevel;
        [AccessedThroughProperty("SelectedImage")]
        private string _selectedImage;
        [AccessedThroughProperty("Authorization")]
        private bool _authorization;
        [AccessedThroughProperty("Enabled")]
        private bool _enabled;
        [AccessedThroughProperty("BackgroundColor")]
        private CjsColor _backgroundColor;
        [AccessedThroughProperty("Directory")]
        private string _directory;
        [AccessedThroughProperty("OrderBy")]
        private CjsFileOrder _orderBy;
        [AccessedThroughProperty("FileSelectorVisible")]
        private bool _fileSelectorVisible;
        [AccessedThroughProperty("Filter")]
        private string _filter;

        /// <summary>
        /// Returns false for every instance, whatever its state, and reads no field.
        /// </summary>
        public override bool AcceptDesignerPaste
        {
            get
            {
                return false;
            }
        }

        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_EnableZoomLabel_Category"), DisplayName("Enable Zoom Label"), Editable, Bindable, Saved]
        public bool EnableZoomLabel
        {
            
            get
            {
                return this._enableZoomLabel;
            }
            
            // object.Equals boxes both bools and compares them by value, so writing true over true
            // returns early. On a real change the field is assigned before NotifyChange runs, so a
            // listener that reads EnableZoomLabel during the notification sees the new value.
            set
            {
                if (object.Equals(value, this._enableZoomLabel)) {
                    return;
                }
                this._enableZoomLabel = value;
                this.NotifyChange(nameof(EnableZoomLabel));
            }
        }

        [Bindable, Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ShowPanControl_Category"), DisplayName("Show Pan Control"), Editable, Saved]
        public bool ShowPanControl
        {
            get
            {
                return this._showPanControl;
            }
            // nameof keeps the notified name matched to the property name if the property is
            // renamed. The other setters in this class follow the same rule.
            set
            {
                if (object.Equals(value, this._showPanControl))
                {
                    return;
                }
                this._showPanControl = value;
                this.NotifyChange(nameof(ShowPanControl));
            }
        }

        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ShowToolbar_Category"), DisplayName("Show Toolbar"), Editable, Bindable, Saved]
        public bool ShowToolbar
        {
            
            get
            {
                return this._showToolbar;
            }
            
            set
            {
                if (object.Equals(value, this._showToolbar)) {
                    return;
                }
                this._showToolbar = value;
                this.NotifyChange(nameof(ShowToolbar));
            }
        }

        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_EnableGraphics_Category"), DisplayName("Enable Graphics"), Editable, Bindable, Saved]
        public bool EnableGraphics
        {
            
            get
            {
                return this._enableGraphics;
            }
            
            set
            {
                if (object.Equals(value, this._enableGraphics)) {
                    return;
                }
                this._enableGraphics = value;
                this.NotifyChange(nameof(EnableGraphics));
            }
        }

        [
        Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ZoomLevel_Category"), DisplayName("Zoom Level"), Published(TagCreationOption.POCO), Editable, Bindable, TypeEditor("webhmi_disabled"), Saved
        ]
        public double ZoomLevel
        {
            get
            {
                return this._zoomLevel;
            }
            // There is no range check, so zero, negative and infinite zoom values are stored and
            // notified as given. Double equality treats NaN as equal to NaN, so setting NaN twice
            // notifies only once. It also treats 0.0 and -0.0 as equal, so replacing one with the
            // other raises nothing.
            set
            {
                if (object.Equals(value, this._zoomLevel)) {
                    return;
                }
                this._zoomLevel = value;
                this.NotifyChange(nameof(ZoomLevel));
            }
        }

        [
        Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_SelectedImage_Category"), DisplayName("Selected Image"), Editable, Bindable, Saved
        ]
        public string SelectedImage
        {
            get
            {
                return this._selectedImage;
            }
            // Strings compare by content, so a distinct but equal string returns early. Null over
            // null is also no change, while replacing null with an empty string counts as a change
            // and notifies.
            set
            {
                if (object.Equals(value, this._selectedImage)) {
                    return;
                }
                this._selectedImage = value;
                this.NotifyChange(nameof(SelectedImage));
            }
        }

        /// <summary>
        /// This is the only property in this class without Bindable; like the rest, it is Editable
        /// and Saved.
        /// </summary>
        [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Authorization_Category"), DisplayName("Authorization"), Editable, Saved]
        public bool Authorization
        {
            
            get
            {
                return this._authorization;
            }
            
            set
            {
                if (object.Equals(value, this._authorization)) {
                    return;
                }
                this._authorization = value;
                this.NotifyChange(nameof(Authorization));
            }
        }

        [Editable, Bindable, Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Enabled_Category"), DisplayName("Enabled"), Saved]
        public bool Enabled
        {
            
            get
            {
                return this._enabled;
            }
            
            set
            {
                if (object.Equals(value, this._enabled)) {
                    return;
                }
                this._enabled = value;
                this.NotifyChange(nameof(Enabled));
            }
        }

        [
        Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_BackgroundColor_Category"), DisplayName("Background Color"), Editable, Bindable, Saved
        ]
        public CjsColor BackgroundColor
        {
            get
            {
                return this._backgroundColor;
            }
            // object.Equals defers to CjsColor's own equality, so whether an equal-looking color
            // skips the notification depends on how CjsColor defines Equals.
            set
            {
                if (object.Equals(value, this._backgroundColor)) {
                    return;
                }
                this._backgroundColor = value;
                this.NotifyChange(nameof(BackgroundColor));
            }
        }

        [
        Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Directory_Category"), DisplayName("Directory"), Editable, Bindable, Saved
        ]
        public string Directory
        {
            get
            {
                return this._directory;
            }
            // This setter uses the string == operator instead of object.Equals. For two strings
            // both compare content ordinally, so it behaves like the other string setters. For
            // example, null over null returns early.
            set
            {
                if (value == this._directory) {
                    return;
                }
                this._directory = value;
                this.NotifyChange(nameof(Directory));
            }
        }

        [
        Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_OrderBy_Category"), DisplayName("Order by"), Editable, Bindable, Saved
        ]
        public CjsFileOrder OrderBy
        {
            get
            {
                return this._orderBy;
            }
            // The enum is boxed and compared by its underlying value. Any integer cast to
            // CjsFileOrder is stored, whether or not it names a defined member.
            set
            {
                if (object.Equals(value, this._orderBy)) {
                    return;
                }
                this._orderBy = value;
                this.NotifyChange(nameof(OrderBy));
            }
        }

        [
        Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_FileSelectorVisible_Category"), DisplayName("Show File Selector"), Editable, Bindable, Saved
        ]
        public bool FileSelectorVisible
        {
            get
            {
                return this._fileSelectorVisible;
            }
            // The designer shows this property as "Show File Selector", but NotifyChange still
            // receives "FileSelectorVisible".
            set
            {
                if (object.Equals(value, this._fileSelectorVisible)) {
                    return;
                }
                this._fileSelectorVisible = value;
                this.NotifyChange(nameof(FileSelectorVisible));
            }
        }

        [
        Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Filter_Category"), DisplayName("Filter"), Editable, Bindable, Saved
        ]
        public string Filter
        {
            get
            {
                return this._filter;
            }
            // The filter is stored verbatim: no pattern syntax is checked here, so any string,
            // including null, is accepted and notified.
            set
            {
                if (object.Equals(value, this._filter)) {
                    return;
                }
                this._filter = value;
                this.NotifyChange(nameof(Filter));
            }
        }

        /// <summary>
        /// The body is empty, so calling Refresh on this proxy changes no field and raises no
        /// NotifyChange. The same holds for PreviousImage and NextImage, which leave SelectedImage
        /// untouched.
        /// </summary>
        [Published]
        public void Refresh()
        {
        }

        [Published]
        public void PreviousImage()
        {
        }

        [Published]
        public void NextImage()
        {
        }
    }
}
