using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Obsolete.
    /// </summary>
    [Obsolete("This class is obsolete.  Please use CogEditControlBaseV2 instead.")]
    [ToolboxItem(false)]
    public class CogEditControlBase : CogSyncObjectControlBase
    {
        #region Member Variables
        /// <summary>
        /// Provides electric capabilities for the control.
        /// </summary>
        protected CogElectricProvider electricProvider;

        /// <summary>
        /// The subject should be created automatically where appropriate.
        /// </summary>
        protected bool autoCreateSubject_ = false;

        /// <summary>
        /// The parent editor is looked up once and cached. Moving the control to another parent
        /// later is not noticed.
        /// </summary>
        private bool checkedParent = false;
        private CogEditControlBase parentEditControl = null;
        private int mControlUpdateCount = 0;
        [NonSerialized]
        private Object mSubject = null;

        #endregion

        #region Events

        /// <summary>
        /// Informational event raised before the subject of the edit control changes.
        /// </summary>
        public event EventHandler SubjectChanging;

        /// <summary>
        /// Informational event raised after the subject of the edit control changed.
        /// </summary>
        public event EventHandler SubjectChanged;
        #endregion

        #region Public properties


        /// <summary>
        /// Groups io events for subjects of edit controls.
        /// </summary>
        public delegate void CogSubjectChangeEventHandler(
            object sender, 
            CogSubjectChangeEventArgs e);

        /// <summary>
        /// Contains information about changes in edit controls, and the
        /// reason for the change.
        /// </summary>
        public class CogSubjectChangeEventArgs : EventArgs
        {
            /// <summary>
            /// Holds the three possible values that the Cause field in an
            /// CogSubjectChangeEventArgs instance can take.
            /// </summary>
            public enum CogSubjectChangeTriggerConstants
                {
                    External,
                    Reset,
                    Persistence,
                    TrainerTemplateChanged,
                    InternalSubjectMember,
                }

            /// <summary>
            /// Instance field of type <see cref="CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants"/> that
            /// identifies the trigger that caused the event.
            /// </summary>
            public readonly CogSubjectChangeTriggerConstants Cause;
            /// <summary>
            /// Instance field that identifies the old subject.
            /// </summary>
            public readonly object OldSubject;

            /// <summary>
            /// Instance field that identifies the new subject.
            /// </summary>
            public readonly object NewSubject;

            /// <summary>
            /// Constructor for instances of type CogSubjectChangeEventArgs.
            /// </summary>
            /// <param name="cause">The trigger that cause the change in the edit control.</param>
            /// <param name="oldSubject">The subject that the previous control uses.</param>
            /// <param name="newSubject">The subject that the new control will use.</param>
            public CogSubjectChangeEventArgs(CogSubjectChangeTriggerConstants cause, object oldSubject, object newSubject)
            {
                Cause = cause;
                OldSubject = oldSubject;
                NewSubject = newSubject;
            }
        }
        #endregion

        #region Subject helper methods

        /// <summary>
        /// Retrieves the underlying tool to which this edit control is bound.
        /// </summary>
        protected object GetSubject()
        {
            return mSubject;
        }
        /// <summary>
        /// Sets the subject.
        /// </summary>
        /// <param name="value">The new subject</param>
        protected void SetSubject(object value)
        {
            // Uses reference comparison, so an equal but distinct object still counts as a change.
            // The events fire only when the reference differs.
            if(mSubject != value)
            {
                OnSubjectChanging(EventArgs.Empty);
                mSubject = (Object)value;
                OnSubjectChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event method for SubjectChanging.
        /// </summary>
        protected virtual void OnSubjectChanging(EventArgs e)
        {
            if(SubjectChanging != null) SubjectChanging(this, e);
        }
        /// <summary>
        /// Event method for SubjectChanged.
        /// </summary>
        protected virtual void OnSubjectChanged(EventArgs e)
        {
            if(SubjectChanged != null) SubjectChanged(this, e);
        }

        /// <summary>
        /// automatically generates the control's subject if its type is creatable using Activator.CreateInstance()
        /// </summary>
        protected virtual void OnAutoCreateSubject()
        {
            // Runs only when there is no subject yet. The Subject property's type needs a public
            // parameterless constructor, or Activator throws. The result goes through SetSubject,
            // not the property setter.
            if (GetSubject() == null)
            {
                if (GetSubjectPropertyInfo() == null)
                {
                    throw new ApplicationException("Cannot create a subject for a control that does not expose a subject property");
                }
                SetSubject(Activator.CreateInstance(GetSubjectPropertyInfo().PropertyType));
            }
        }

        /// <summary>
        /// Called when the parent control is created
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Initialize subject if missing
            if (autoCreateSubject_ && !DesignMode)
            {
                OnAutoCreateSubject();
            }

            // Raises SubjectChanged even though nothing changed, so derived controls set up their
            // display for an empty subject.
            if (GetSubject() == null)
            {
                OnSubjectChanged(EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        public CogEditControlBase()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.electricProvider = new CogElectricProvider();
            // 
            // CogEditControlBase
            // 
            this.Name = "CogEditControlBase";
            this.Size = new System.Drawing.Size(472, 296);
        }

        #region Protected functions

        /// <summary>
        /// Returns the property information of the subject property.
        /// The method will attempt to retrieve the property information of an existing
        /// subject property via the GetProperty method.  There are three calls to the method:
        /// a strict call that searches only public properties declared by the control's own type;
        /// a liberal call that also searches inherited public properties; and a call that searches
        /// only for non-public properties.
        /// </summary>
        /// <returns>
        /// Property information for the subject property of the tool, or null if none exist.
        /// </returns>
        protected PropertyInfo GetSubjectPropertyInfo()
        {
            PropertyInfo pLastResortPropInfo = null;

            // Declared properties are searched first, so a subclass's own Subject wins over one it
            // hides. The wider search could otherwise find more than one match.
            pLastResortPropInfo = this.GetType().GetProperty("Subject", BindingFlags.DeclaredOnly|BindingFlags.Public|BindingFlags.Instance);
            if (pLastResortPropInfo == null)
            {
                pLastResortPropInfo = this.GetType().GetProperty("Subject", BindingFlags.Instance | BindingFlags.Public);
            }
            if (pLastResortPropInfo == null)
            {
                pLastResortPropInfo = this.GetType().GetProperty("Subject", BindingFlags.Instance | BindingFlags.NonPublic);
            }
            return pLastResortPropInfo;
        }

        /// <summary>
        /// Finds a ValueChanged, CheckedChanged or SelectionChangeCommitted event and add or remove a handler from it.
        /// </summary>
        /// <returns>
        /// Whether the event is found.
        /// </returns>
        public static bool FindValueChangedEvent(Control control, EventHandler handler, bool add)
        {
            // For a ComboBox, SelectionChangeCommitted fires only on user choices, not on
            // programmatic selection changes.
            RadioButton radio = control as RadioButton;
            if (radio != null)
            {
                if (add)
                {
                    radio.CheckedChanged += handler;
                }
                else
                {
                    radio.CheckedChanged -= handler;
                }
                return true;
            }

            CheckBox checkBox = control as CheckBox;
            if (checkBox != null)
            {
                if (add)
                {
                    checkBox.CheckedChanged += handler;
                }
                else
                {
                    checkBox.CheckedChanged -= handler;
                }
                return true;
            }

            NumericUpDown numericUpDown = control as NumericUpDown;
            if (numericUpDown != null)
            {
                if (add)
                {
                    numericUpDown.ValueChanged += handler;
                }
                else
                {
                    numericUpDown.ValueChanged -= handler;
                }
                return true;
            }

            ComboBox comboBox = control as ComboBox;
            if (comboBox != null)
            {
                if (add)
                {
                    comboBox.SelectionChangeCommitted += handler;
                }
                else
                {
                    comboBox.SelectionChangeCommitted -= handler;
                }
                return true;
            }

            // False means no handler was attached or removed.
            return false;
        }
        #endregion

        #region Changing related methods (refresh and control coordination)

        /// <summary>
        /// Disposing closes one ControlUpdate scope. Dispose each tag exactly once, or the counter
        /// goes out of step.
        /// </summary>
        private class ControlUpdateTag : IDisposable
        {
            private CogEditControlBase mParent;

            public ControlUpdateTag(CogEditControlBase parent)
            {
                mParent = parent;
            }

            public void Dispose()
            {
                mParent.EndControlUpdate();
            }
        }

        private CogEditControlBase ParentEditor
        {
            get
            {
                if (!checkedParent)
                {
                    checkedParent = true;

                    // Finds the nearest ancestor editor. That editor delegates in turn, so the
                    // outermost editor's counter is the one used.
                    for (Control c = Parent; c != null; c = c.Parent)
                    {
                        if (c is CogEditControlBase)
                        {
                            parentEditControl = (CogEditControlBase)c;
                            break;
                        }
                    }
                }
                return parentEditControl;
            }
        }

        /// <summary>
        /// should used at the innermost scope where you don't want
        /// OnSubjectChanged to do anything
        /// </summary>
        /// <returns></returns>
        protected IDisposable ControlUpdate()
        {
            // Nested editors share the outermost editor's counter, so a scope opened in any of
            // them covers the whole tree.
            if (ParentEditor != null)
            {
                return ParentEditor.ControlUpdate();
            }
            // Scopes nest: with two open, the count is 2, and UpdatingControl stays true until
            // both are disposed.
            mControlUpdateCount++;
            return new ControlUpdateTag(this);
        }

        /// <returns>
        ///  true if within an scope that started with ControlUpdate
        /// </returns>
        protected bool UpdatingControl
        {
            get
            {
                if (ParentEditor != null)
                {
                    return ParentEditor.UpdatingControl;
                }
                return mControlUpdateCount > 0;
            }
        }

        internal void EndControlUpdate()
        {
            mControlUpdateCount--;
        }
        #endregion
    }
}
