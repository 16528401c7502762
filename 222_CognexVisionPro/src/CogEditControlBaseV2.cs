using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Base of the edit controls: holds the subject that the control edits, binds the controls to
    /// the subject's properties through mPropertyProvider, follows the subject's Changed event on
    /// the GUI thread, and passes the in-use state, the delegate queues and the safe flag on to the
    /// components and sub-edit controls registered with it.
    /// </summary>
    [ToolboxItem(false)]
    public class CogEditControlBaseV2 : UserControl, ICogEditControl, ICogMultithreadedComponent
    {
        #region Fields

        /// <summary>
        /// Tool tips of the control's child controls; active while ShowToolTips is set.
        /// </summary>
        protected internal ToolTip mToolTips;

        /// <summary>
        /// Binds the child controls to property paths of the subject.
        /// </summary>
        protected internal CogToolPropertyProvider mPropertyProvider;

        /// <summary>
        /// Marks the child controls whose change runs the subject (electric mode).
        /// </summary>
        protected internal CogElectricProvider mElectricProvider;

        /// <summary>
        /// Held in use while the control reacts to a change of the subject.
        /// </summary>
        protected internal CogInUseFlag mSafeFlag = new CogInUseFlag();

        private IContainer components;
        private readonly CogRegisterComponentImpl mRegisteredComponents;
        private readonly Hashtable mSubcontrolPaths = new Hashtable();
        private object mSubject;
        private bool mSubjectInUse;
        private bool mShowToolTips = true;
        private bool mShowElectricIndicators;

        #endregion

        #region Constructors

        public CogEditControlBaseV2() : this(false, false)
        {
        }

        public CogEditControlBaseV2(bool subjectInUse) : this(subjectInUse, false)
        {
        }

        public CogEditControlBaseV2(bool subjectInUse, bool enableDelegateQueuing)
        {
            components = new Container();
            mToolTips = new ToolTip(components);
            mElectricProvider = new CogElectricProvider();
            mPropertyProvider = new CogToolPropertyProvider();
            mPropertyProvider.ElectricProvider = mElectricProvider;
            components.Add(mElectricProvider);
            components.Add(mPropertyProvider);
            mPropertyProvider.EnableDelegateQueuing = enableDelegateQueuing;
            mRegisteredComponents = new CogRegisterComponentImpl(this);
            mSubjectInUse = subjectInUse;
            mPropertyProvider.SubjectInUse = subjectInUse;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised before the subject of the edit control changes.
        /// </summary>
        public event EventHandler SubjectChanging;

        /// <summary>
        /// Raised after the subject of the edit control changed.
        /// </summary>
        public event EventHandler SubjectChanged;

        /// <summary>
        /// Tells why the subject changes, with the old and the new subject.
        /// </summary>
        public class CogSubjectChangeEventArgs : EventArgs
        {
            public enum CogSubjectChangeTriggerConstants
            {
                External,
                Reset,
                Persistence,
                UserDefined,
            }

            public readonly CogSubjectChangeTriggerConstants Cause;
            public readonly object OldSubject;
            public readonly object NewSubject;

            public CogSubjectChangeEventArgs(CogSubjectChangeTriggerConstants cause, object oldSubject, object newSubject)
            {
                Cause = cause;
                OldSubject = oldSubject;
                NewSubject = newSubject;
            }
        }

        #endregion

        #region Subject

        protected object GetSubject()
        {
            return mSubject;
        }

        /// <summary>The Subject property of an edit control's type: declared, then inherited public, then non-public; null if none.</summary>
        protected System.Reflection.PropertyInfo GetSubjectPropertyInfo(Type type)
        {
            const System.Reflection.BindingFlags instance = System.Reflection.BindingFlags.Instance;
            return type.GetProperty("Subject", instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly)
                ?? type.GetProperty("Subject", instance | System.Reflection.BindingFlags.Public)
                ?? type.GetProperty("Subject", instance | System.Reflection.BindingFlags.NonPublic);
        }

        protected internal void SetSubject(object value)
        {
            SetSubject(value, CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.External);
        }

        /// <summary>An external change of subject, raising SubjectChanged or not (the form 222's display toolbar calls).</summary>
        protected void SetSubject(object value, bool raiseChangedEvent)
        {
            SetSubject(value, CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.External, raiseChangedEvent);
        }

        /// <summary>
        /// Replaces the subject for the given cause: SubjectChanging, the new subject's values in
        /// the controls (InitializeFromSubject), SubjectChanged (unless raiseChangedEvent is false).
        /// </summary>
        protected void SetSubject(object value, CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants cause, bool raiseChangedEvent = true)
        {
            AssertSafe();
            if (ReferenceEquals(value, mSubject))
                return;
            object old = mSubject;
            CogSubjectChangeEventArgs args = new CogSubjectChangeEventArgs(cause, old, value);
            OnSubjectChanging(args);
            ICogChangedEvent oldEvents = old as ICogChangedEvent;
            if (oldEvents != null)
                oldEvents.Changed -= Subject_Changed;
            mSubject = value;
            ICogChangedEvent newEvents = value as ICogChangedEvent;
            if (newEvents != null)
                newEvents.Changed += Subject_Changed;
            mPropertyProvider.Subject = value;
            foreach (DictionaryEntry entry in mSubcontrolPaths)
                ((CogPropertyWatcher)entry.Value).Subject = value;
            using (mSafeFlag.StartUsing())
                InitializeFromSubject();
            if (raiseChangedEvent)
                OnSubjectChanged(args);
        }

        /// <summary>
        /// Sets the subject; edit controls that must prepare something for a subject override it.
        /// </summary>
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

        /// <summary>
        /// Shows the subject's values in the controls; called after each change of the subject.
        /// </summary>
        protected virtual void InitializeFromSubject()
        {
            mPropertyProvider.RefreshControls();
            PushSubjectsToSubcontrols();
        }

        /// <summary>
        /// Called on the GUI thread when the subject raised Changed.
        /// </summary>
        protected virtual void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
        }

        private void Subject_Changed(object sender, CogChangedEventArgs e)
        {
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new CogChangedEventHandler(Subject_Changed), new object[] { sender, e });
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
        /// Makes the sub-edit control edit the value at the path of this control's subject, and
        /// follow that value when it changes.
        /// </summary>
        protected void RegisterSubcontrolPath(CogEditControlBaseV2 control, string path)
        {
            if (control == null)
                throw new ArgumentNullException("control");
            UnregisterSubcontrolPath(control);
            CogPropertyWatcher watcher = new CogPropertyWatcher(mSubject, path);
            watcher.Changed += delegate(object sender, CogChangedEventArgs e)
            {
                if (!control.IsDisposed)
                    control.SetSubjectAndInitialize(watcher.IsConnected ? watcher.Value : null);
            };
            mSubcontrolPaths[control] = watcher;
            control.SetSubjectAndInitialize(watcher.IsConnected ? watcher.Value : null);
        }

        protected void UnregisterSubcontrolPath(CogEditControlBaseV2 control)
        {
            CogPropertyWatcher watcher = (CogPropertyWatcher)mSubcontrolPaths[control];
            if (watcher != null)
            {
                mSubcontrolPaths.Remove(control);
                watcher.Subject = null;
            }
        }

        private void PushSubjectsToSubcontrols()
        {
            foreach (DictionaryEntry entry in mSubcontrolPaths)
            {
                CogPropertyWatcher watcher = (CogPropertyWatcher)entry.Value;
                ((CogEditControlBaseV2)entry.Key).SetSubjectAndInitialize(watcher.IsConnected ? watcher.Value : null);
            }
        }

        /// <summary>
        /// Shares this control's in-use state, queues, safe flag and (for edit controls) tool tips
        /// and electric settings with the component.
        /// </summary>
        protected void RegisterComponent(ICogMultithreadedComponent component)
        {
            mRegisteredComponents.RegisterComponent(component);
        }

        protected void RegisterComponent(ICogMultithreadedComponent component, bool passElectric, bool passEDQing)
        {
            mRegisteredComponents.RegisterComponent(component, passElectric, passEDQing);
        }

        protected void UnregisterComponent(ICogMultithreadedComponent component)
        {
            mRegisteredComponents.UnregisterComponent(component);
        }

        #endregion

        #region State

        /// <summary>
        /// Throws unless called on the thread that owns the control.
        /// </summary>
        public void AssertSafe()
        {
            if (IsHandleCreated && InvokeRequired)
                throw new InvalidOperationException("The edit control must be used from the thread that created it.");
        }

        internal void ProcessLoopSafeQueuedDelegates()
        {
            mPropertyProvider.ProcessLoopSafeQueuedDelegates();
        }

        /// <summary>Runs the delegates queued while the subject was in use (before showing the control, say).</summary>
        public void ProcessQueuedDelegates()
        {
            mPropertyProvider.ProcessQueuedDelegates();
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
                    mElectricProvider.Active = mShowElectricIndicators && !value;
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
                mElectricProvider.Active = value && !mSubjectInUse;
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
        public CogInUseFlag SafeFlag
        {
            get { return mSafeFlag; }
            set
            {
                mSafeFlag = value;
                mRegisteredComponents.PushSafeFlagToComponents();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ICogChangedEvent events = mSubject as ICogChangedEvent;
                if (events != null)
                    events.Changed -= Subject_Changed;
                foreach (DictionaryEntry entry in mSubcontrolPaths)
                    ((CogPropertyWatcher)entry.Value).Subject = null;
                mSubcontrolPaths.Clear();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
