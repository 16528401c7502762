/*
 * Holds five values in private fields behind attributed public properties and declares two
 * published methods with empty bodies. Each setter compares the new value with the stored one,
 * returns early on a match, and otherwise stores it and calls the inherited NotifyChange with the
 * property's name. It derives directly from CjsControlBaseProxy rather than CjsFilmstripBaseProxy,
 * and declares no constructor, so the default parameterless one leaves every field at its default.
 */
using System;
using System.ComponentModel.Design;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// The class-level PublishedAttribute takes a string array, unlike the parameterless or
    /// option-taking forms used on members.
    /// </summary>
    [TypeNameAttribute("CjsFilmstripImageViewer")]
    [CategoryAttribute("Vision Controls and Displays")]
    [DefaultComponentName("FilmstripImageViewer")]
    [DisplayNameAttribute("Filmstrip Image Viewer")]
    [PublishedAttribute(new string[] { "3D" })]
    [DescriptionAttribute(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Description")]
    public class CjsFilmstripImageViewerProxy : CjsControlBaseProxy
    {
        #region Properties

        #region Directory

        // Starts null; any string, including empty, is stored as given with no path check.
        private string directory;

        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute]
        [DisplayNameAttribute("Directory")]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.PreferReadWrite)]
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_Directory_Category")]
        public string Directory
        {
            get
            {
                return directory;
            }
            set
            {
                // Strings compare by content here, so reassigning an equal path from another
                // source raises no notification.
                if (object.Equals(value, directory))
                {
                    return;
                }
                directory = value;
                NotifyChange(nameof(Directory));
            }
        }

        #endregion Directory

        #region SelectedView

        private Cognex.Designer.Remote.View.View selectedView;

        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute]
        [TypeEditor("webhmi_disabled")]
        [DisplayNameAttribute("Selected View")]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.PreferReadWrite)]
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_SelectedView_Category")]
        public Cognex.Designer.Remote.View.View SelectedView
        {
            get
            {
                return selectedView;
            }
            set
            {
                // Object.Equals first checks reference identity and nulls, then calls
                // value.Equals; a distinct View that compares equal is dropped and the old
                // instance is kept.
                if (object.Equals(value, selectedView))
                {
                    return;
                }
                selectedView = value;
                NotifyChange(nameof(SelectedView));
            }
        }

        #endregion SelectedView

        #region RefreshInterval

        // Starts at 0, and zero or negative values are stored without any range check.
        private int refreshInterval;

        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute]
        [DisplayNameAttribute("Refresh Interval")]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.PreferReadWrite)]
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_RefreshInterval_Category")]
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
                NotifyChange(nameof(RefreshInterval));
            }
        }

        #endregion RefreshInterval

        #region AutoScroll

        // AutoScroll and AutoSelect repeat the fields and setter pattern of CjsFilmstripCoreProxy,
        // but on this separate class, so each instance keeps its own values.
        private bool autoScroll;

        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute]
        [DisplayNameAttribute("Auto Scroll")]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.PreferReadWrite)]
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_AutoScroll_Category")]
        public bool AutoScroll
        {
            get
            {
                return autoScroll;
            }
            set
            {
                if (Object.Equals(value, this.autoScroll) == true)
                    return;
                this.autoScroll = value;
                this.NotifyChange(nameof(AutoScroll));
            }
        }

        #endregion AutoScroll

        #region AutoSelect

        private bool autoSelect;

        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute]
        [DisplayNameAttribute("Auto Select")]
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripImageViewerProxy_Props_AutoSelect_Category")]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.PreferReadWrite)]
        public bool AutoSelect
        {
            get
            {
                return autoSelect;
            }
            set
            {
                // Plain == on bools matches the Object.Equals checks used in the other setters.
                if (value == autoSelect)
                    return;
                autoSelect = value;
                NotifyChange(nameof(AutoSelect));
            }
        }

        #endregion AutoSelect

        #endregion Properties

        #region Actions

        // Empty body: calling it changes no field of this object and raises no notification.
        [PublishedAttribute]
        public void Refresh() { }

        // Also empty, and it does not reset Directory, SelectedView or any other property.
        [PublishedAttribute]
        public void Clear() { }

        #endregion Actions
    }
}
