using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using MivaNix;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation.Internal;
using EventArgs = System.EventArgs;
using Hashtable = System.Collections.Hashtable;
using ArgumentNullException = System.ArgumentNullException;
using InvalidOperationException = System.InvalidOperationException;
using NotSupportedException = System.NotSupportedException;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Base of the edit controls: holds the subject that the control edits, binds the child
    /// controls to the subject's properties through mPropertyProvider, follows the subject's
    /// Changed event on the GUI thread, and passes the in-use state, the delegate queues and the
    /// safe flag on to the components and sub-edit controls registered with it.
    /// </summary>
    [ToolboxItem(false)]
    public class EditControlBase : UserControl, IEditControl
    {
        /// <summary>Tool tips of the child controls; active while ShowToolTips is set.</summary>
        protected internal ToolTip mToolTips;

        /// <summary>Binds the child controls to property paths of the subject.</summary>
        protected internal ToolPropertyProvider mPropertyProvider;

        /// <summary>Marks the child controls whose change runs the subject (electric mode).</summary>
        protected internal ElectricProvider MElectricProvider;

        private IContainer components;
        private InUseFlag mSafeFlag = new InUseFlag();
        private readonly RegisterComponentImpl mRegisteredComponents;
        private readonly Hashtable mSubcontrolPaths = new Hashtable();
        private readonly bool mIsUiObjectEditor;
        private object mSubject;
        private bool mSubjectInUse;
        private bool mShowToolTips = true;
        private bool mShowElectricIndicators;

        public EditControlBase() : this(false, false, false)
        {
        }

        public EditControlBase(bool subjectInUse) : this(subjectInUse, false, false)
        {
        }

        public EditControlBase(bool subjectInUse, bool enableDelegateQueuing) : this(subjectInUse, enableDelegateQueuing, false)
        {
        }

        public EditControlBase(bool subjectInUse, bool enableDelegateQueuing, bool isUiObjectEditor)
        {
            components = new Container();
            mToolTips = new ToolTip(components);
            MElectricProvider = new ElectricProvider();
            mPropertyProvider = new ToolPropertyProvider();
            mPropertyProvider.ElectricProvider = MElectricProvider;
            components.Add(mPropertyProvider);
            mPropertyProvider.EnableDelegateQueuing = enableDelegateQueuing;
            mRegisteredComponents = new RegisterComponentImpl(this);
            mIsUiObjectEditor = isUiObjectEditor;
            mSubjectInUse = subjectInUse;
            mPropertyProvider.SubjectInUse = subjectInUse;
        }

        /// <summary>Raised before the subject of the edit control changes.</summary>
        public event EventHandler SubjectChanging;

        /// <summary>Raised after the subject of the edit control changed.</summary>
        public event EventHandler SubjectChanged;

        /// <summary>True when this control edits an object of the user interface rather than a tool.</summary>
        [Browsable(false)]
        public bool IsUiObjectEditor
        {
            get { return mIsUiObjectEditor; }
        }

        #region Subject

        protected object GetSubject()
        {
            return mSubject;
        }

        /// <summary>The Subject property of this control's type (see GetSubjectPropertyInfo(Type)).</summary>
        protected PropertyInfo GetSubjectPropertyInfo()
        {
            return GetSubjectPropertyInfo(GetType());
        }

        /// <summary>The Subject property of an edit control's type: declared, then inherited public, then non-public; null if none.</summary>
        protected PropertyInfo GetSubjectPropertyInfo(Type type)
        {
            const BindingFlags instance = BindingFlags.Instance;
            return type.GetProperty("Subject", instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                ?? type.GetProperty("Subject", instance | BindingFlags.Public)
                ?? type.GetProperty("Subject", instance | BindingFlags.NonPublic);
        }

        protected void SetSubject(object value)
        {
            SetSubject(value, SubjectChangeEventArgs.SubjectChangeTriggerConstants.External, false);
        }

        /// <summary>
        /// Replaces the subject for the given cause: SubjectChanging, the new subject's values in
        /// the controls (InitializeFromSubject), SubjectChanged. Unless guaranteedSafe, the caller
        /// must be on the control's thread.
        /// </summary>
        protected void SetSubject(object value, SubjectChangeEventArgs.SubjectChangeTriggerConstants cause, bool guaranteedSafe)
        {
            if (!guaranteedSafe)
                AssertSafe();
            if (ReferenceEquals(value, mSubject))
                return;
            object old = mSubject;
            SubjectChangeEventArgs args = new SubjectChangeEventArgs(cause, old, value);
            OnSubjectChanging(args);
            IChangedEvent oldEvents = old as IChangedEvent;
            if (oldEvents != null)
                oldEvents.Changed -= Subject_Changed;
            mSubject = value;
            IChangedEvent newEvents = value as IChangedEvent;
            if (newEvents != null)
                newEvents.Changed += Subject_Changed;
            mPropertyProvider.Subject = value;
            foreach (SubControlWatcher watcher in mSubcontrolPaths.Values)
                watcher.Subject = value;
            using (mSafeFlag.StartUsing())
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
            mPropertyProvider.RefreshControls();
            foreach (SubControlWatcher watcher in mSubcontrolPaths.Values)
                watcher.Push();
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
                BeginInvoke(new EventHandler<ChangedEventArgs>(Subject_Changed), sender, e);
                return;
            }
            using (mSafeFlag.StartUsing())
            {
                ProcessLoopSafeQueuedDelegates();
                if (IsDisposed || Disposing)
                    return;
                SubjectValuesChanged(sender, e);
            }
        }

        #endregion

        #region Sub-edit controls and components

        /// <summary>
        /// The subject that a sub-edit control registered for the path edits instead of the value
        /// at the path; null to use the value at the path.
        /// </summary>
        protected virtual object GetCustomSubControlSubject(string path)
        {
            return null;
        }

        /// <summary>True when the sub-edit control at the path edits an object of the user interface.</summary>
        protected virtual bool IsCustomSubControlUiObjectEditor(string path)
        {
            return false;
        }

        /// <summary>
        /// Makes the sub-edit control edit the value at the path of this control's subject (or the
        /// custom subject for the path), and follow that value when it changes.
        /// </summary>
        protected internal void RegisterSubcontrolPath(EditControlBase control, string path)
        {
            if (control == null)
                throw new ArgumentNullException("control");
            UnregisterSubcontrolPath(control);
            SubControlWatcher watcher = new SubControlWatcher(this, control, path);
            mSubcontrolPaths[control] = watcher;
            watcher.Subject = mSubject;
            watcher.Push();
        }

        protected internal void UnregisterSubcontrolPath(EditControlBase control)
        {
            SubControlWatcher watcher = (SubControlWatcher)mSubcontrolPaths[control];
            if (watcher != null)
            {
                mSubcontrolPaths.Remove(control);
                watcher.Subject = null;
            }
        }

        /// <summary>
        /// Shares this control's in-use state, queues, safe flag and (for edit controls) tool tips
        /// and electric settings with the component.
        /// </summary>
        protected void RegisterComponent(IMultiThreadedComponent component)
        {
            mRegisteredComponents.RegisterComponent(component);
        }

        protected void RegisterComponent(IMultiThreadedComponent component, bool passElectric, bool passEDQing)
        {
            mRegisteredComponents.RegisterComponent(component, passElectric, passEDQing);
        }

        protected void UnregisterComponent(IMultiThreadedComponent component)
        {
            mRegisteredComponents.UnregisterComponent(component);
        }

        /// <summary>Follows the value at a path of the parent's subject for one sub-edit control.</summary>
        private sealed class SubControlWatcher : ISubControlWatcher
        {
            private readonly EditControlBase mParent;
            private readonly string mPath;
            private MivaNix.PropertyWatcher mWatcher;
            private object mSubject;

            public SubControlWatcher(EditControlBase parent, EditControlBase control, string path)
            {
                mParent = parent;
                MSubControl = control;
                mPath = path;
            }

            public EditControlBase MSubControl { get; private set; }

            public IChangedEvent PropertyWatcher
            {
                get { return mWatcher; }
            }

            public object Subject
            {
                get { return mSubject; }
                set
                {
                    if (mWatcher != null)
                    {
                        mWatcher.Changed -= Watcher_Changed;
                        mWatcher = null;
                    }
                    mSubject = value;
                    if (value != null && mParent.GetCustomSubControlSubject(mPath) == null)
                    {
                        mWatcher = new MivaNix.PropertyWatcher(value, mPath);
                        mWatcher.Changed += Watcher_Changed;
                    }
                }
            }

            public bool IsConnected
            {
                get { return mWatcher != null && mWatcher.IsConnected; }
            }

            public object Value
            {
                get
                {
                    object custom = mSubject == null ? null : mParent.GetCustomSubControlSubject(mPath);
                    if (custom != null)
                        return custom;
                    return IsConnected ? mWatcher.Value : null;
                }
            }

            public void Push()
            {
                if (!MSubControl.IsDisposed)
                    MSubControl.SetSubjectAndInitialize(Value);
            }

            private void Watcher_Changed(object sender, ChangedEventArgs e)
            {
                if (mParent.InvokeRequired)
                {
                    mParent.BeginInvoke(new MethodInvoker(Push));
                    return;
                }
                Push();
            }
        }

        #endregion

        #region State

        /// <summary>Throws unless called on the thread that owns the control.</summary>
        public void AssertSafe()
        {
            if (IsHandleCreated && InvokeRequired)
                throw new InvalidOperationException("The edit control must be used from the thread that created it.");
        }

        internal void ProcessLoopSafeQueuedDelegates()
        {
            ((IPropertyProvider)mPropertyProvider).ProcessLoopSafeQueuedDelegates();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SubjectInUse
        {
            get { return mSubjectInUse; }
            set
            {
                if (mSubjectInUse == value)
                    return;
                using (mSafeFlag.StartUsing())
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
                    throw new NotSupportedException("Cannot modify EnableDelegateQueuing while SubjectInUse is set.");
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
            get { return mSafeFlag; }
            set
            {
                mSafeFlag = value;
                ((IMultiThreadedComponent)mPropertyProvider).SafeFlag = value;
                mRegisteredComponents.PushSafeFlagToComponents();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IChangedEvent events = mSubject as IChangedEvent;
                if (events != null)
                    events.Changed -= Subject_Changed;
                foreach (SubControlWatcher watcher in mSubcontrolPaths.Values)
                    watcher.Subject = null;
                mSubcontrolPaths.Clear();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>True while the control is hosted by a designer.</summary>
        protected bool IsDesignMode
        {
            get { return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        #region Control update scopes

        private int mControlUpdateCount;

        /// <summary>Disposing closes one ControlUpdate scope.</summary>
        private class ControlUpdateTag : IDisposable
        {
            private readonly EditControlBase mParent;

            public ControlUpdateTag(EditControlBase parent)
            {
                mParent = parent;
            }

            public void Dispose()
            {
                mParent.EndControlUpdate();
            }
        }

        /// <summary>The nearest edit control above this one, whose counter nested editors share.</summary>
        private EditControlBase ParentEditor
        {
            get
            {
                for (Control c = Parent; c != null; c = c.Parent)
                {
                    EditControlBase editor = c as EditControlBase;
                    if (editor != null)
                        return editor;
                }
                return null;
            }
        }

        /// <summary>Opens a scope (for a using block) within which changes the code makes to the controls are not taken as the user's.</summary>
        protected IDisposable ControlUpdate()
        {
            EditControlBase parent = ParentEditor;
            if (parent != null)
                return parent.ControlUpdate();
            mControlUpdateCount++;
            return new ControlUpdateTag(this);
        }

        /// <summary>True within a scope opened by ControlUpdate (of this editor or the outermost one above it).</summary>
        protected bool UpdatingControl
        {
            get
            {
                EditControlBase parent = ParentEditor;
                if (parent != null)
                    return parent.UpdatingControl;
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
