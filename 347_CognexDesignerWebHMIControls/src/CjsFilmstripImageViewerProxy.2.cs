/*
 * Holds five settings for a filmstrip image viewer: a directory, a selected view, a refresh
 * interval and two on/off flags. Each setting has a backing field and a property whose setter
 * compares the new value with the stored one. When they are equal the setter returns without doing
 * anything. Otherwise it stores the value and then calls NotifyChange with the property's name, so
 * a notification goes out only on a real change.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Remote.View;
using System;
using System.Xml.Serialization;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.WebHMI.Controls
{
    [Description(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Description")]
    [Category("In-Sight")]
    [DefaultComponentName("FilmstripImageViewer")]
    [Published("3D")]
    [TypeName("CjsFilmstripImageViewer")]
    [DisplayName("FilmstripImageViewer")]
    public class CjsFilmstripImageViewerProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// Starts as null until a value is assigned.
        /// </summary>
        private string directory;

        /// <summary>
        /// Starts as null until a view is assigned.
        /// </summary>
        private View selectedView;

        /// <summary>
        /// Starts at 0, and the setter accepts any int, including zero and negative values, with no
        /// range check.
        /// </summary>
        private int refreshInterval;

        /// <summary>
        /// Starts as false.
        /// </summary>
        private bool autoScroll;

        /// <summary>
        /// Starts as false.
        /// </summary>
        private bool autoSelect;

        [Editable(0)]
        [DisplayName("Directory")]
        [Category(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_Directory_Category")]
        [Saved]
        [Bindable]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.OnCreateSimple)]
        public string Directory
        {
            get
            {
                return this.directory; 
            }

            set
            {
                // The static object.Equals treats two nulls as equal and compares strings by
                // content, so assigning null over null, or an equal string, sends no notification.
                if (object.Equals(value, this.directory))
                {
                    return;
                }

                // The field is written before NotifyChange, so anything that reads Directory
                // during the notification already sees the new value.
                this.directory = value;
                this.NotifyChange("Directory");
            }
        }

        [TypeEditor("webhmi_disabled")]
        [Editable(0)]
        [DisplayName("SelectedView")]
        [Category(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_SelectedView_Category")]
        [Saved]
        [Bindable]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.OnCreateSimple)]
        public View SelectedView
        {
            get
            {
                return this.selectedView;
            }

            set
            {
                // This uses whatever Equals the View type defines and falls back to reference
                // equality otherwise, so a different but equal View instance may not trigger a
                // notification.
                if (object.Equals(value, this.selectedView))
                {
                    return;
                }

                this.selectedView = value;
                this.NotifyChange("SelectedView");
            }
        }

        [Editable(0)]
        [DisplayName("RefreshInterval")]
        [Category(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_RefreshInterval_Category")]
        [Saved]
        [Bindable]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.OnCreateSimple)]
        public int RefreshInterval
        {
            get
            {
                return this.refreshInterval;
            }

            set
            {
                // This is a plain int comparison, so setting the same number again, for example 0
                // over the default 0, does nothing.
                if (value == this.refreshInterval)
                {
                    return;
                }

                this.refreshInterval = value;
                this.NotifyChange("RefreshInterval");
            }
        }

        [Editable(0)]
        [DisplayName("AutoScroll")]
        [Category(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_AutoScroll_Category")]
        [Saved]
        [Bindable]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.OnCreateSimple)]
        public bool AutoScroll
        {
            get
            {
                return this.autoScroll;
            }

            set
            {
                // Assigning the current flag value again returns early and raises no notification.
                if (value == this.autoScroll)
                {
                    return;
                }

                this.autoScroll = value;
                this.NotifyChange("AutoScroll");
            }
        }

        [Editable(0)]
        [DisplayName("AutoSelect")]
        [Category(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_AutoSelect_Category")]
        [Saved]
        [Bindable]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.OnCreateSimple)]
        public bool AutoSelect
        {
            get
            {
                return this.autoSelect;
            }

            set
            {
                if (value == this.autoSelect)
                {
                    return;
                }

                this.autoSelect = value;
                this.NotifyChange("AutoSelect");
            }
        }

        [Published]
        public void Refresh()
        {
        }

        [Published]
        public void Clear()
        {
        }
    }
}
