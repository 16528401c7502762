using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using MivaNix;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation.Internal;
using EventArgs = System.EventArgs;
using Hashtable = System.Collections.Hashtable;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Base of the edit controls (no part held it; written from its callers): holds the subject that
    /// the control edits, binds the child controls to the subject's properties through
    /// mPropertyProvider, follows the subject's Changed event on the GUI thread, makes sub-edit
    /// controls edit values at paths of the subject, and passes the in-use state, the delegate
    /// queues and the safe flag on to the components registered with it.
    /// </summary>
    [ToolboxItem(false)]
    public class EditControlBase : SyncObjectControlBase, IEditControl
    {
        /// <summary>Tool tips of the child controls; active while ShowToolTips is set.</summary>
        protected internal ToolTip mToolTips;

        /// <summary>Binds the child controls to property paths of the subject.</summary>
        protected internal IPropertyProvider mPropertyProvider;

        /// <summary>Held in use while the control reacts to a change of the subject.</summary>
        protected internal InUseFlag MSafeFlag = new InUseFlag();

        private IContainer components;
        private readonly RegisterComponentImpl mRegisteredComponents;
        private readonly Hashtable mSubcontrolPaths = new Hashtable();
        private object mSubject;
        private bool mSubjectInUse;
        private bool mShowToolTips = true;
        private bool mShowElectricIndicators;

        public EditControlBase() : this(false, false, false)
        {
        }

        public EditControlBase(bool subjectInUse, bool enableDelegateQueuing, bool isUiObjectEditor = false)
        {
            components = new Container();
            mToolTips = new ToolTip(components);
            ToolPropertyProvider provider = new ToolPropertyProvider();
            components.Add(provider);
            mPropertyProvider = provider;
            mPropertyProvider.ElectricProvider = new ElectricProvider();
            mPropertyProvider.ErrorProvider = new ErrorProvider(components);
            mPropertyProvider.EnableDelegateQueuing = enableDelegateQueuing;
            IsUiObjectEditor = isUiObjectEditor;
            mRegisteredComponents = new RegisterComponentImpl(this);
            mSubjectInUse = subjectInUse;
            mPropertyProvider.SubjectInUse = subjectInUse;
        }

        /// <summary>True where the control edits an object of the user interface rather than a tool.</summary>
        protected bool IsUiObjectEditor { get; private set; }

        /// <summary>Marks the child controls whose change runs the subject (electric mode).</summary>
        protected internal ElectricProvider MElectricProvider
        {
            get { return mPropertyProvider.ElectricProvider; }
        }

        public event EventHandler SubjectChanging;

        public event EventHandler SubjectChanged;

        protected object GetSubject()
        {
            return mSubject;
        }

        protected void SetSubject(object value)
        {
            SetSubject(value, SubjectChangeEventArgs.SubjectChangeTriggerConstants.External);
        }

        /// <summary>
        /// Replaces the subject for the given cause: SubjectChanging, the new subject's values in
        /// the controls (InitializeFromSubject), SubjectChanged.
        /// </summary>
        protected void SetSubject(object value, SubjectChangeEventArgs.SubjectChangeTriggerConstants cause)
        {
            AssertSafe();
            if (ReferenceEquals(value, mSubject))
                return;
            SubjectChangeEventArgs args = new SubjectChangeEventArgs(cause, mSubject, value);
            OnSubjectChanging(args);
            IChangedEvent oldEvents = mSubject as IChangedEvent;
            if (oldEvents != null)
                oldEvents.Changed -= Subject_Changed;
            mSubject = value;
            IChangedEvent newEvents = value as IChangedEvent;
            if (newEvents != null)
                newEvents.Changed += Subject_Changed;
            mPropertyProvider.Subject = value;
            foreach (DictionaryEntry entry in mSubcontrolPaths)
                ((PropertyWatcher)entry.Value).Subject = SubcontrolSubject((string)((object[])entry.Key)[1]);
            using (MSafeFlag.StartUsing())
                InitializeFromSubject();
            OnSubjectChanged(args);
        }

        /// <summary>Sets the subject; edit controls that must prepare something for a subject override it.</summary>
        public virtual void SetSubjectAndInitialize(object value)
        {
            SetSubject(value);
        }

        protected virtual void OnSubjectChanging(EventArgs e)
        {
            if (SubjectChanging != null)
                SubjectChanging(this, e);
        }

        protected virtual void OnSubjectChanged(EventArgs e)
        {
            if (SubjectChanged != null)
                SubjectChanged(this, e);
        }

        /// <summary>Shows the subject's values in the controls; called after each change of the subject.</summary>
        protected virtual void InitializeFromSubject()
        {
            PushSubjectsToSubcontrols();
        }

        /// <summary>Called on the GUI thread when the subject raised Changed.</summary>
        protected virtual void SubjectValuesChanged(object sender, ChangedEventArgs e)
        {
        }

        private void Subject_Changed(object sender, ChangedEventArgs e)
        {
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ChangedEventArgs>(Subject_Changed), new object[] { sender, e });
                return;
            }
            using (MSafeFlag.StartUsing())
            {
                mPropertyProvider.ProcessLoopSafeQueuedDelegates();
                if (IsDisposed || Disposing)
                    return;
                SubjectValuesChanged(sender, e);
            }
        }

        /// <summary>
        /// The object whose value at a path a sub-edit control edits: the one a derived control
        /// gives for that path, else this control's subject.
        /// </summary>
        protected virtual object GetCustomSubControlSubject(string path)
        {
            return null;
        }

        /// <summary>True where the sub-edit control at the path edits an object of the user interface.</summary>
        protected virtual bool IsCustomSubControlUiObjectEditor(string path)
        {
            return false;
        }

        private object SubcontrolSubject(string path)
        {
            return GetCustomSubControlSubject(path) ?? mSubject;
        }

        /// <summary>
        /// Makes the sub-edit control edit the value at the path of this control's subject, and
        /// follow that value when it changes.
        /// </summary>
        protected internal void RegisterSubcontrolPath(EditControlBase control, string path)
        {
            if (control == null)
                throw new System.ArgumentNullException("control");
            UnregisterSubcontrolPath(control);
            PropertyWatcher watcher = new PropertyWatcher(SubcontrolSubject(path), path);
            watcher.Changed += delegate(object sender, ChangedEventArgs e)
            {
                if (!control.IsDisposed)
                    control.SetSubjectAndInitialize(watcher.IsConnected ? watcher.Value : null);
            };
            mSubcontrolPaths[new object[] { control, path }] = watcher;
            control.SetSubjectAndInitialize(watcher.IsConnected ? watcher.Value : null);
        }

        protected internal void UnregisterSubcontrolPath(EditControlBase control)
        {
            foreach (DictionaryEntry entry in new Hashtable(mSubcontrolPaths))
            {
                if (((object[])entry.Key)[0] == control)
                {
                    mSubcontrolPaths.Remove(entry.Key);
                    ((PropertyWatcher)entry.Value).Subject = null;
                }
            }
        }

        private void PushSubjectsToSubcontrols()
        {
            foreach (DictionaryEntry entry in mSubcontrolPaths)
            {
                PropertyWatcher watcher = (PropertyWatcher)entry.Value;
                ((EditControlBase)((object[])entry.Key)[0]).SetSubjectAndInitialize(watcher.IsConnected ? watcher.Value : null);
            }
        }

        /// <summary>
        /// Shares this control's in-use state, queues, safe flag and (for edit controls) tool tips
        /// and electric settings with the component.
        /// </summary>
        protected internal void RegisterComponent(IMultiThreadedComponent component)
        {
            mRegisteredComponents.RegisterComponent(component);
        }

        protected internal void RegisterComponent(IMultiThreadedComponent component, bool passElectric, bool passEDQing)
        {
            mRegisteredComponents.RegisterComponent(component, passElectric, passEDQing);
        }

        protected internal void UnregisterComponent(IMultiThreadedComponent component)
        {
            mRegisteredComponents.UnregisterComponent(component);
        }

        /// <summary>Throws unless called on the thread that owns the control.</summary>
        public void AssertSafe()
        {
            if (IsHandleCreated && InvokeRequired)
                throw new System.InvalidOperationException("The edit control must be used from the thread that created it.");
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SubjectInUse
        {
            get { return mSubjectInUse; }
            set
            {
                if (mSubjectInUse == value)
                    return;
                using (MSafeFlag.StartUsing())
                {
                    mSubjectInUse = value;
                    mPropertyProvider.SubjectInUse = value;
                    MElectricProvider.Active = mShowElectricIndicators && !value;
                    mRegisteredComponents.PushSubjectInUseToComponents();
                    if (!value)
                        mPropertyProvider.ProcessQueuedDelegates();
                    SubjectInUseChanged();
                }
            }
        }

        protected virtual void SubjectInUseChanged()
        {
        }

        [DefaultValue(false)]
        public bool EnableDelegateQueuing
        {
            get { return mPropertyProvider.EnableDelegateQueuing; }
            set
            {
                if (mPropertyProvider.EnableDelegateQueuing == value)
                    return;
                if (mSubjectInUse)
                    throw new System.NotSupportedException("Cannot modify EnableDelegateQueuing while SubjectInUse is set.");
                mPropertyProvider.EnableDelegateQueuing = value;
                mRegisteredComponents.PushEnableDelegateQueuingToComponents();
                EnableDelegateQueuingChanged();
            }
        }

        protected virtual void EnableDelegateQueuingChanged()
        {
        }

        [DefaultValue(true)]
        public bool ShowToolTips
        {
            get { return mShowToolTips; }
            set
            {
                if (mShowToolTips == value)
                    return;
                mShowToolTips = value;
                mToolTips.Active = value;
                mRegisteredComponents.PushShowToolTipsToComponents();
                ShowToolTipsChanged();
            }
        }

        protected virtual void ShowToolTipsChanged()
        {
        }

        [DefaultValue(false)]
        public bool ShowElectricIndicators
        {
            get { return mShowElectricIndicators; }
            set
            {
                if (mShowElectricIndicators == value)
                    return;
                mShowElectricIndicators = value;
                MElectricProvider.Active = value && !mSubjectInUse;
                mRegisteredComponents.PushShowElectricIndicatorsToComponents();
                ShowElectricIndicatorsChanged();
            }
        }

        protected virtual void ShowElectricIndicatorsChanged()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MethodInvoker ElectricDelegate
        {
            get { return mPropertyProvider.ExecuteElectricDelegate; }
            set
            {
                mPropertyProvider.ExecuteElectricDelegate = value;
                mRegisteredComponents.PushElectricDelegateToComponents();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Queue DelegateQueue
        {
            get { return mPropertyProvider.DelegateQueue; }
            set
            {
                mPropertyProvider.DelegateQueue = value;
                mRegisteredComponents.PushDelegateQueueToComponents();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Queue LoopSafeDelegateQueue
        {
            get { return mPropertyProvider.LoopSafeDelegateQueue; }
            set
            {
                mPropertyProvider.LoopSafeDelegateQueue = value;
                mRegisteredComponents.PushLoopSafeDelegateQueueToComponents();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InUseFlag SafeFlag
        {
            get { return MSafeFlag; }
            set
            {
                MSafeFlag = value;
                mRegisteredComponents.PushSafeFlagToComponents();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IChangedEvent events = mSubject as IChangedEvent;
                if (events != null)
                    events.Changed -= Subject_Changed;
                foreach (DictionaryEntry entry in mSubcontrolPaths)
                    ((PropertyWatcher)entry.Value).Subject = null;
                mSubcontrolPaths.Clear();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Data of an event about the electric icon of a control.</summary>
    public class ElectricEventArgs : EventArgs
    {
        /// <summary>The control of the electric icon.</summary>
        public readonly Control Control;

        public ElectricEventArgs(Control control)
        {
            Control = control;
        }
    }

    /// <summary>Data of a cancelable event about the electric icon of a control.</summary>
    public class ElectricCancelEventArgs : ElectricEventArgs
    {
        /// <summary>Set by a handler to cancel the change.</summary>
        public bool Cancel;

        public ElectricCancelEventArgs(Control control) : base(control)
        {
        }
    }
}
