/*
 * Holds the design-time state of a filmstrip image viewer in five fields. Each field is exposed
 * through a property that carries Saved, Bindable, Editable(0) and Published. Every setter follows
 * the same path: it compares the incoming value with the field using object.Equals and returns
 * without effect when they match. Otherwise it stores the value and then calls NotifyChange.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Remote.View;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    [CategoryAttribute("In-Sight")]
    [DisplayName("FilmstripImageViewer")]
    [Published(new string[] { "3D" })]
    [DefaultComponentName("FilmstripImageViewer")]
    [Description(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Description")]
    [TypeName("CjsFilmstripImageViewer")]
    public class CjsFilmstripImageViewerProxy : CjsControlBaseProxy
    {
        // Starts as null, so assigning null first returns early without a notification, while an
        // empty string does notify because object.Equals("", null) is false.
        [AccessedThroughProperty("Directory")]
        private string directory;

        // The setter's comparison relies on View's own Equals, so what counts as an unchanged
        // selection depends on that type.
        [AccessedThroughProperty("SelectedView")]
        private View selectedView;

        // Starts at 0, so setting 0 on a new instance raises nothing, and setting 500 twice
        // notifies only on the first call.
        [AccessedThroughProperty("RefreshInterval")]
        private int refreshInterval;

        // autoScroll and autoSelect both start false, so the first assignment that reaches
        // NotifyChange is a true.
        [AccessedThroughProperty("AutoScroll")]
        private bool autoScroll;

        [AccessedThroughProperty("AutoSelect")]
        private bool autoSelect;

        [Bindable]
        [Saved]
        [Editable(0)]
        [DisplayName("Directory")]
        [Published(Tags.TagCreationOption.Bindable, new string[] { })]
        [Category(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_Directory_Category")]
        public string Directory
        {
            get
            {
                return directory;
            }
            set
            {
                // object.Equals compares strings by content, so the same path text arriving in a
                // different string instance still takes this early return.
                if (object.Equals(value, directory))
                {
                    return;
                }
                // The field is written before NotifyChange so that anything reading Directory
                // during the notification sees the new value; swapping the two lines would expose
                // the old one.
                directory = value;
                NotifyChange(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2700));
            }
        }

        [Bindable]
        [Saved]
        [Editable(0)]
        [TypeEditor("webhmi_disabled", new object[] { })]
        [DisplayName("Selected View")]
        [Published(Tags.TagCreationOption.Bindable, new string[] { })]
        [Category(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_SelectedView_Category")]
        public View SelectedView
        {
            get
            {
                return selectedView;
            }
            set
            {
                if (object.Equals(value, selectedView))
                {
                    return;
                }
                selectedView = value;
                NotifyChange(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2722));
            }
        }

        [Bindable]
        [Saved]
        [Editable(0)]
        [DisplayName("Refresh Interval")]
        [Published(Tags.TagCreationOption.Bindable, new string[] { })]
        [Category(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_RefreshInterval_Category")]
        public int RefreshInterval
        {
            get
            {
                return refreshInterval;
            }
            set
            {
                if (object.Equals(value, refreshInterval))
                {
                    return;
                }
                refreshInterval = value;
                NotifyChange(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2750));
            }
        }

        [Bindable]
        [Saved]
        [Editable(0)]
        [DisplayName("Auto Scroll")]
        [Published(Tags.TagCreationOption.Bindable, new string[] { })]
        [Category(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_AutoScroll_Category")]
        public bool AutoScroll
        {
            get
            {
                return autoScroll;
            }
            set
            {
                if (object.Equals(value, autoScroll))
                {
                    return;
                }
                autoScroll = value;
                NotifyChange(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2034));
            }
        }

        [Bindable]
        [Saved]
        [Editable(0)]
        [DisplayName("Auto Select")]
        [Published(Tags.TagCreationOption.Bindable, new string[] { })]
        [Category(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_AutoSelect_Category")]
        public bool AutoSelect
        {
            get
            {
                return autoSelect;
            }
            set
            {
                if (object.Equals(value, autoSelect))
                {
                    return;
                }
                autoSelect = value;
                NotifyChange(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2784));
            }
        }

        // Refresh and Clear have empty bodies here, so calling them on the proxy changes none of
        // the five fields.
        [Published]
        public void Refresh()
        {
        }

        [Published]
        public void Clear()
        {
        }

        // The constructor's only statement is the call below and it assigns none of the fields, so
        // they keep their default values.
        public CjsFilmstripImageViewerProxy()
        {
            rE4lpnT863QnijKQK5.hHEYokUTtehNq5ji0d.yjoOxXDzemsKk();
        }
    }
}
