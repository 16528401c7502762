/*
 * Holds seven values in private fields behind attributed public properties and declares nine
 * published methods with empty bodies. Every setter follows one pattern: compare the incoming
 * value with the stored one, return on a match, otherwise store it and call the inherited
 * NotifyChange with the property's name, so reassigning the current value triggers nothing. No
 * setter checks or clamps input, so null strings, any enum value and negative integers are stored
 * as given.
 */
using System;
using System.ComponentModel.Design;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.WebHMI.Controls
{
    [ManagedAttribute]
    [TypeNameAttribute("CjsFilmstripCore")]
    [CategoryAttribute("Vision Controls and Displays")]
    [DefaultComponentName("FilmstripCore")]
    [DisplayNameAttribute("Filmstrip Core")]
    [DescriptionAttribute(typeof(ControlResources), "CjsFilmstripCoreProxy_Description")]
    public class CjsFilmstripCoreProxy : CjsFilmstripBaseProxy
    {
        #region Properties

        #region TaskName

        /// <summary>
        /// Starts as null, so assigning null to a new instance matches and returns without
        /// notifying.
        /// </summary>
        private string taskName;

        /// <summary>
        /// Unlike most properties here, this one has no PublishedAttribute, only bindable, saved
        /// and editable markings.
        /// </summary>
        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute]
        [DisplayNameAttribute("Task Name")]
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripCoreProxy_Props_TaskName_Category")]
        public string TaskName
        {
            get
            {
                return this.taskName;
            }
            set
            {
                // The static Object.Equals treats two nulls as equal and compares strings by
                // content, so an equal but separate string instance does not trigger a change.
                if(!Object.Equals(value, this.taskName))
                {
                    this.taskName = value;
                    // The name is a literal rather than nameof, so it must be edited by hand if
                    // the property is renamed.
                    this.NotifyChange("TaskName");
                }
            }
        }

        #endregion TaskName

        #region AutoScroll

        private bool autoScroll;

        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.PreferReadWrite)]
        [DisplayNameAttribute("Auto Scroll")]
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripCoreProxy_Props_AutoScroll_Category")]
        public bool AutoScroll
        {
            get
            {
                return this.autoScroll;
            }
            set
            {
                // Starts false on a new instance, so setting false the first time returns here
                // with no notification; setting true stores it and notifies once.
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
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripCoreProxy_Props_AutoSelect_Category")]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.PreferReadWrite)]
        [DisplayNameAttribute("Auto Select")]
        public bool AutoSelect
        {
            get
            {
                return autoSelect;
            }
            set
            {
                // Direct == on bools behaves the same as the Object.Equals checks in the other
                // setters, without boxing.
                if (value == autoSelect)
                    return;
                autoSelect = value;
                NotifyChange(nameof(AutoSelect));
            }
        }

        #endregion AutoSelect

        #region Frozen

        private bool frozen;

        /// <summary>
        /// Unlike its neighbours, Frozen has no EditableAttribute, display name or category, though
        /// it is still bindable, saved and published.
        /// </summary>
        [BindableAttribute]
        [SavedAttribute]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.PreferReadWrite)]
        public bool Frozen
        {
            get
            {
                return frozen;
            }
            set
            {
                if (object.Equals(value, frozen))
                    return;
                frozen = value;
                NotifyChange(nameof(Frozen));
            }
        }

        #endregion Frozen

        #region MarkerStyle

        private CjsFilmstripMarkerStyle markerStyle;

        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.PreferReadWrite)]
        [DisplayNameAttribute("Marker Style")]
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripCoreProxy_Props_MarkerStyle_Category")]
        public CjsFilmstripMarkerStyle MarkerStyle
        {
            get
            {
                return markerStyle;
            }
            set
            {
                // Object.Equals boxes both enum values and compares them by underlying value; any
                // cast integer, named or not, passes this check and is stored.
                if (object.Equals(value, markerStyle))
                    return;
                markerStyle = value;
                NotifyChange(nameof(MarkerStyle));
            }
        }

        #endregion MarkerStyle

        #region PauseOnFail

        private bool pauseOnFail;

        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute]
        [PublishedAttribute(Cognex.Designer.Core.Tags.TagCreationOption.PreferReadWrite)]
        [DisplayNameAttribute("Pause On Fail")]
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripCoreProxy_Props_PauseOnFail_Category")]
        public bool PauseOnFail
        {
            get
            {
                return pauseOnFail;
            }
            set
            {
                if(Object.Equals(value, this.pauseOnFail))
                {
                    return;
                }
                this.pauseOnFail = value;
                this.NotifyChange("PauseOnFail");
            }
        }

        #endregion PauseOnFail

        #region DelayToContinue

        private int delayToContinue;

        /// <summary>
        /// Carries no PublishedAttribute, unlike PauseOnFail and the other bool properties, though
        /// it is still bindable and saved.
        /// </summary>
        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute]
        [DisplayNameAttribute("Delay To Continue")]
        [CategoryAttribute(typeof(ControlResources), "CjsFilmstripCoreProxy_Props_DelayToContinue_Category")]
        public int DelayToContinue
        {
            get
            {
                return delayToContinue;
            }
            set
            {
                if (object.Equals(value, delayToContinue))
                {
                    return;
                }
                delayToContinue = value;
                NotifyChange(nameof(DelayToContinue));
            }
        }

        #endregion DelayToContinue

        #endregion Properties

        #region Actions

        /// <summary>
        /// Each published action here has an empty body, so calling one on this object changes none
        /// of its fields and raises no notification.
        /// </summary>
        [PublishedAttribute]
        public void Freeze() { }

        [PublishedAttribute]
        public void Continue() { }

        [PublishedAttribute]
        public void Clear() { }

        [PublishedAttribute]
        public void SelectNextItem() { }

        [PublishedAttribute]
        public void SelectPrevItem() { }

        [PublishedAttribute]
        public void SelectFirstItem() { }

        [PublishedAttribute]
        public void SelectLastItem() { }

        /// <summary>
        /// The progressCallback argument is typed as plain object and is not read by the empty
        /// body.
        /// </summary>
        [PublishedAttribute]
        public void SaveAll(System.Object progressCallback) { }

        [PublishedAttribute]
        public void Load() { }

        #endregion Actions

        #region Constructor

        /// <summary>
        /// Adds no setup, so every field keeps its default: null name, false flags, zero delay and
        /// the enum's zero value.
        /// </summary>
        public CjsFilmstripCoreProxy()
        {
        }

        #endregion Constructor
    }
}
