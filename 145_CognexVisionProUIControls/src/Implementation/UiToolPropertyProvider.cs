/*
 * Binds Windows Forms controls to properties of a change-notifying subject by keeping one
 * UiPropertyToControlLiaison per control in a Hashtable keyed by the control. The Set methods
 * create a liaison lazily the first time a control gets a non-default setting, and purge it when a
 * setting returns to its default and the liaison has an empty path and a ReadOnly subject-in-use
 * mode. Provider-wide state is pushed to every liaison in the table at the moment it is set: the
 * subject, error provider, both delegate queues and the queuing and subject-in-use flags. Liaisons
 * whose control the ElectricProvider reports as electric are also tracked by a
 * UiElectricModeManager, which the provider's events keep in sync.
 */
using System;
using System.Collections;
using Hashtable = System.Collections.Hashtable;
using System.Diagnostics;
using MivaNix;
using NotImplementedException = System.NotImplementedException;
using ArgumentException = System.ArgumentException;
using EventArgs = System.EventArgs;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls;
using Cognex.VisionProUI.Controls.ValueConverters;

namespace Cognex.VisionProUI.Controls.Implementation
{
    public class UiToolPropertyProvider : IPropertyProvider
    {
        ElectricProvider _electricProvider = null;

        bool _enableDelegateQueuing = false;
        ErrorProvider _errorProvider = null;
        IChangedEvent _subject = null;  // may be a Property, or some other IChangedEvent
        bool _subjectInUse = false;
        public event EventHandler SubjectChanged;
        readonly UiElectricModeManager _electricManager = new UiElectricModeManager();
        /// <summary>
        /// Maps each Control to its liaison, so a control has at most one entry; RegisterControl
        /// refuses a control that already has one.
        /// </summary>
        readonly Hashtable _propertyLiaisons = new Hashtable();

        /// <summary>
        /// This queue object is handed to the liaisons, so assigning a new queue through
        /// DelegateQueue re-points every liaison that already exists.
        /// </summary>
        Queue _delegateQueue = new Queue();
        Queue _loopSafeDelegateQueue = new Queue();
        
        public Queue DelegateQueue
        {
            get {return _delegateQueue;}
            set
            {
                _delegateQueue = value;
                InitDelegateQueue();
            }
        }
        public ElectricProvider ElectricProvider
        {
            get { return _electricProvider; }
            set
            {
                // The manager is emptied first, so liaisons that were electric under the previous
                // provider stop being tracked when the provider is replaced or set to null.
                _electricManager.Clear();
                if(_electricProvider != null)
                {
                    // Unsubscribing from the old provider keeps its events from reaching this
                    // instance after the swap.
                    _electricProvider.Changed -= ElectricProvider_Changed;
                    _electricProvider.AddedElectric -= ElectricProvider_AddedElectric;
                    _electricProvider.RemovedElectric -= ElectricProvider_RemovedElectric;
                }
                _electricProvider = value;
                if(_electricProvider != null)
                {
                    // The electric set is rebuilt from the current liaisons, asking the new
                    // provider about each liaison's control.
                    foreach(UiPropertyToControlLiaison liaison in _propertyLiaisons.Values)
                    {
                        if(_electricProvider.GetElectric(liaison.Control) == true)
                        {
                            _electricManager.Add(liaison);
                        }
                    }
                    // The manager's Enabled state starts out matching the provider's Active flag;
                    // ElectricProvider_Changed keeps it matched afterwards.
                    _electricManager.Enabled = _electricProvider.Active;
                    _electricProvider.Changed += ElectricProvider_Changed;
                    _electricProvider.AddedElectric += ElectricProvider_AddedElectric;
                    _electricProvider.RemovedElectric += ElectricProvider_RemovedElectric;
                }
            }
        }
        public bool EnableDelegateQueuing
        {
            get
            {
                return _enableDelegateQueuing;
            }
            set
            {
                _enableDelegateQueuing = value;
                // The flag is stored and then copied onto every existing liaison.
                UpdateEnableDelegateQueuing(_enableDelegateQueuing);            
            }
        }
        public ErrorProvider ErrorProvider
        {
            get
            {
                return _errorProvider;
            }
            set
            {
                // Existing liaisons get the new provider here; liaisons created later receive it
                // from ConstructLiaison, which reads _errorProvider.
                foreach(UiPropertyToControlLiaison liaison in _propertyLiaisons.Values)
                {
                    liaison.ErrorProvider = value;
                }
                _errorProvider = value;
            }
        }

        public MethodInvoker ExecuteElectricDelegate
        {
            get
            {
                // Returns null until a delegate has been assigned through the setter, because the
                // flag starts true and only the setter clears it.
                return _mUseDefaultElectricDelegate
                    ? null
                    : _electricManager.ExecuteElectricDelegate;
            }
            set
            {
                _mUseDefaultElectricDelegate = false;
                _electricManager.ExecuteElectricDelegate = value;
            }
        }

        /// <summary>
        /// Based heavily on the ToolPropertyListener's logic involving
        /// the DelegateQueue, the only real difference is that we don't
        /// hand-off queued delegates in LoopSafeDelegateQueue
        /// </summary>
        public Queue LoopSafeDelegateQueue
        {
            get
            {
                return _loopSafeDelegateQueue;
            }
            set
            {
                _loopSafeDelegateQueue = value;
                InitLoopSafeDelegateQueue();
            }
        }

        public IChangedEvent Subject
        {
            get { return _subject; }
            set
            {
                // Compared before _subject is overwritten and by reference identity, so a distinct
                // but equal object still counts as a change and raises SubjectChanged.
                bool hasChanged = !StaticUtilities.IsSameReference(value, _subject);
                foreach(UiPropertyToControlLiaison liaison in _propertyLiaisons.Values)
                {
                    liaison.Subject = value;
                    if(value == null)
                    {
                        // Clearing the subject returns each liaison to its initial state, so
                        // controls stop showing values from the old subject.
                        liaison.ResetToInitialState();
                    }
                }
                _electricManager.Subject = value;
                _subject = value;
                // The queues and both flags are pushed again after the subject changes, so every
                // liaison holds the provider's current settings.
                InitDelegateQueue();
                InitLoopSafeDelegateQueue();
                UpdateEnableDelegateQueuing(_enableDelegateQueuing);
                UpdateSubjectInUse(_subjectInUse);

                // SubjectChanged is raised only for a different reference; assigning the same
                // subject still re-pushes all settings.
                if(hasChanged) OnSubjectChanged();
                
            }
        }
        public bool SubjectInUse
        {
            get
            {
                return _subjectInUse;
            }
            set
            {
                _subjectInUse = value;
                UpdateSubjectInUse(_subjectInUse);
                // Leaving the in-use state flushes the delegates that were queued while the
                // subject was in use.
                if(_subjectInUse == false)
                {
                    ProcessQueuedDelegates();
                }
            }
        }
        object IPropertyProvider.Subject
        {
            get { return Subject; }
            // The cast throws InvalidCastException for a non-null value that is not an
            // IChangedEvent.
            set { Subject = (IChangedEvent)value; }
        }

        /// <summary>
        /// Process the DelegateQueue by invoking the queued delegates.  Typically, the queued
        /// delegates are calls to ListenerToControlLiaison_ToolPropertyChanged, but may also
        /// be to ProcessQueuedDelegates (when a subject exits microcosm but still has queued
        /// delegates).
        /// </summary>
        public void ProcessLoopSafeQueuedDelegates()
        {
            // Expects queuing to be switched off before the loop-safe queue is drained.
            Debug.Assert(_enableDelegateQueuing == false);
            // Snapshot then clear: delegates that enqueue more work while running add it to the
            // emptied live queue, so this pass ends once the snapshot is exhausted instead of
            // looping.
            Queue copyDelegateQueue = (Queue)_loopSafeDelegateQueue.Clone();
            _loopSafeDelegateQueue.Clear();
            while(copyDelegateQueue.Count > 0)
            {
                DelegateQueueItem thisItem = (DelegateQueueItem)copyDelegateQueue.Dequeue();
                Control ctrl = thisItem.MDelegate.Target as Control;
                // A delegate whose target is a disposed Control is dropped; delegates aimed at
                // other objects, or with no target, always run.
                if((ctrl == null) || (ctrl.IsDisposed == false))
                {
                    thisItem.MDelegate.DynamicInvoke(thisItem.MArgs);
                }
            }
        }

        public void RegisterControl(Control ctrl, UiPropertyWatcher pw, object value)
        {
            if (_propertyLiaisons.Contains(ctrl))
            {
                // Registering the same control twice is rejected instead of replacing its liaison.
                throw new ArgumentException("The control is already registered with theToolPropertyProvider.", "ctrl");
            }
            if (ctrl is RadioButton)
            {
                // This can be implemented easily enough when there is a need to, but is not believed
                // to be called by existing clients (never was before)
                throw new ArgumentException("Runtime Registration of RadioButtons is not currently supported", "ctrl");
            }
            // The liaison is built from the watcher, and is added to the electric manager if the
            // provider reports the control as electric.
            UiPropertyToControlLiaison liaison = ConstructLiaisonFromWatcher(ctrl, pw);
            _propertyLiaisons[ctrl] = liaison;
            // With no initial value the control starts in its reset state; otherwise
            // RefreshControl pushes the value at once.
            if (value == null)
            {
                liaison.ResetToInitialState();
            }
            else
            {
                // deliver the initial value to the control
                liaison.RefreshControl(true, value);
            }
        }


        public void SetBitsToClearMask(RadioButton radioButton, long value)
        {
            throw new NotImplementedException("No usage known. If this hits then must implement.");
        }

        public void SetBitsToSetMask(RadioButton radioButton, long value)
        {
            throw new NotImplementedException("No usage known. If this hits then must implement.");
        }

        public void SetBoolMode(RadioButton radioButton, bool value)
        {
            throw new NotImplementedException("No usage known. If this hits then must implement.");
        }

        public void SetControlValueConverter(Control control, IControlValueConverter converter)
        {
            // Null is allowed and removes the converter; a non-null converter must also implement
            // IControlValueAdapter, because the liaison stores that type.
            if ((converter != null) && (converter is IControlValueAdapter == false))
            {
                throw new ArgumentException("Argument 'converter' must be of type IControlValueAdapter.");
            }
            if(_propertyLiaisons.ContainsKey(control))
            {
                UiPropertyToControlLiaison liaison = (UiPropertyToControlLiaison)_propertyLiaisons[control];
                liaison.ControlValueConverter = (IControlValueAdapter)converter;
                // Removing the converter may drop the whole liaison if nothing else still needs
                // it.
                if ((converter == null) && (CanPurgeLiaison(liaison) == true))
                {
                    PurgeLiaison(liaison);
                } 
            }
            else
            {
                // Null on an unregistered control is a no-op; no liaison is created just to hold
                // "no converter".
                if(converter != null)
                {
                    UiPropertyToControlLiaison liaison = ConstructLiaison(control, "");
                    liaison.ControlValueConverter = (IControlValueAdapter)converter;
                    _propertyLiaisons[control] = liaison;
                }
            }
        }

        public void SetForceDisabled(Control control, bool value)
        {
            if(_propertyLiaisons.ContainsKey(control))
            {
                UiPropertyToControlLiaison liaison = (UiPropertyToControlLiaison)_propertyLiaisons[control];
                liaison.ForceDisabled = value;
                // false is the default here, so clearing the flag may make the liaison removable.
                if ((value == false) && (CanPurgeLiaison(liaison) == true))
                {
                    PurgeLiaison(liaison);
                }
            }
            else
            {
                // Only true creates a liaison for an unknown control, because false is the
                // default.
                if(value == true)
                {
                    UiPropertyToControlLiaison liaison = ConstructLiaison(control, "");
                    liaison.ForceDisabled = value;
                    _propertyLiaisons[control] = liaison;
                }
            }
        }
        public void SetForceReadOnly( Control control,  bool isReadOnly)
        {
            if(_propertyLiaisons.ContainsKey(control))
            {
                UiPropertyToControlLiaison liaison = (UiPropertyToControlLiaison)_propertyLiaisons[control];
                liaison.ForceReadOnly = isReadOnly;
                // Same pattern as SetForceDisabled: false is the default and may allow a purge.
                if ((isReadOnly == false) && (CanPurgeLiaison(liaison) == true))
                {
                    PurgeLiaison(liaison);
                }
            }
            else
            {
                if(isReadOnly == true)
                {
                    UiPropertyToControlLiaison liaison = ConstructLiaison(control, "");
                    liaison.ForceReadOnly = isReadOnly;
                    _propertyLiaisons[control] = liaison;
                }
            }
        }

        public void SetMask(CheckBox checkBox, uint value)
        {
            throw new NotImplementedException("No usage known. If this hits then must implement.");
        }

        public void SetMaskEnabled(CheckBox checkBox, bool value)
        {
            throw new NotImplementedException("No usage known. If this hits then must implement.");
        }

        /// <summary>
        /// Set the path on the subject (upon which the control's property is bound).
        /// </summary>
        /// <param name="ctrl">the ctrl for which to set the path</param>
        /// <param name="value">
        /// The path from the subject to the property; cannot be null; empty string indicates no path
        /// </param>
        public void SetPath(Control ctrl, string value)
        {
            // Null is treated as the empty path, which means "no binding".
            if(value == null)
            {
                value = "";
            }
            if(_propertyLiaisons.ContainsKey(ctrl))
            {
                UiPropertyToControlLiaison liaison = (UiPropertyToControlLiaison)_propertyLiaisons[ctrl];
                liaison.Path = value;
                // An empty path may allow the liaison to be purged; a non-empty path always keeps
                // it, because CanPurgeLiaison checks the path.
                if ((value == "") && (CanPurgeLiaison(liaison) == true))
                {
                    PurgeLiaison(liaison);
                }
            }
            else
            {
                if (value != "")
                {
                    UiPropertyToControlLiaison liaison = ConstructLiaison(ctrl, value);
                    _propertyLiaisons[ctrl] = liaison;
                }
            }
        }

        public void SetSubjectInUseMode( Control ctrl, SubjectInUseModeConstants value)
        {
            // Enum.IsDefined rejects integers cast into the enum type that match none of its named
            // values.
            if(!Enum.IsDefined(typeof(SubjectInUseModeConstants), value))
            {
                throw new ArgumentException("Invalid SubjectInUseModeConstants Enum value provided to SetSubjectInUseMode()", "value");
            }
            if(_propertyLiaisons.ContainsKey(ctrl))
            {
                UiPropertyToControlLiaison liaison = (UiPropertyToControlLiaison)_propertyLiaisons[ctrl];
                liaison.SubjectInUseMode = value;
                // ReadOnly is the default mode, so only that value can lead to a purge or skip
                // creating a liaison.
                if ((value == SubjectInUseModeConstants.ReadOnly) && (CanPurgeLiaison(liaison) == true))
                {
                    PurgeLiaison(liaison);
                }
            }
            else
            {
                if(value != SubjectInUseModeConstants.ReadOnly)
                {
                    UiPropertyToControlLiaison liaison = ConstructLiaison(ctrl, "");
                    liaison.SubjectInUseMode = value;
                    _propertyLiaisons[ctrl] = liaison;
                }
            }
        }

        public void SetValue(RadioButton radioButton, int value)
        {
            if(_propertyLiaisons.ContainsKey(radioButton))
            {
                UiPropertyToControlLiaison liaison = (UiPropertyToControlLiaison)_propertyLiaisons[radioButton];

                bool boolMode;
                long bitsToSetMask;
                long bitsToClearMask;
                // The converter is immutable from here, so it is rebuilt with the new value while
                // keeping BoolMode and both masks; for example, an old converter with BoolMode
                // true and masks 4 and 2 becomes (true, 3, 4, 2) after SetValue(rb, 3).
                RadioButtonValueConverter cnvtr = liaison.PropertyValueConverter as RadioButtonValueConverter;
                if (cnvtr != null)
                {
                    boolMode = cnvtr.BoolMode;
                    bitsToSetMask = cnvtr.BitsToSetMask;
                    bitsToClearMask = cnvtr.BitsToClearMask;
                }
                else
                {
                    // Without an existing RadioButtonValueConverter the defaults are BoolMode
                    // false and both masks 0, matching the new-liaison branch below.
                    boolMode = false;
                    bitsToSetMask = 0;
                    bitsToClearMask = 0;
                }
                liaison.PropertyValueConverter = new RadioButtonValueConverter(boolMode, value, bitsToSetMask, bitsToClearMask,
                    new RadioButtonValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));
                // Zero is treated as "no value", so it may allow a purge and never creates a
                // liaison.
                if ((value == 0) && (CanPurgeLiaison(liaison) == true))
                {
                    PurgeLiaison(liaison);
                }
            }
            else
            {
                if (value != 0)
                {
                    UiPropertyToControlLiaison liaison = ConstructLiaison(radioButton, "");
                    liaison.PropertyValueConverter = new RadioButtonValueConverter(false, value, 0, 0,
                        new RadioButtonValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));
                    _propertyLiaisons[radioButton] = liaison;
                }
            }
        }

        public void UnRegisterControls()
        {
            // Liaisons are copied out first because PurgeLiaison removes entries from the
            // Hashtable, and changing it during the foreach would make the enumerator throw.
            ArrayList liaisions = new ArrayList();
            foreach(UiPropertyToControlLiaison liaison in _propertyLiaisons.Values) 
            {
                liaisions.Add(liaison);
            }
            foreach(UiPropertyToControlLiaison liaison in liaisions)
            {
                PurgeLiaison(liaison);
            }
            liaisions.Clear();
        }

        /// <summary>Raises the SubjectChanged event.</summary>
        protected virtual void OnSubjectChanged()
        {
            SubjectChanged?.Invoke(this, EventArgs.Empty);
        }

        bool CanPurgeLiaison(UiPropertyToControlLiaison liaison)
        {
            // Only the path and the subject-in-use mode decide this: a liaison with an empty path
            // and ReadOnly mode is removable whatever its other settings are.
            if ((liaison.Path != "") ||
                (liaison.SubjectInUseMode != SubjectInUseModeConstants.ReadOnly))
            {
                return false;
            }
            return true;
        }

        UiPropertyToControlLiaison ConstructLiaison(Control control, string path)
        {
            // The new liaison takes the current subject and error provider; the caller must still
            // add it to _propertyLiaisons.
            var liaison = new UiPropertyToControlLiaison(control, _subject, path, _errorProvider);
            if ((_electricProvider != null) &&
                (_electricProvider.GetElectric(control) == true))
            {
                _electricManager.Add(liaison);
            }
            return liaison;
        }
        UiPropertyToControlLiaison ConstructLiaisonFromWatcher(Control control, UiPropertyWatcher watcher)
        {
            var liaison = new UiPropertyToControlLiaison(control, watcher, _errorProvider);
            if ((_electricProvider != null) &&
                (_electricProvider.GetElectric(control) == true))
            {
                _electricManager.Add(liaison);
            }
            return liaison;
        }

        void ElectricProvider_AddedElectric(object sender, AddElectricEventArgs e)
        {
            if(_propertyLiaisons.ContainsKey(e.Control))
            {
                _electricManager.Add((UiPropertyToControlLiaison)_propertyLiaisons[e.Control]);
            }
        }

        void ElectricProvider_Changed(object sender, ChangedEventArgs e)
        {
            // The manager is resynchronised only when the lowest bit of StateFlags is set; other
            // change notifications are ignored.
            if((e.StateFlags & 1L) == 1L)
            {
                _electricManager.Enabled = _electricProvider.Active;
            }
        }

        void ElectricProvider_RemovedElectric(object sender, RemoveElectricEventArgs e)
        {
            // Notifications for controls that have no liaison are ignored.
            if(_propertyLiaisons.ContainsKey(e.Control))
            {
                _electricManager.Remove((UiPropertyToControlLiaison)_propertyLiaisons[e.Control]);
            }
        }

        void InitDelegateQueue()
        {
            foreach(UiPropertyToControlLiaison liaison in _propertyLiaisons.Values)
            {
                liaison.DelegateQueue = _delegateQueue;
            }
        }
        void InitLoopSafeDelegateQueue()
        {
            foreach (UiPropertyToControlLiaison liaison in _propertyLiaisons.Values)
            {
                liaison.LoopSafeDelegateQueue = _loopSafeDelegateQueue;
            }
        }
        void IPropertyProvider.ProcessQueuedDelegates()
        {
            ProcessQueuedDelegates();
        }
        void ProcessQueuedDelegates()
        {
            // Same snapshot-then-clear drain as ProcessLoopSafeQueuedDelegates, applied to the
            // main queue and without the assertion on queuing.
            Queue copyDelegateQueue = (Queue)_delegateQueue.Clone();
            _delegateQueue.Clear();
            while(copyDelegateQueue.Count > 0)
            {
                DelegateQueueItem thisItem = (DelegateQueueItem)copyDelegateQueue.Dequeue();
                Control ctrl = thisItem.MDelegate.Target as Control;
                if((ctrl == null) || (ctrl.IsDisposed == false))
                {
                    thisItem.MDelegate.DynamicInvoke(thisItem.MArgs);
                }
            }
        }

        void PurgeLiaison(UiPropertyToControlLiaison liaison)
        {
            // The liaison is removed from the table and from the electric manager before it is
            // disposed, so neither keeps a disposed liaison.
            _propertyLiaisons.Remove(liaison.Control);
            if(_electricManager.Contains(liaison) == true)
            {
                _electricManager.Remove(liaison);
            }
            liaison.Dispose();
        }

        void UpdateEnableDelegateQueuing(bool flag)
        {
            foreach (UiPropertyToControlLiaison liaison in _propertyLiaisons.Values)
            {
                liaison.EnableDelegateQueuing = flag;
            }
        }

        void UpdateSubjectInUse(bool flag)
        {
            foreach (UiPropertyToControlLiaison liaison in _propertyLiaisons.Values)
            {
                liaison.SubjectInUse = flag;
            }
        }

        /// <summary>
        /// True while no delegate has been set through ExecuteElectricDelegate; it is cleared
        /// the first time that property is set.
        /// </summary>
        bool _mUseDefaultElectricDelegate = true;

    }
}
