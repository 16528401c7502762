/*
 * Describes a filmstrip control for the Web HMI designer as a composite control proxy whose
 * settings are exposed as attributed properties. Most properties keep their own backing field and
 * follow one pattern. The setter returns early when the new value equals the stored one; otherwise
 * it stores the value and calls NotifyChange with the property name, so listeners hear only of
 * real changes. Rotation, Opacity and DisableWhenFrozen instead hide the base members with new and
 * forward to them, so their storage stays in the base class while this class attaches its own
 * attributes.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Resources;
using Cognex.Diagnostics;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Devices;
using Cognex.Designer.Implementation;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using Cognex.Designer.WebHMI.Controls.Internal;

namespace Cognex.Designer.WebHMI.Controls
{
    [
    DefaultComponentName("Filmstrip"),
    Category("Vision Controls and Displays"),
    DisplayName("Filmstrip"),
    Description(typeof(ControlResources), "CjsFilmstripProxy_Description")
    ]
    [TypeName("CjsFilmstrip")]
    public class CjsFilmstripProxy : CjsCompositeControlProxy
    {
        #region Published Properties
        // ================================
        // == Use for native type (ie. double)
        //
        [Bindable, Saved]
        public new double Rotation
        {
            // Hides the base Rotation with new only to attach Bindable and Saved here. Reads and
            // writes go straight to the base property, so any change check or notification is the
            // base class's.
            get
            {
                return base.Rotation;
            }
            set
            {
                base.Rotation = value;
            }
        }

        /// <summary>
        /// Forwards the same way as Rotation. The TypeEditor attribute passes 0, 1 and 0.05 to a
        /// double editor, but this setter does no clamping, so a value outside that span reaches
        /// base.Opacity unchanged.
        /// </summary>
        [Bindable, Saved, TypeEditor("double", 0, 1, 0.05)]
        public new double Opacity
        {
            get
            {
                return base.Opacity;
            }

            set
            {
                base.Opacity = value;
            }
        }

        [
         DisplayName("Tab Index"),
         Saved,
         Editable(true),
         Category(typeof(ControlResources), "CjsFilmstripProxy_Props_TabIndex_Category")
        ]
        public override int TabIndex
        {
            // This property overrides rather than hides, so even callers holding a base-typed
            // reference read and write _TabIndex here, not the base storage.
            get { return _TabIndex; }
            set
            {

                // Object.Equals compares the boxed ints by value. Setting 3 when _TabIndex is
                // already 3 returns before NotifyChange, so repeated assignments raise no
                // notification.
                if (Object.Equals(value, _TabIndex))
                    return;

                _TabIndex = value;
                NotifyChange("TabIndex");
            }
        }

        private int _TabIndex;

        [
         TypeEditor("webhmi_filteredcomboboxeditor", typeof(TaskNameProvider), typeof(Task)),
         Bindable, Saved,
         DisplayName("Task Name"),
         Category(typeof(ControlResources), "CjsFilmstripProxy_Props_TaskName_Category"),
         Editable(true)
        ]
        public string TaskName
        {
            get { return _TaskName; }
            set
            {
                // String == compares contents, and null equals null. Assigning null to a fresh
                // instance, where _TaskName starts as null, raises nothing, while changing "A" to
                // "B" stores it and notifies once.
                if (value == _TaskName)
                    return;

                _TaskName = value;
                NotifyChange("TaskName");
            }
        }

        private string _TaskName;

        [Bindable, Saved,
        Published]
        public bool Frozen
        {
            // Kept in its own field, separate from the base-backed DisableWhenFrozen below.
            // Nothing in this class ties one to the other.
            get { return frozen; }
            set
            {
                if (Equals(value, frozen))
                {
                    return;
                }

                frozen = value;
                NotifyChange("Frozen");
            }
        }

        private bool frozen;

        [Saved]
        public new bool DisableWhenFrozen
        {
            // Declared with new and forwarded to base like Rotation, but it carries only Saved,
            // not Bindable.
            get
            {
                return base.DisableWhenFrozen;
            }
            set
            {
                base.DisableWhenFrozen = value;
            }
        }

        [
         Bindable, Saved,
         Editable(true),
         DisplayName("ShowControlButtons"),
         Category(typeof(ControlResources), "CjsFilmstripProxy_Props_ShowControlButtons_Category"),
         
        ]
        public bool ShowControlButtons
        {
            get { return showControlButtons; }
            set
            {
                if (Object.Equals(value, showControlButtons))
                    return;

                showControlButtons = value;
                NotifyChange("ShowControlButtons");
            }
        }

        /// <summary>
        /// The backing fields for ShowControlButtons, ShowStatusBar and PauseOnFail have no
        /// initializer, so each starts as false until set.
        /// </summary>
        private bool showControlButtons;

        [
         Bindable, Saved,
         Editable(true),
         DisplayName("ShowStatusBar"),
         Category(typeof(ControlResources), "CjsFilmstripProxy_Props_ShowStatusBar_Category"),
         
        ]
        public bool ShowStatusBar
        {
            get { return showStatusBar; }
            set
            {
                if (Object.Equals(value, showStatusBar))
                    return;

                showStatusBar = value;
                NotifyChange("ShowStatusBar");
            }
        }

        private bool showStatusBar;

        [
         Bindable, Saved,
         Editable(true),
         DisplayName("Pause On Fail"),
         Category(typeof(ControlResources), "CjsFilmstripProxy_Props_PauseOnFail_Category")
        ]
        public bool PauseOnFail
        {
            get { return pauseOnFail; }
            set
            {
                if (Object.Equals(value, pauseOnFail))
                    return;

                pauseOnFail = value;
                NotifyChange("PauseOnFail");
            }
        }

        private bool pauseOnFail;

        [
         Bindable, Saved,
         Editable(true),
         DisplayName("Delay To Continue"),
         Category(typeof(ControlResources), "CjsFilmstripProxy_Props_DelayToContinue_Category")
        ]
        public uint DelayToContinue
        {
            // Declared uint, so the value cannot be negative. It starts at 0, and, as with the
            // other fields, an equal assignment is ignored.
            get { return delayToContinue; }
            set
            {
                if (Object.Equals(value, delayToContinue))
                    return;

                delayToContinue = value;
                NotifyChange("DelayToContinue");
            }
        }

        private uint delayToContinue;

        [
         Bindable, Saved,
         Editable, TypeEditor("enumtypeeditor"),
         DisplayName("Marker Style"),
         Category(typeof(ControlResources), "CjsFilmstripProxy_Props_MarkerStyle_Category"),
         Published
        ]
        public CjsFilmstripMarkerStyle MarkerStyle
        {
            // markerStyle has no initializer, so until set it holds the CjsFilmstripMarkerStyle
            // value whose number is 0.
            get { return markerStyle; }
            set
            {
                if (object.Equals(value, markerStyle))
                {
                    return;
                }
                markerStyle = value;
                NotifyChange("MarkerStyle");
            }
        }

        private CjsFilmstripMarkerStyle markerStyle;

        #endregion

        #region Published Methods

        [Published]
        public void Freeze()
        {
        }

        [Published]
        public void Continue()
        {
        }

        [Published]
        public void Clear()
        {
        }

        [Published]
        public void SaveAll()
        {
        }

        [Published]
        public void Load()
        {
        }

        [Published]
        public void SelectNextItem()
        {
        }

        [Published]
        public void SelectPrevItem()
        {
        }

        [Published]
        public void SelectFirstItem()
        {
        }

        [Published]
        public void SelectLastItem()
        {
        }
        #endregion
    }
}
