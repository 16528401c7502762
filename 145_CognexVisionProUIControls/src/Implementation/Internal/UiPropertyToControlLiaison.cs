using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.ValueConverters;
using MivaNix;
using NotSupportedException = System.NotSupportedException;
using ArgumentNullException = System.ArgumentNullException;
using EventArgs = System.EventArgs;
using MivaNix.Meta;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    public class UiPropertyToControlLiaison : ChangedEventBase, IDisposable
    {
        /// <summary>
        /// The state flags form a chain of powers of two: Subject 1, Path 2, IsConnected 4,
        /// PropertyDescriptor 8, Control 16, PropertyValueConverter 32, ControlValueConverter 64.
        /// SfNextSf (128) is the first free bit for subclasses.
        /// </summary>
        private const long Sf0 = 1;
        public const long SfControl = SfPropertyDescriptor * 2;
        private delegate void QueuedUpdateValueDelegate(object value, Type controlValueType, IControlValueConverter controlValueConverter, IPropertyValueConverter propertyValueConverter, Type propertyDescriptorTargetType, bool wasQueued);
        private bool                         _cachedIsConnected;
        private bool                         _ownsPropertyWatcher;
        private Control                      _control;
        private IPropertyLiaisonControl      _controlProxy;
        private IControlValueAdapter         _controlValueConverter;
        private bool                         _enableDelegateQueuing;
        private ErrorProvider                _errorProvider;
        private bool                         _forceDisabled;
        private bool                         _forceReadOnly;
        private readonly UiValuePropagationMonitor _changedEventPropagator = new UiValuePropagationMonitor();
        private string                       _path;
        private object                       _subject;
        private bool                         _subjectInUse;
        private SubjectInUseModeConstants    _subjectInUseMode;
        public const long        SfControlValueConverter = SfPropertyValueConverter          *  2;
        public const long        SfIsConnected           = SfPath                            *  2;
        public const long        SfPath                  = SfSubject                         *  2;
        public const long        SfPropertyDescriptor    = SfIsConnected                     *  2;
        public const long        SfPropertyValueConverter = SfControl                        *  2;
        public const long        SfSubject               = Sf0;
        protected const long SfNextSf = SfControlValueConverter * 2;

        /// <summary>
        /// Constructor where PropertyDescriptor and Subject are specified through
        /// UiPropertyWatcher
        /// </summary>
        public UiPropertyToControlLiaison(
                Control control,
                UiPropertyWatcher watcher,
                ErrorProvider errorProvider)
                : this(control, watcher.Subject, watcher.Path, errorProvider)
        {
            // We need to propagate ComboBoxEnumValueConverter to UiPropertyWatcher
            // for ThresholdModes.ColorKind property in sample ColorVisionFormat project.
            // Currently (stable-8.2.2), if UiPropertyWatcher.PropertyValueConverter==null
            // and TypeConvertUtils.ConvertValue has trouble converting a enum property
            // value to int (System.FormatException: Input string was not in a correct format),
            // So we chose to propagate ComboBoxEnumValueConverter on the watcher here.
            if (control is ComboBox)
            {
                // The converter chosen here replaces the one picked by the private constructor,
                // and it is in place before the watcher is type-checked for connection.
                Type propType = watcher.PropertyDescriptor.PropertyType;
                if (propType == typeof(bool))
                {
                    PropertyValueConverter = new BoolToIntValueConverter();
                }
                else if (propType.IsSubclassOf(typeof(Enum)))
                {
                    PropertyValueConverter = new ComboBoxEnumValueConverter(Enum.GetUnderlyingType(propType));
                }
            }
            // Connects to the caller's watcher directly rather than the one TryToConnect builds
            // from Subject and Path during construction.
            SpecialThreadSafeTryToConnect(watcher);
        }

        /// <summary>
        /// Constructor where SubjectObject and PropertyPath are specified 
        /// so that PropertyWatcher is constructed in the class
        /// </summary>
        public UiPropertyToControlLiaison(
                Control control,
                object subject,
                string path,
                ErrorProvider errorProvider)
            : this(control, subject, path)
        {
            _errorProvider = errorProvider;
        }

        /// <summary>
        /// Constructor that calls TryToConnect()
        /// </summary>
        private UiPropertyToControlLiaison(Control control, object subject, string path)
        {
            // Setting all three properties inside one suspension merges their flags into a single
            // Changed event. Each setter still calls TryToConnect, while its flags are held back.
            using (new ChangedEventSuspender(this))
            {
                this.Control = control;
                this.Subject = subject;
                this.Path = path;
            }

            // Control is checked only after the setters run, so a null control has already passed
            // through the Control setter before this throws.
            if (control == null)
            {
                throw new ArgumentNullException();
            }

            if (control is RadioButton)
            {
                // The converter is assigned after the first connection attempt, so any watcher
                // built during the setters above was type-checked without it.
                PropertyValueConverter = new RadioButtonValueConverter(
                    false, 0, (long)0, (long)0, GetPropertyValue);
            }
            else if ((control is ComboBox) && !(control is IPropertyLiaisonControl))
            {
                PropertyValueConverter = new ComboBoxEnumValueConverter();
            }
            else
            {
                PropertyValueConverter = null;
            }
        }

        #region Dispose

        /// <summary>
        /// Detaches from the proxy and the watcher so neither event source keeps this liaison
        /// alive. Only proxies this class created are disposed; a control that is itself the proxy
        /// is left alone.
        /// </summary>
        public void Dispose()
        {
            // Delegate the responsibility of releasing the PropertyLiaison class, 
            // and the control(s) associated with the PropertyLiaison
            if (_controlProxy != null)
            {
                _controlProxy.ValueChanged -= Facade_ValueChanged;
                _controlProxy.ControlTouched -= Facade_ControlTouched;
                if (_controlProxy is PropertyLiaisonControlProxy)
                {
                    (_controlProxy as IDisposable).Dispose();
                }
                _controlProxy = null;
            }

            using (new ChangedEventSuspender(this))
            {
                _subject = null;
                _path = "";
                _control = null;
                if (PropertyWatcher != null)
                {
                    PropertyWatcher.Changed -= PropertyWatcher_Changed;
                    PropertyWatcher.PropertyValueRejected -= OnPropertyValueRejected;
                    PropertyWatcher.PropertyValueSetButNoChangedEventFired -= OnPropertyValueSetButNoChangedEventFired;
                    if (_ownsPropertyWatcher)
                    {
                        PropertyWatcher.Dispose();
                    }
                    PropertyWatcher = null;
                }
                // -1 sets every flag bit, so listeners see every state as changed.
                OnChanged(-1);
            }
        }

        #endregion Dispose

        #region Public members

        /// <remarks>
        /// Exposes interface for clients to know changes on edit control related to
        /// complex control logic, e.g. numeric suffix assignments on EditState.
        /// </remarks>
        public IChangedEvent ChangedEventPropagationMonitor
        {
            get { return _changedEventPropagator; }
        }

        /// <remarks>
        /// This System.Windows.Forms.Control control is an edit control that gets
        /// embedded within the edit control being implemented.  (A number of edit
        /// controls offer different aspects of editing a single object).
        /// </remarks>
        public Control Control
        {
            get { return _control; }
            set
            {
                // Identical assignments are ignored, so no reconnect or event occurs when nothing
                // changed.
                if (value != _control)
                {
                    using (new ChangedEventSuspender(this))
                    {
                        _control = value;
                        OnChanged(SfControl);
                        TryToConnect();
                    }
                }
            }
        }

        /// <remarks>
        /// Use delegates for device communication thread safety.
        /// </remarks>
        public Queue DelegateQueue { get; set; }

        /// <remarks>
        /// Indication whether we will permit an edit control e.g. VisionTool's 
        /// CogEditControl to enqueue operation in delegate queue to satisfy 
        /// property setter operation such as through undo/redo.
        /// </remarks>
        public bool EnableDelegateQueuing
        {
            get { return _enableDelegateQueuing; }
            set
            {
                _enableDelegateQueuing = value;
                // Re-evaluates access mode because queuing decides whether an in-use subject is
                // editable.
                if (_controlProxy != null && !IsInDesignMode(Control))
                {
                    _controlProxy.SetAccessMode(ComputeControlState());
                }
            }
        }

        /// <remarks>
        /// Set this to a same instance as IEditControl.ErrorProvider.
        /// An ErrorProvider instance controls deliver of error message to an edit
        /// control.
        /// </remarks>
        public ErrorProvider ErrorProvider
        {
            get { return _errorProvider; }
            set
            {
                // Carry over an error already shown on the control to the new provider
                if (Control != null)
                {
                    // Moves any message shown by the old provider to the new one so an error mark
                    // is not lost when providers are swapped.
                    string errMsg = "";
                    if (_errorProvider != null)
                    {
                        errMsg = _errorProvider.GetError(Control);
                        _errorProvider.SetError(Control, "");
                    }
                    
                    if (value != null && errMsg != "")
                        value.SetError(Control, errMsg);
                }
                _errorProvider = value;
            }
        }

        /// <remarks>
        /// Force the edit control to be disabled regardless of other indeterminate 
        /// state.
        /// </remarks>
        public bool ForceDisabled
        {
            get { return _forceDisabled; }
            set
            {
                _forceDisabled = value;
                UpdateControlEnabledState();
            }
        }

        /// <remarks>
        /// Force the edit control to be read-only regardless of other indeterminate 
        /// state.
        /// </remarks>
        public bool ForceReadOnly
        {
            get { return _forceReadOnly; }
            set
            {
                _forceReadOnly = value;
                UpdateControlEnabledState();
            }
        }

        /// <remarks>
        /// Determines whether the edit control is enabled (became connected to the
        /// subject / property pair).
        /// </remarks>
        public bool IsConnected 
        {
            get
            {
                // A watcher exists only when the path resolved and its type can be converted for
                // the control, so null means not connected.
                return PropertyWatcher != null && PropertyWatcher.IsConnected;
            }
        }

        /// <remarks>
        /// This queue ensures that there is no infinite increment/decrement of
        /// the subject in use delegate queue.  This queue holds the PropertyLiasion 
        /// items that are beyond the threshold.
        /// </remarks>
        public Queue LoopSafeDelegateQueue { get; set; }

        /// <remarks>
        /// Path is the path into the current subject that the edit control will be
        /// connected to.  ("Points" to the specific property).
        /// 
        /// This path is a string where property names are separated by dots.
        /// An example path: 	"TrainRoi.Alignment.Angle and 'TrainRoi.Alignment.X'"
        /// </remarks>
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                // Null is normalized to empty so comparisons and change detection treat both
                // alike.
                if (value == null)
                {
                    value = string.Empty;
                }

                if (value != _path)
                {
                    using (new ChangedEventSuspender(this))
                    {
                        _path = value;
                        OnChanged(SfPath);
                        TryToConnect();
                    }
                }
            }
        }

        #endregion Public members

        #region Public advanced members

        /// <remarks>
        /// A delegate / method that knows how to read/ write the property value,
        /// a properly value converter to convert the value to an external 
        /// type (before storing it in a member of the type System.UInt32).
        /// 
        /// For example, an enum converter, and a delegate that can
        /// read/write a U32 property.
        /// </remarks>
        public IControlValueAdapter ControlValueConverter
        {
            get { return _controlValueConverter; }
            set
            {
                if (!StaticUtilities.IsSameReference(value, _controlValueConverter))
                {
                    // If the user tries to set the _controlValueConverter to a Type that
                    // is different than the expected type from _controlProxy, throw an exception
                    if (value != null && _controlProxy != null && value.AdaptedType != _controlProxy.ValueType)
                    {
                        throw new ApplicationException("Value converter must adapt to the type expected by the control proxy.");
                    }

                    using (new ChangedEventSuspender(this))
                    {
                        // A reconnect is needed only when the unadapted type changes, or when one
                        // side is null, since that type takes part in the CanConvertType check.
                        bool raiseChangedEvent =
                                (_controlValueConverter != null || value != null) &&
                                (_controlValueConverter == null || value == null ||
                                _controlValueConverter.UnadaptedType != value.UnadaptedType);

                        _controlValueConverter = value;
                        if (raiseChangedEvent)
                        {
                            TryToConnect();
                        }

                        OnChanged(SfControlValueConverter);
                        if (IsConnected)
                        {
                            RefreshControl();
                        }
                    }
                }
            }
        }

        /// <remarks>
        /// Specifies that the subject property is "in use" during device acquisition.
        /// This indicator could be used to control states of an edit control when the
        /// subject is in use.
        /// </remarks>
        public bool SubjectInUse
        {
            get { return _subjectInUse; }
            set
            {
                _subjectInUse = value;
                UpdateControlEnabledState();
            }
        }

        /// <remarks>
        /// Specifies the flag to enable SubjectInUse mode to work in different ways:
        /// SubjectInUseMode.Block - Block until it can process
        /// SubjectInUseMode.Queue - Send the request to the model and get the update
        /// </remarks>
        public SubjectInUseModeConstants SubjectInUseMode
        {
            get { return _subjectInUseMode; }
            set
            {
                _subjectInUseMode = value;
                UpdateControlEnabledState();
            }
        }

        #endregion Public advanced members

        #region Internal members specific to VisionProUI

        /// <remarks>
        /// This property provides subject's property descriptor and is not used
        /// by standalone UiPropertyToControlLiaison
        /// </remarks>
        public PropertyDescriptor PropertyDescriptor
        {
            get
            {
                return PropertyWatcher == null ? null : PropertyWatcher.PropertyDescriptor;
            }
        }

        internal IPropertyValueConverter PropertyValueConverter { get; set; }

        /// <remarks>
        /// Property watcher that handles both the subject and the property
        /// path that points to the subject's property value.
        /// </remarks>
        public UiPropertyWatcher PropertyWatcher { get; private set; }

        /// <remarks>
        /// The object whose property, reached through Path, is edited by the control.
        /// </remarks>
        public object Subject
        {
            get { return _subject; }
            set
            {
                if (!StaticUtilities.IsSameReference(value, _subject))
                {
                    using (new ChangedEventSuspender(this))
                    {
                        _subject = value;
                        OnChanged(SfSubject);
                        TryToConnect();
                    }
                }
            }
        }

        #endregion Internal members specific to VisionProUI

        #region Other Public methods

        /// <remarks>
        /// Refresh just fetches the property value and displays it in the UI control
        /// </remarks>
        public void RefreshControl(bool clearError, object value)
        {
            // Clears the error mark before any early return, so it is cleared even when
            // disconnected.
            if (((ErrorProvider != null && Control != null) && clearError))
                _errorProvider.SetError(Control, "");

            if (_controlProxy == null)
            {
                return;
            }

            if (!IsConnected)
            {
                return;
            }

            object controlValue;
            try
            {
                controlValue = GetPropertyValueConvertedToControlValueFormat(value);
            }
            catch (System.FormatException e)
            {
                // A ComboBox falls back to the raw value when conversion fails; other controls
                // rethrow the FormatException.
                if (Control is ComboBox)
                    controlValue = value;
                else
                    throw e;
            }

            // A null result leaves the control's current display untouched.
            if (controlValue == null)
            {
                return;
            }

            _controlProxy.Value = controlValue;

        }

        /// <remarks>
        /// Resetting the edit control to its initial state is useful when the edit 
        /// control is embedded in a larger editing context such as an application 
        /// window related to a tool parameters panel.  / Reset the control to its 
        /// initial state such as when the larger context is reset.
        /// </remarks>
        public void ResetToInitialState()
        {
            if (_controlProxy != null && !IsInDesignMode(Control))
            {
                _controlProxy.ResetToInitialState();
                _controlProxy.SetAccessMode(ComputeControlState());
            }
        }
        #endregion Other Public methods

        #region Other Internal methods specific to VisionProUI

        /// <remarks>
        /// Delegate invoked to lazily fetch a property value while evaluating
        /// RadioButtonValueConverter evaluate
        /// </remarks>
        internal object GetPropertyValue()
        {
            return PropertyWatcher.Value;
        }

        internal void RefreshControl(bool clearError = true)
        {
            if (_controlProxy == null || Control == null)
            {
                return;
            }

            // Ensure that we access the Control on the owner thread.
            if (Control.InvokeRequired)
            {
                // The call is marshaled synchronously to the control's thread and the same
                // clearError choice is kept.
                Control.Invoke(new Action(() => RefreshControl(clearError)));
                return;
            }

            if (((_errorProvider != null && Control != null)) && clearError)
                _errorProvider.SetError(Control, "");

            if (_controlProxy != null)
            {
                object value = GetPropertyValueConvertedToControlValueFormat();
                if (value != null)
                {
                    _controlProxy.Value = value;
                }
            }
        }

        #endregion Other Internal methods specific to VisionProUI

        #region Protected methods

        /// <remarks>
        /// Detect changes of subject / property and Control so we can apply the changes
        /// appropriately.
        /// </remarks>
        protected override void OnChanged(ChangedEventArgs eventArgs)
        {
            // A Control change rebuilds the proxy: the old proxy's handlers are unhooked and only
            // proxies created here are disposed, then a wrapper is chosen by control type.
            if ((eventArgs.StateFlags & SfControl) == SfControl)
            {
                if (_controlProxy != null)
                {
                    _controlProxy.ValueChanged -= Facade_ValueChanged;
                    _controlProxy.ControlTouched -= Facade_ControlTouched;
                    if (_controlProxy is PropertyLiaisonControlProxy)
                    {
                        (_controlProxy as IDisposable).Dispose();
                    }
                    _controlProxy = null;
                }

                IPropertyLiaisonControl propertyLiaisonControl = null;

                // Custom controls that implement the liaison interface act as their own proxy.
                // This is checked first so they win over base-type matches such as ComboBox.
                if (Control is IPropertyLiaisonControl)
                {
                    propertyLiaisonControl = (IPropertyLiaisonControl)Control;
                }
                else if (Control is TextBox)
                {
                    propertyLiaisonControl = new PropertyLiaisonTextBoxProxy((TextBox)Control);
                }
                else if (Control is System.Windows.Forms.NumericUpDown)
                {
                    propertyLiaisonControl = new PropertyLiaisonNumericUpDownProxy((System.Windows.Forms.NumericUpDown)Control);
                }
                else if (Control is CheckBox)
                {
                    propertyLiaisonControl = new PropertyLiaisonCheckBoxProxy((CheckBox)Control);
                }
                else if (Control is ComboBox)
                {
                    propertyLiaisonControl = new PropertyLiaisonComboBoxProxy((ComboBox)Control);
                }
                else if (Control is RadioButton)
                {
                    propertyLiaisonControl =
                        new PropertyLiaisonRadioButtonProxy((RadioButton)Control);
                }
                else if (Control != null)
                {
                    // Any other control type fails at assignment time instead of acting as an
                    // unbound control.
                    throw new NotSupportedException(
                        string.Format(
                            "{0} is not a supported control type of PropertyToControlLiaison",
                            Control.GetType().Name));
                }

                // Ensure that the proxy value type and the converter types agree
                if (_controlValueConverter != null && propertyLiaisonControl != null && _controlValueConverter.AdaptedType != propertyLiaisonControl.ValueType)
                {
                    // We can only get here if the control proxy has been set explicitly by the user and it is a different type than the control value converter
                    throw new ApplicationException("Type expected by the control proxy does not match output of control value adapter.");
                }

                _controlProxy = propertyLiaisonControl;

                if (_controlProxy != null)
                {
                    _controlProxy.ValueChanged += Facade_ValueChanged;
                    _controlProxy.ControlTouched += Facade_ControlTouched;
                }

                UpdateControlEnabledState();
            }
            else if ((eventArgs.StateFlags & SfIsConnected) == SfIsConnected)
            {
                UpdateControlEnabledState();
            }

            if ((eventArgs.StateFlags & SfIsConnected) == SfIsConnected)
            {
                // Remembers the connection state so PropertyWatcher_Changed can detect a
                // transition.
                _cachedIsConnected = IsConnected;
            }
            base.OnChanged(eventArgs);
        }

        /// <remarks>
        /// Try to connect the subject / proerty pair with the edit control.
        /// </remarks>
        protected void TryToConnect()
        {
            using (new ChangedEventSuspender(this))
            {
                // Captured before the old watcher is dropped so the PropertyDescriptor event fires
                // only on a real change.
                PropertyDescriptor prevPropertyDescriptor = PropertyDescriptor;

                if (PropertyWatcher != null)
                {
                    PropertyWatcher.PropertyValueRejected -= OnPropertyValueRejected;
                    PropertyWatcher.PropertyValueSetButNoChangedEventFired -= OnPropertyValueSetButNoChangedEventFired;
                    PropertyWatcher.Changed -= PropertyWatcher_Changed;
                    PropertyWatcher.Dispose();
                    // Called with false, only to refresh access mode with the watcher not yet
                    // replaced; the event is raised once, below.
                    OnPropertyDescriptorChanged(false);
                }

                UiPropertyWatcher potentialPropertyWatcher = null;
                try
                {
                    // If the _subject is null, then we can't really set a watcher
                    if (_subject != null)
                    {
                        // The next statement may throw an exception if the
                        // path does not resolve cleanly
                        potentialPropertyWatcher = new UiPropertyWatcher(_subject, _path);
                    }
                }
                catch { }

                // Delay set ComboBoxEnumValueConverter.EnumType until PropertyWatcher
                // is constructed
                if (PropertyValueConverter is ComboBoxEnumValueConverter && ((ComboBoxEnumValueConverter)PropertyValueConverter).EnumType == null
                    && potentialPropertyWatcher != null && potentialPropertyWatcher.PropertyDescriptor != null
                    && potentialPropertyWatcher.PropertyDescriptor.PropertyType.IsEnum)
                {
                    ((ComboBoxEnumValueConverter)PropertyValueConverter).EnumType = Enum.GetUnderlyingType(potentialPropertyWatcher.PropertyDescriptor.PropertyType);
                }

                if (potentialPropertyWatcher != null)
                {
                    // Watchers without a descriptor, or whose property type cannot be converted to
                    // the control's type, are discarded, so IsConnected stays false.
                    if (potentialPropertyWatcher.PropertyDescriptor == null
                        || (potentialPropertyWatcher.PropertyDescriptor != null
                            && !CanConvertType(potentialPropertyWatcher.PropertyDescriptor.PropertyType)))
                    {
                        potentialPropertyWatcher.Dispose();
                        potentialPropertyWatcher = null;
                    }
                }

                PropertyWatcher = potentialPropertyWatcher;
                _ownsPropertyWatcher = true;

                if (PropertyWatcher != null)
                {
                    // This converter is only filled in while none exists, so a converter chosen
                    // earlier is kept.
                    if (PropertyValueConverter == null && Control is ComboBox)
                    {
                        Type propType = PropertyWatcher.PropertyDescriptor.PropertyType;
                        if (propType == typeof(bool))
                        {
                            PropertyValueConverter = new BoolToIntValueConverter();
                        }
                        else if (propType.IsSubclassOf(typeof(Enum)))
                        {
                            PropertyValueConverter = new ComboBoxEnumValueConverter(Enum.GetUnderlyingType(propType));
                        }
                    }

                    PropertyWatcher.Changed += PropertyWatcher_Changed;
                    PropertyWatcher.PropertyValueRejected += OnPropertyValueRejected;
                    PropertyWatcher.PropertyValueSetButNoChangedEventFired += OnPropertyValueSetButNoChangedEventFired;
                }

                // Raise an event to indicate that something changed! (We know that the PropertyDescriptor changed)
                OnPropertyDescriptorChanged(!object.Equals(PropertyDescriptor, prevPropertyDescriptor));

                if (IsConnected)
                {
                    OnPropertyValueChanged();
                }

                // Always flagged, even when the connection state is unchanged, so enabled state
                // and the cached connection are recomputed.
                OnChanged(SfIsConnected);
            }
        }

        /// <remarks>
        /// Checks to see that the given type can be set to the subject property path
        /// using the PropertyConverter
        /// </remarks>
        private bool CanConvertType(Type t)
        {
            // With no proxy there is no target type, so nothing is connectable.
            if (_controlProxy != null)
            {
                if (PropertyValueConverter != null)
                {
                    // If we need a property value converter, then we have to make sure t is usable as 
                    // that converter's outbut type.
                    if (!TypeMeta.CanConvertType(t.GetTypeMeta(), PropertyValueConverter.PropertyType.GetTypeMeta()))
                    {
                        return false;
                    }
                    // After we've verified that the provided type works to produce the property value converter's
                    // input type, the remainder of this code should verify that the Control's ValueType can
                    // be set from the PropertyValueConverter's input type.  
                    t = PropertyValueConverter.TargetType;
                }
                return TypeMeta.CanConvertType(
                    t.GetTypeMeta(), 
                    _controlValueConverter != null? _controlValueConverter.UnadaptedType.GetTypeMeta() : _controlProxy.ValueType.GetTypeMeta());
           
            }
            return false;
        }

        #endregion Protected methods

        #region Private members

        /// <remarks>
        /// Compute the current control state.  Based upon input such as forcing the
        /// control to "Disabled", "ReadOnly" or "ReadWrite".  This method leverages state
        /// based upon writeability, force flag, valid value conversion from the control
        /// to the property (such that the property can be set with the value in the control).
        /// </remarks>
        private AccessModeConstants ComputeControlState()
        {
            // The two branches apply the same read-only test. They differ only in Disabled versus
            // enabled: disabled or disconnected yields Disabled or DisabledAndReadOnly, otherwise
            // ReadWrite or ReadOnly. An in-use subject is read-only unless it is in Queue mode
            // with queuing enabled.
            if (_forceDisabled || !IsConnected)
            {
                if (_forceReadOnly
                || (PropertyDescriptor != null && PropertyDescriptor.IsReadOnly)
                || (_subjectInUse && (_subjectInUseMode == SubjectInUseModeConstants.ReadOnly || (!_enableDelegateQueuing && _subjectInUseMode != SubjectInUseModeConstants.AlwaysEnabled))))
                {
                    return AccessModeConstants.DisabledAndReadOnly;
                }
                else
                {
                    return AccessModeConstants.Disabled;
                }
            }
            else
            {
                if (_forceReadOnly
                || (PropertyDescriptor != null && PropertyDescriptor.IsReadOnly)
                || (_subjectInUse && (_subjectInUseMode == SubjectInUseModeConstants.ReadOnly || (!_enableDelegateQueuing && _subjectInUseMode != SubjectInUseModeConstants.AlwaysEnabled))))
                {
                    return AccessModeConstants.ReadOnly;
                }
                else
                {
                    return AccessModeConstants.ReadWrite;
                }
            }
        }

        /// <remarks>
        /// Notify when the user interacts with the control being wrapped by 
        /// </remarks>
        private void Facade_ControlTouched(object sender, EventArgs e)
        {
            // Clear the error glyph
            if (_errorProvider != null && Control != null)
            {
                _errorProvider.SetError(Control, "");
            }
        }

        /// <remarks>
        /// Update the property of a proxy control.
        /// </remarks>
        private void Facade_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (IsConnected)
            {
                // When the user clicks in the control (sender), we need to poke the value in 
                // the 
                object value = _controlProxy.Value;

                // Pushes the control value to the property first, then notifies monitor listeners.
                UpdateTool(value, e);
                _changedEventPropagator.OnControlValueChanged(Control);
            }
        }

        /// <remarks>
        /// Retrieve the property value converted to the control's value format.
        /// </remarks>
        private object GetPropertyValueConvertedToControlValueFormat()
        {
            if (!IsConnected)
            {
                return null;
            }

            return GetPropertyValueConvertedToControlValueFormat(PropertyWatcher.Value);
        }

        /// <remarks>
        /// Support the update of a proxy control by calling the list of value converters.
        /// </remarks>
        private object GetPropertyValueConvertedToControlValueFormat(object propValue)
        {
            if (_controlProxy != null)
            {
                Type outputType;

                if (_controlValueConverter != null)
                {
                    outputType = _controlValueConverter.UnadaptedType;
                }
                else
                {
                    outputType = _controlProxy.ValueType;
                }

                if (propValue != null)
                {
                    // Chain order: first to the converter's PropertyType, then through the
                    // converter, then to the control type, and last through the adapter.
                    if (PropertyValueConverter != null)
                    {
                        propValue = TypeConvertUtils.ConvertValue(propValue, propValue.GetType(), PropertyValueConverter.PropertyType); 
                        propValue = PropertyValueConverter.ProcessGetPropertyValue(propValue);
                    }

                    propValue = TypeConvertUtils.ConvertValue(propValue, propValue.GetType(), outputType);
                }

                if (_controlValueConverter != null)
                {
                    // The adapter is skipped for a null value only when the control type is a
                    // value type, since null cannot stand for one.
                    if (propValue != null || outputType.IsValueType == false)
                    {
                        propValue = _controlValueConverter.Convert(propValue);
                    }
                }
            }

            return propValue;
        }

        /// <remarks>
        /// Determine if a control is being used in a designer environment
        /// </remarks>
        private static bool IsInDesignMode(Control c)
        {
            // Walks the parent chain because only the root may be sited in a designer.
            while (c.Parent != null)
            {
                if (c.Site != null && c.Site.DesignMode)
                {
                    return true;
                }
                c = c.Parent;
            }

            return c.Site != null && c.Site.DesignMode;
        }

        private void OnPropertyDescriptorChanged(bool raiseEvent)
        {
            UpdateControlEnabledState();
            if (_controlProxy != null)
            {
                SetValidationParameters(_controlProxy, PropertyDescriptor);
            }

            if (raiseEvent)
            {
                OnChanged(SfPropertyDescriptor);
            }
        }

        private void OnPropertyValueChanged()
        {
            // When the property value changes, refresh the UI to make sure the control is up to date
            RefreshControl();
            _changedEventPropagator.OnPropertyValueChanged(PropertyDescriptor);
        }

        /// <remarks>
        /// Handle PropertyWatcher PropertyValueRejected event(s) where a bad value
        /// was attempted to be asserted to the subject property.  This code wires up
        /// the display "SetError"
        /// </remarks>
        private void OnPropertyValueRejected(object sender, PropertyValueRejectedEventArgs e)
        {
            // Without an error provider, the rejection is rethrown to the caller.
            if (_errorProvider != null)
            {
                if (Control != null && e.Exception != null)
                {
                    // The exception from the property's setter is wrapped in a TargetInvocationException
                    if (e.Exception is TargetInvocationException)
                    {
                        // Shows the setter's own message, not the reflection wrapper's. The
                        // control is then refreshed without clearing, so the rejected input
                        // reverts while the mark stays.
                        if (e.Exception.InnerException != null)
                        {
                            _errorProvider.SetError(Control, e.Exception.InnerException.Message);
                            RefreshControl(false);
                        }
                    }
                    else
                    {
                        _errorProvider.SetError(Control, e.Exception.Message);
                        RefreshControl(false);
                    }
                }
            }
            else
            {
                throw e.Exception;
            }
        }

        /// <remarks>
        /// Handle UiPropertyWatcher PropertyValueSetButNoChangedEventFired event
        /// where the value in the UI should be refreshed because the property setter
        /// may have changed the value to be valid.
        /// </remarks>
        private void OnPropertyValueSetButNoChangedEventFired(object sender, EventArgs e)
        {
            if (Control != null)
            {
                RefreshControl(false);
            }
        }

        /// <remarks>Handle the Changed event from the PropertyWatcher.</remarks>
        private void PropertyWatcher_Changed(object sender, ChangedEventArgs e)
        {
            // A change in the PropertyDescriptor indicates that the underlying property type changed which means
            // we need to inform the control proxy of the new validation parameters
            if ((e.StateFlags & 4L) == 4L)
            {
                OnPropertyDescriptorChanged(true);
            }

            // Handle change in connectivity state
            if (IsConnected != _cachedIsConnected)
            {
                OnChanged(SfIsConnected);
            }

            // A change in the property value indicates that we should update the value displayed in the UI.
            if ((e.StateFlags & 8L) == 8L)
            {
                if (IsConnected)
                {
                    OnPropertyValueChanged();
                }
            }
        }

        private void SetValidationParameters(IPropertyLiaisonControl controlProxy, PropertyDescriptor propertyDescriptor)
        {
            // Establish the validation parameters on the control
            controlProxy.SetValidationParameters(propertyDescriptor.ConvertToPropertyMetaDescriptor());
        }

        /// <summary>
        /// Try to connect a uiPropertyWatcher instance to the edit control.  Uses
        /// type checking on the input UiPropertyWatcher parameter to determine
        /// compatibility with the edit control class.  This is used when a 
        /// watcher object is provided and OnChanged is not evaluated the 1st time
        /// so a new watcher instance will not be created, that is, this code is
        /// skipped:
        /// 
        /// PropertyWatcher = new UiPropertyWatcher(_subject, _path);
        ///
        /// Created to solve initial connection issues with the VProUi Points
        /// edit control, wherein the control would not display Region.CenterX and
        /// Region.CenterY, or Region.Origin.TranslationX and
        /// Region.Origin.TranslationY, without this method being evaluated.  So a
        /// connection was not being established properly between UI control and
        /// PropertyWatcher even though the PropertyWatcher was supplied to the 
        /// constructor.
        /// 
        /// </summary>
        /// <param name="potentialPropertyWatcher"></param>
        /// <remarks>
        /// Note that this method was intended to be just the 
        /// "else if (watcher != null)" part in OnChanged(),
        /// but copying the entire OnChanged() into TryToConnect(UiPropertyWatcher)
        /// breaks control display in CVP.DataView DataEdit2 edit control.
        /// </remarks>
        private void SpecialThreadSafeTryToConnect(UiPropertyWatcher potentialPropertyWatcher)
        {
            // Applies the same type rules as TryToConnect. A rejected watcher is not disposed
            // here, because the caller owns it.
            if (potentialPropertyWatcher != null)
            {
                if (potentialPropertyWatcher.PropertyDescriptor == null
                    || (potentialPropertyWatcher.PropertyDescriptor != null
                        && !CanConvertType(potentialPropertyWatcher.PropertyDescriptor.PropertyType)))
                {
                    potentialPropertyWatcher = null;
                }
            }

            PropertyWatcher = potentialPropertyWatcher;
            _ownsPropertyWatcher = false;
            if (PropertyWatcher != null)
            {
                PropertyWatcher.PropertyValueRejected += OnPropertyValueRejected;
                PropertyWatcher.Changed += PropertyWatcher_Changed;

                PropertyWatcher.PropertyValueSetButNoChangedEventFired += OnPropertyValueSetButNoChangedEventFired;

                // The watcher's path takes precedence and is copied over without reconnecting.
                if (_path != PropertyWatcher.Path)
                {
                    _path = PropertyWatcher.Path;
                    OnChanged(SfPath);
                }
            }

            // Force an event to occur for a robust UI control update
            OnPropertyDescriptorChanged(true);
            OnChanged(SfIsConnected);
        }
        private void UpdateControlEnabledState()
        {
            if (_controlProxy != null && !IsInDesignMode(Control))
            {
                _controlProxy.SetAccessMode(ComputeControlState());
            }
        }

        /// <remarks>
        /// Updates a property value with the incoming value.  After a value was
        /// obtained via ComputeControlValue and potentially transformed via the
        /// property's metadata.
        /// </remarks>
        private void UpdateTool(object value, ValueChangedEventArgs e)
        {
            var parameters = new object[]
                             {
                                 value,
                                 _controlProxy.ValueType,
                                 _controlValueConverter,
                                 PropertyValueConverter,
                                 PropertyDescriptor.PropertyType,
                                 null
                             };

            // Queue mode hands the write to DelegateQueue and marks the event as queued; the final
            // parameter tells the watcher where the call came from. Otherwise the write happens
            // immediately.
            if (_enableDelegateQueuing && _subjectInUse && _subjectInUseMode == SubjectInUseModeConstants.Queue)
            {
                parameters[5] = true; // indicates the subsequent invocation will be from the DelegateQueue
                DelegateQueue.Enqueue(new DelegateQueueItem(new QueuedUpdateValueDelegate(PropertyWatcher.PropertyValueUpdate), parameters));
                e.Queued = true;
            }
            else
            {
                parameters[5] = false; // indicates the subsequent invocation is not from the DelegateQueue
                (this.PropertyWatcher as UiPropertyWatcher).PropertyValueUpdate(parameters);
            }
        }

        #endregion Private members
    }
}
