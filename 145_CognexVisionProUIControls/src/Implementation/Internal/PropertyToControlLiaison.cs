/*
 * Binds one WinForms control to a property on a subject, reached by a path. When the base class
 * reports a client change, OnChanged wraps the control in a proxy and hooks its events. Property
 * values reach the control through RefreshControl and a chain of converters. Control edits return
 * through _facade_ValueChanged and UpdateTool, either written at once by PropertyValueUpdate or
 * queued in DelegateQueue while the subject is in use. ComputeControlState turns flags and
 * metadata into the proxy's access mode. ReferencedAssembly separately resolves and normalizes
 * assembly directory paths.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;
using MivaNix;
using ArgumentNullException = System.ArgumentNullException;
using NotSupportedException = System.NotSupportedException;
using EventArgs = System.EventArgs;
using Cognex.VisionProUI.Controls.ValueConverters;
using MivaNix.Meta;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.IO;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    public class PropertyToControlLiaison : PropertyLiaison
    {
        public PropertyToControlLiaison(Control control, object subject, string path)
            : this(control, subject, path, false)
        {
        }

        public PropertyToControlLiaison(Control control, object subject, string path, ErrorProvider errorProvider)
            : this(control, subject, path)
        {
            _errorProvider = errorProvider;
        }

        /// <summary>
        /// Radio buttons and combo boxes get a default property converter through the property
        /// setter, which also retries connection and raises a change; other controls start with the
        /// field simply cleared.
        /// </summary>
        protected PropertyToControlLiaison(Control control, object subject, string path, bool allowNullControl)
            : base(control, subject, path)
        {
            if (control == null && !allowNullControl)
            {
                throw new ArgumentNullException();
            }
            else if (control is RadioButton)
            {
                PropertyValueConverter = new RadioButtonValueConverter(false, 0, 0, 0, new RadioButtonValueConverter.QueryPropertyValueDelegate(base.GetPropertyValue));
            }
            else if (control is ComboBox)
            {
                PropertyValueConverter = new ComboBoxEnumValueConverter();
            }
            else
            {
                _propertyValueConverter = null;
            }
        }

        /// <summary>
        /// Told about changes in both directions, by OnPropertyValueChanged and
        /// _facade_ValueChanged, and exposed through ChangedEventPropagationMonitor.
        /// </summary>
        private readonly ValuePropagationMonitor _changedEventPropagator = new ValuePropagationMonitor();

        /// <summary>
        /// Handlers are detached first so no event reaches a half-disposed liaison; only proxies
        /// built by OnChanged are disposed, while a control that implements IPropertyLiaisonControl
        /// itself is just unhooked.
        /// </summary>
        public override void Dispose()
        {
            if (_controlProxy != null)
            {
                _controlProxy.ValueChanged -= new Cognex.VisionProUI.Controls.Implementation.ValueChangedEventHandler(_facade_ValueChanged);
                _controlProxy.ControlTouched -= new EventHandler(_facade_ControlTouched);
                if (_controlProxy is PropertyLiaisonControlProxy)
                {
                    _controlProxy.Dispose();
                }
                _controlProxy = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Null only when a derived class built the liaison with allowNullControl set.
        /// </summary>
        public Control Control
        {
            get { return (Control)Client; }
        }

        /// <summary>
        /// Both force setters recompute the access mode at once, so the control reflects the change
        /// without waiting for another event.
        /// </summary>
        public bool ForceDisabled
        {
            get { return _forceDisabled; }
            set
            {
                _forceDisabled = value;
                UpdateControlEnabledState();
            }
        }

        public bool ForceReadOnly
        {
            get { return _forceReadOnly; }
            set
            {
                _forceReadOnly = value;
                UpdateControlEnabledState();
            }
        }

        internal void RefreshControl()
        {
            RefreshControl(true);
        }

        /// <summary>
        /// Invoke is synchronous, so a call from a worker thread returns only after the control is
        /// updated. Setting _gotChangedEvent here tells a running PropertyValueUpdate that the
        /// property did raise its change event. A null converted value leaves the control showing
        /// whatever it had.
        /// </summary>
        internal void RefreshControl(bool clearError)
        {
            if (_controlProxy == null || Control == null)
            {
                return;
            }

            if (Control.InvokeRequired)
            {
                Control.Invoke(new MethodInvoker(() => RefreshControl(clearError)));

                return;
            }

            if (clearError && _errorProvider != null && Control != null)
            {
                _errorProvider.SetError(Control, "");
            }

            if (_controlProxy != null)
            {
                object @object = GetPropertyValueConvertedToControlValueFormat();
                _expectingChangedEvent = false;
                _gotChangedEvent = true;

                if (@object != null)
                {
                    _controlProxy.Value = @object;
                }
            }
        }

        /// <summary>
        /// Shows a supplied value rather than reading the property, and does not marshal to the UI
        /// thread. A ComboBox that cannot format the value receives it unconverted; for every other
        /// control the FormatException propagates.
        /// </summary>
        internal void RefreshControl(bool clearError, object value)
        {
            if (clearError && _errorProvider != null && Control != null)
            {
                _errorProvider.SetError(Control, "");
            }

            if (_controlProxy != null && IsConnected)
            {
                object ctlValue;
                try
                {
                    ctlValue = GetPropertyValueConvertedToControlValueFormat(value);
                }
                catch (System.FormatException)
                {
                    if (Control is System.Windows.Forms.ComboBox)
                    {
                        ctlValue = value;
                    }
                    else
                    {
                        throw;
                    }
                }

                if (ctlValue != null)
                {
                    _controlProxy.Value = ctlValue;
                }
            }
        }

        /// <summary>
        /// Returns an object that fires an event when the property
        /// value or the control value changes.
        /// </summary>
        public IChangedEvent ChangedEventPropagationMonitor
        {
            get
            {
                return _changedEventPropagator;
            }
        }


        //Provides a convertor object (IPropertyValueConverter) 
        public IPropertyValueConverter PropertyValueConverter
        {
            get { return _propertyValueConverter; }

            set
            {
                // Changing this converter changes what CanConvertType accepts, so connection is
                // retried before the change is announced.
                if (value != _propertyValueConverter)
                {
                    using (new ChangedEventSuspender(this))
                    {
                        _propertyValueConverter = value;
                        TryToConnect();
                        OnChanged(SfPropertyValueConverter);
                    }
                }
            }
        }

        public IControlValueConverter ControlValueConverter
        {
            get
            {
                return _controlValueConverter;
            }
            set
            {
                if (StaticUtilities.IsSameReference(value, _controlValueConverter))
                {
                    return;
                }

                // Checks the incoming adapter against the proxy's value
                // type.
                if ((value is IControlValueAdapter) &&
                    _controlProxy != null &&
                    ((IControlValueAdapter)value).AdaptedType != _controlProxy.ValueType)
                {
                    throw new ApplicationException("Value converter must adapt to the type " +
                                                    "expected by the control proxy.");
                }

                using (new ChangedEventSuspender(this))
                {
                    // Reconnects only when an adapter is involved and the unadapted type may
                    // differ, since CanConvertType reads UnadaptedType only from adapters. Plain
                    // converter replaced by an adapter: true. Two adapters with the same
                    // UnadaptedType: false. No adapter on either side: false.
                    bool connect = ((_controlValueConverter is IControlValueAdapter ||
                                value is IControlValueAdapter) &&
                               (!(_controlValueConverter is IControlValueAdapter) ||
                                !(value is IControlValueAdapter) ||
                                ((IControlValueAdapter)_controlValueConverter).UnadaptedType !=
                                    ((IControlValueAdapter)value).UnadaptedType));
                    _controlValueConverter = value;
                    if (connect)
                    {
                        TryToConnect();
                    }
                    OnChanged(SfControlValueConverter);
                    // Refreshes so the control at once shows the property through the new
                    // converter.
                    if (IsConnected)
                    {
                        RefreshControl();
                    }
                }
            }
        }

        public ErrorProvider ErrorProvider
        {
            get
            {
                return _errorProvider;
            }
            // Moves any pending error text from the old provider to the new one, so switching
            // providers does not lose or duplicate the error shown on the control.
            set
            {
                if (Control != null)
                {
                    string oldErrorText = "";
                    if (_errorProvider != null)
                    {
                        oldErrorText = _errorProvider.GetError(Control);
                        _errorProvider.SetError(Control, "");
                    }
                    if (value != null && oldErrorText != "")
                    {
                        value.SetError(Control, oldErrorText);
                    }
                }
                _errorProvider = value;
            }
        }

        internal bool SubjectInUse
        {
            get { return _subjectInUse; }
            set
            {
                _subjectInUse = value;
                UpdateControlEnabledState();
            }
        }

        internal SubjectInUseModeConstants SubjectInUseMode
        {
            get { return _subjectInUseMode; }
            set
            {
                _subjectInUseMode = value;
                UpdateControlEnabledState();
            }
        }

        /// <summary>
        /// Applies the access mode directly because queuing changes whether an in-use subject
        /// leaves the control editable.
        /// </summary>
        internal bool EnableDelegateQueuing
        {
            get { return _enableDelegateQueuing; }
            set
            {
                _enableDelegateQueuing = value;
                if (_controlProxy != null && !IsInDesignMode(Control))
                {
                    _controlProxy.SetAccessMode(ComputeControlState());
                }
            }
        }

        /// <summary>
        /// Only the NumericUpDown proxy supports this; other controls read false and ignore writes.
        /// </summary>
        internal bool AutoDecimalPlacesEnabled
        {
            get
            {
                var tempControlProxy = _controlProxy as PropertyLiaisonNumericUpDownProxy;
                if (tempControlProxy == null)
                {
                    return false;
                }
                return tempControlProxy.AutoDecimalPlacesEnabled;
            }
            set
            {
                var tempControlProxy = _controlProxy as PropertyLiaisonNumericUpDownProxy;
                if (tempControlProxy == null)
                {
                    return;
                }
                tempControlProxy.AutoDecimalPlacesEnabled = value;
            }
        }

        /// <summary>
        /// Must be assigned before queuing can occur, because UpdateTool enqueues into it without a
        /// check.
        /// </summary>
        internal Queue DelegateQueue { get; set; }
        internal Queue LoopSafeDelegateQueue { get; set; }

        private const long Sf0 = 0x10L;

        /// <summary>
        /// SfControl is the value GetSfClient returns and OnChanged tests; the converter flags are
        /// the next bits, and SfNextSf follows them.
        /// </summary>
        public const long SfControl = 0x10L;

        public const long SfPropertyValueConverter = 0x20L;

        public const long SfControlValueConverter = 0x40L;

        protected const long SfNextSf = 0x80L;

        private IPropertyLiaisonControl _controlProxy;
        private IPropertyValueConverter _propertyValueConverter;
        private IControlValueConverter _controlValueConverter;
        private ErrorProvider _errorProvider;
        private bool _enableDelegateQueuing;
        private bool _subjectInUse;
        private SubjectInUseModeConstants _subjectInUseMode;
        private bool _forceDisabled;
        private bool _forceReadOnly;
        /// <summary>
        /// PropertyValueUpdate sets expecting and clears got before writing; RefreshControl sets
        /// got. If got is still false after the write, the property raised no change and the
        /// control is refreshed explicitly.
        /// </summary>
        private bool _expectingChangedEvent;
        private bool _gotChangedEvent;

        protected override void OnChanged(MivaNix.ChangedEventArgs eventArgs)
        {
            // Same bit as SfControl: the client changed, so the old proxy is torn down and a new
            // one chosen.
            if ((eventArgs.StateFlags & 0x10L) == 0x10L)
            {
                if (_controlProxy != null)
                {
                    _controlProxy.ValueChanged -= new Cognex.VisionProUI.Controls.Implementation.ValueChangedEventHandler(_facade_ValueChanged);
                    _controlProxy.ControlTouched -= new EventHandler(_facade_ControlTouched);
                    if (_controlProxy is Cognex.VisionProUI.Controls.Implementation.Internal.PropertyLiaisonControlProxy)
                    {
                        _controlProxy.Dispose();
                    }
                    _controlProxy = null;
                }
                IPropertyLiaisonControl iPropertyLiaisonControl  = null;
                // A control implementing IPropertyLiaisonControl is used as is, ahead of the type
                // checks. An unsupported non-null control throws, and a null control leaves no
                // proxy.
                if (this.Control is IPropertyLiaisonControl)
                {
                    iPropertyLiaisonControl = (IPropertyLiaisonControl)this.Control;
                }
                else if (this.Control is System.Windows.Forms.TextBox)
                {
                    iPropertyLiaisonControl = new PropertyLiaisonTextBoxProxy((System.Windows.Forms.TextBox)this.Control);
                }
                else if (this.Control is System.Windows.Forms.NumericUpDown)
                {
                    iPropertyLiaisonControl = new PropertyLiaisonNumericUpDownProxy((System.Windows.Forms.NumericUpDown)this.Control);
                }
                else if (this.Control is System.Windows.Forms.CheckBox)
                {
                    iPropertyLiaisonControl = new PropertyLiaisonCheckBoxProxy((System.Windows.Forms.CheckBox)this.Control);
                }
                else if (this.Control is System.Windows.Forms.ComboBox)
                {
                    iPropertyLiaisonControl = new PropertyLiaisonComboBoxProxy((System.Windows.Forms.ComboBox)this.Control);
                }
                else if (this.Control is System.Windows.Forms.RadioButton)
                {
                    iPropertyLiaisonControl = new PropertyLiaisonRadioButtonProxy((System.Windows.Forms.RadioButton)this.Control);
                }
                else
                {
                    if (this.Control != null)
                    {
                        throw new NotSupportedException(string.Format("{0} is not a supported control type of PropertyToControlLiaison",
                            (this.Control as System.Object).GetType().Name));
                    }
                }
                // Checked before the new proxy is stored, so on a mismatch the liaison keeps no
                // proxy rather than a wrong one.
                if (_controlValueConverter  is Cognex.VisionProUI.Implementation.Internal.IControlValueAdapter &&
                    iPropertyLiaisonControl  != null &&
                    (_controlValueConverter as Cognex.VisionProUI.Implementation.Internal.IControlValueAdapter).AdaptedType !=
                    iPropertyLiaisonControl.ValueType)
                {
                    throw new ApplicationException("Type expected by the control proxy does not match output of control value adapter.");
                }

                _controlProxy = iPropertyLiaisonControl;

                if (_controlProxy != null)
                {
                    _controlProxy.ValueChanged += new Cognex.VisionProUI.Controls.Implementation.ValueChangedEventHandler(_facade_ValueChanged);
                    _controlProxy.ControlTouched += new System.EventHandler(_facade_ControlTouched);
                }
                // The new proxy gets its access mode at once, since it starts in whatever state
                // the control was in.
                UpdateControlEnabledState();
            }
            else if ((eventArgs.StateFlags & 0x4L) == 0x4L)
            {
                // Flag 0x4 only needs the access mode refreshed.
                UpdateControlEnabledState();
            }
            base.OnChanged(eventArgs);
        }

        /// <summary>
        /// Traces a property type through the same chain the values take. For example, with
        /// converters, t must convert to the converter's PropertyType and is then replaced by its
        /// TargetType. That type must then convert to the adapter's UnadaptedType or the proxy's
        /// ValueType. A target of typeof(ValueType) accepts any struct. With no proxy, nothing
        /// converts.
        /// </summary>
        protected override bool CanConvertType(Type t)
        {
            if (_controlProxy != null)
            {
                if (_propertyValueConverter != null)
                {
                    IEnumPropertyValueConverter enumPropertyValueConverter = _propertyValueConverter as IEnumPropertyValueConverter;
                    // An enum converter with no enum type picks up the enum type of the
                    // first enum property it sees.
                    if (enumPropertyValueConverter != null && enumPropertyValueConverter.EnumType == null && t.IsEnum)
                    {
                        // The converter keeps this enum type even if the checks below then return
                        // false.
                        enumPropertyValueConverter.EnumType = t;
                    }

                    if (!TypeMeta.CanConvertType(t.GetTypeMeta(), _propertyValueConverter.PropertyType.GetTypeMeta()))
                    {
                        return false;
                    }
                    t = _propertyValueConverter.TargetType;
                }
                Type targetType;
                if (_controlValueConverter is IControlValueAdapter)
                {
                    targetType = ((IControlValueAdapter)_controlValueConverter).UnadaptedType;
                }
                else
                {
                    targetType = _controlProxy.ValueType;
                }
                if (targetType == typeof(ValueType))
                {
                    return t.GetTypeMeta().IsValueType() && t.IsSubclassOf(typeof(ValueType));
                }
                else
                {
                    return TypeMeta.CanConvertType(t.GetTypeMeta(), targetType.GetTypeMeta());
                }
            }
            return false;
        }

        protected override long GetSfClient()
        {
            return 0x10L;
        }

        /// <summary>
        /// The access mode is refreshed first, because the new metadata may change whether the
        /// property is read-only.
        /// </summary>
        protected override void OnPropertyDescriptorChanged(bool raiseEvent)
        {
            UpdateControlEnabledState();
            if (_controlProxy != null)
            {
                _controlProxy.SetValidationParameters(PropertyMeta);
            }
            base.OnPropertyDescriptorChanged(raiseEvent);
        }

        /// <summary>
        /// RefreshControl also marks the change event as received, which PropertyValueUpdate checks
        /// in its finally block.
        /// </summary>
        protected override void OnPropertyValueChanged()
        {
            RefreshControl();
            _changedEventPropagator.OnPropertyValueChanged(PropertyMeta);
        }

        /// <summary>
        /// With an error provider, shows the message (the inner one for a
        /// TargetInvocationException) and refreshes without clearing the error, so the control
        /// reverts to the property value while the error stays visible. Without a provider, the
        /// exception is thrown on.
        /// </summary>
        protected override void OnPropertyValueSetFailed(Exception exception)
        {
            if (_errorProvider != null)
            {
                if (Control != null && exception != null)
                {
                    if (exception is TargetInvocationException)
                    {
                        if (exception.InnerException != null)
                        {
                            _errorProvider.SetError(Control, exception.InnerException.Message);
                            RefreshControl(false);
                        }
                    }
                    else
                    {
                        _errorProvider.SetError(Control, exception.Message);
                        RefreshControl(false);
                    }
                }
            }
            else
            {
                throw exception;
            }

        }

        protected override void OnPropertyValueUpdateQueued(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reverts the control to the property value when a write produced no change event; the
        /// error is kept.
        /// </summary>
        protected override void OnPropertyValueSetButNoChangedEventFired(object sender, EventArgs e)
        {
            if (Control != null)
            {
                RefreshControl(false);
            }
        }

        /// <summary>
        /// Conversion errors are shown in a message box and turn into null, which RefreshControl
        /// treats as leaving the control unchanged.
        /// </summary>
        protected object GetPropertyValueConvertedToControlValueFormat()
        {
            object ctlValue = null;
            try
            {
                ctlValue = IsConnected ?
                        GetPropertyValueConvertedToControlValueFormat(PropertyValue) :
                        null;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message,
                                "PropertyToControlLiaison",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            return ctlValue;
        }

        /// <summary>
        /// Forward chain: property value, then the converter's PropertyType, then
        /// ProcessGetPropertyValue, then the adapter's UnadaptedType or the proxy's ValueType, then
        /// the control converter. A null value skips the type conversions.
        /// </summary>
        protected object GetPropertyValueConvertedToControlValueFormat(object propValue)
        {
            if (_controlProxy != null)
            {
                Type targetType = _controlValueConverter is IControlValueAdapter ?
                                        ((IControlValueAdapter)_controlValueConverter).UnadaptedType :
                                        _controlProxy.ValueType;

                if (propValue != null)
                {
                    if (_propertyValueConverter != null)
                    {
                        propValue = TypeConvertUtils.ConvertValue(
                            propValue, propValue.GetType(),
                            _propertyValueConverter.PropertyType);
                        propValue = _propertyValueConverter.ProcessGetPropertyValue(
                            propValue);
                    }
                    propValue = TypeConvertUtils.ConvertValue(propValue, propValue.GetType(), targetType);
                }

                if (_controlValueConverter != null)
                {
                    // Null reaches the control converter only when the target type can hold null.
                    if (propValue != null || !targetType.IsValueType)
                    {
                        propValue = _controlValueConverter.Convert(propValue);
                    }
                }
            }
            return propValue;
        }

        protected object GetControlValueConvertedToPropertyValueFormat()
        {
            if (_controlProxy == null)
            {
                return null;
            }
            return GetControlValueConvertedToPropertyValueFormat(_controlProxy.Value);
        }

        /// <summary>
        /// Reverse chain: ConvertBack, then the converter's TargetType, then
        /// ProcessSetPropertyValue, then the property's type. A null control value is returned as
        /// null without conversion.
        /// </summary>
        protected object GetControlValueConvertedToPropertyValueFormat(object ctlValue)
        {
            if (_controlProxy != null && ctlValue != null)
            {
                Type targetType = _controlProxy.ValueType;
                if (_controlValueConverter != null)
                {
                    ctlValue = _controlValueConverter.ConvertBack(ctlValue);
                    // This target type is the type of the converted-back value.
                    targetType = _controlValueConverter is IControlValueAdapter
                        ? ((IControlValueAdapter)_controlValueConverter).UnadaptedType
                        : _controlProxy.ValueType;
                }
                Type sourceType;
                if (_propertyValueConverter != null)
                {
                    ctlValue = TypeConvertUtils.ConvertValue(ctlValue, targetType,
                        _propertyValueConverter.TargetType);
                    ctlValue = _propertyValueConverter.ProcessSetPropertyValue(ctlValue);
                    sourceType = ctlValue.GetType();
                }
                else
                {
                    sourceType = targetType;
                }
                ctlValue = TypeConvertUtils.ConvertValue(ctlValue, sourceType.GetTypeMeta(),
                                                         PropertyMeta.PropertyType);
            }
            return ctlValue;
        }

        /// <summary>
        /// Passes e on so UpdateTool can set Queued, which the raising proxy reads once this
        /// handler returns.
        /// </summary>
        private void _facade_ValueChanged(object sender, Cognex.VisionProUI.Controls.Implementation.ValueChangedEventArgs e)
        {
            if (IsConnected)
            {
                UpdateTool(_controlProxy.Value, e);
                _changedEventPropagator.OnControlValueChanged(Control);
            }
        }

        private void _facade_ControlTouched(object sender, EventArgs e)
        {
            if (_errorProvider != null && Control != null)
            {
                _errorProvider.SetError(Control, "");
            }
        }

        /// <summary>
        /// Checks the Site of each control from this one up to and including the top parent, so one
        /// designer-hosted ancestor is enough.
        /// </summary>
        internal static bool IsInDesignMode(Control c)
        {
            while (c.Parent != null)
            {
                if (c.Site != null && c.Site.DesignMode)
                {
                    return true;
                }
                c = c.Parent;
            }
            return (c.Site != null && c.Site.DesignMode);
        }

        /// <summary>
        /// Called whenever we expect the control's enabled state
        /// can change.
        /// </summary>
        private void UpdateControlEnabledState()
        {
            if (_controlProxy != null && !IsInDesignMode(Control))
            {
                _controlProxy.SetAccessMode(ComputeControlState());
            }
        }

        private void UpdateTool(object value, ValueChangedEventArgs e)
        {
            // Queues only when queuing is enabled, the subject is in use and the mode asks for
            // queuing; the stored call carries wasQueued true.
            if (_enableDelegateQueuing && _subjectInUse && _subjectInUseMode == SubjectInUseModeConstants.Queue)
            {
                // Queue the delegate up
                var delegateParams = new object[] { value, _controlProxy.ValueType, _controlValueConverter,
                    _propertyValueConverter, PropertyMeta.PropertyType.GetNetType(), true };
                DelegateQueue.Enqueue(new DelegateQueueItem(new QueuedUpdateValueDelegate(PropertyValueUpdate), delegateParams));
                e.Queued = true;
                OnPropertyValueUpdateQueued(this, new EventArgs());
            }
            else
            {
                // Perform the update now because queuing is not required
                PropertyValueUpdate(value, _controlProxy.ValueType, _controlValueConverter,
                    _propertyValueConverter, PropertyMeta.PropertyType.GetNetType(), false);
            }
        }

        /// <summary>
        /// Access is recomputed after the reset because the proxy's reset changes the background
        /// color.
        /// </summary>
        internal void ResetToInitialState()
        {
            if (_controlProxy != null && !IsInDesignMode(Control))
            {
                _controlProxy.ResetToInitialState();
                _controlProxy.SetAccessMode(ComputeControlState());
            }
        }

        /// <summary>
        /// Disconnected or forced-disabled gives Disabled or DisabledAndReadOnly; otherwise
        /// ReadOnly or ReadWrite. Read-only applies when forced, when the metadata is read-only, or
        /// when the subject is in use and either the mode is ReadOnly or queuing is off and the
        /// mode is not AlwaysEnabled. Example: connected, in use, mode Queue, queuing on gives
        /// ReadWrite; with queuing off it gives ReadOnly.
        /// </summary>
        private AccessModeConstants ComputeControlState()
        {
            if (_forceDisabled || !IsConnected)
            {
                if (_forceReadOnly ||
                    (PropertyMeta != null && PropertyMeta.IsReadOnly) ||
                        (_subjectInUse &&
                        (_subjectInUseMode == SubjectInUseModeConstants.ReadOnly || !_enableDelegateQueuing && _subjectInUseMode != SubjectInUseModeConstants.AlwaysEnabled))
                    )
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
                if (_forceReadOnly ||
                    (PropertyMeta != null && PropertyMeta.IsReadOnly) ||
                    (_subjectInUse &&
                     (_subjectInUseMode == SubjectInUseModeConstants.ReadOnly || !_enableDelegateQueuing && _subjectInUseMode != SubjectInUseModeConstants.AlwaysEnabled)))
                {
                    return AccessModeConstants.ReadOnly;
                }
                else
                {
                    return AccessModeConstants.ReadWrite;
                }
            }
        }

        /// <summary>
        /// Matches PropertyValueUpdate, so queued items can call it later with the arguments
        /// captured at queue time.
        /// </summary>
        private delegate void QueuedUpdateValueDelegate(object value, Type controlValueType,
                                                       IControlValueConverter controlValueConverter,
                                                       IPropertyValueConverter propertyValueConverter,
                                                       Type propertyDescriptorTargetType, bool wasQueued);

        /// <summary>
        /// Runs immediately or later from the queue. It converts the raw control value back,
        /// processes it and converts it to the property type before assigning it. A failure goes to
        /// OnPropertyValueSetFailed rather than to the caller.
        /// </summary>
        public void PropertyValueUpdate(object value, Type controlValueType,
                                        IControlValueConverter controlValueConverter,
                                        IPropertyValueConverter propertyValueConverter,
                                        Type propertyDescriptorTargetType, bool wasQueued)
        {
            try
            {
                _expectingChangedEvent = true;
                _gotChangedEvent = false;
                object v = value;
                if (controlValueConverter != null)
                {
                    v = controlValueConverter.ConvertBack(value);
                }
                if (propertyValueConverter != null)
                {
                    v = propertyValueConverter.ProcessSetPropertyValue(v);
                }
                object o = TypeConvertUtils.ConvertValue(v, PropertyMeta.PropertyType);
                PropertyValue = o;
            }
            catch (TargetInvocationException tie)
            {
                OnPropertyValueSetFailed(tie.InnerException);
                // The failure handler has already refreshed the control, so marking got keeps the
                // finally block from treating the failure as a missing change event.
                _gotChangedEvent = true;
            }
            catch (Exception e)
            {
                OnPropertyValueSetFailed(e);
                _gotChangedEvent = true;
            }
            finally
            {
                // Refreshes when the write left the control out of step. If the watched value is
                // null, it refreshes only when the written value was null. Otherwise it refreshes
                // when no change event arrived or the watched value equals the value from the
                // control.
                if (PropertyWatcher.Value == null)
                {
                    if (value == null)
                    {
                        OnPropertyValueSetButNoChangedEventFired(this, new EventArgs());
                    }
                }
                else if ((_expectingChangedEvent && !_gotChangedEvent) ||
                         PropertyWatcher.Value.Equals(value))
                {
                    OnPropertyValueSetButNoChangedEventFired(this, new EventArgs());
                }
            }
        }
    }

    /// <summary>
    /// Describes an assembly by file name and directory kind; only CustomPath stores a directory of
    /// its own.
    /// </summary>
    public class ReferencedAssembly
    {
        public ReferencedAssembly(string name, string dirPath, ReferencedAssemblyPathConstants pathEnum)
        {
            // The directory is required only for CustomPath and is ignored for the other kinds.
            if (dirPath == null && pathEnum == ReferencedAssemblyPathConstants.CustomPath)
            {
                throw new ArgumentNullException("dirPath");
            }

            Name = name ?? throw new ArgumentNullException("name");
            DirectoryPathType = pathEnum;
            if (pathEnum == ReferencedAssemblyPathConstants.CustomPath)
            {
                this._dirPath = RegularizePath(dirPath);
            }
        }

        private string _dirPath;

        /// <summary>
        /// Unexpanded: the system and library paths keep their %VAR% tokens, and an unknown kind
        /// yields an empty string.
        /// </summary>
        public string DirectoryPath
        {
            get
            {
                switch (DirectoryPathType)
                {
                    case ReferencedAssemblyPathConstants.SystemPath:
                        return SystemPath;

                    case ReferencedAssemblyPathConstants.VisionProPath:
                        return VisionProPath;

                    case ReferencedAssemblyPathConstants.CustomPath:
                        return this._dirPath;

                    default:
                        return "";
                }
            }
        }

        public ReferencedAssemblyPathConstants DirectoryPathType { get; }

        /// <summary>
        /// Expanded and regularized, so it can be compared with paths from other sources.
        /// </summary>
        public string ExpandedDirectoryPath
        {
            get { return RegularizePath(Environment.ExpandEnvironmentVariables(DirectoryPath)); }
        }

        public string ExpandedFullName
        {
            get { return Path.Combine(ExpandedDirectoryPath, Name); }
        }

        public static string ExpandedSystemPath
        {
            get { return RegularizePath(Environment.ExpandEnvironmentVariables(SystemPath)); }
        }

        public static string ExpandedVisionProPath
        {
            get { return RegularizePath(Environment.ExpandEnvironmentVariables(VisionProPath)); }
        }

        public string FullName
        {
            get { return Path.Combine(DirectoryPath, Name); }
        }

        public string Name { get; }

        /// <summary>
        /// Built from the runtime version of the core library, always under Framework64, with
        /// %SYSTEMROOT% left unexpanded.
        /// </summary>
        public static string SystemPath
        {
            get
            {
                string version = Assembly.GetAssembly(typeof(object)).ImageRuntimeVersion;

                return @"%SYSTEMROOT%\Microsoft.NET\Framework64\" + version;
            }
        }

        /// <summary>
        /// Checks the file system on every read. It tries %VPRO_ROOT%\ReferencedAssemblies, then
        /// the same root under exe or exe_x64 chosen by pointer size, then %ROOT_VX% with that
        /// subfolder. The first existing directory is returned with its token unexpanded.
        /// </summary>
        public static string VisionProPath
        {
            get
            {
                string visionProRoot = Environment.GetEnvironmentVariable("VPRO_ROOT");
                string visionProRootBinariesFolderSubfolder = IntPtr.Size == 8 ? "exe_x64" : "exe";

                if (visionProRoot != null)
                {
                    string unencryptedAssembliesDllPath = @"%VPRO_ROOT%";
                    string unencryptedAssembliesDllFullPath = Path.Combine(unencryptedAssembliesDllPath, "ReferencedAssemblies");
                    if (Directory.Exists(Environment.ExpandEnvironmentVariables(unencryptedAssembliesDllFullPath)))
                    {
                        return unencryptedAssembliesDllFullPath;
                    }

                    string encryptedAssembliesDllPath = @"%VPRO_ROOT%";
                    string encryptedAssembliesDllFullPath = Path.Combine(encryptedAssembliesDllPath, visionProRootBinariesFolderSubfolder + @"\ReferencedAssemblies");
                    if (Directory.Exists(Environment.ExpandEnvironmentVariables(encryptedAssembliesDllFullPath)))
                    {
                        return encryptedAssembliesDllFullPath;
                    }
                }
                string visionDirectXRoot = Environment.GetEnvironmentVariable("ROOT_VX");
                if (visionDirectXRoot != null)
                {
                    string encryptedAssembliesDllPath = @"%ROOT_VX%";
                    string encryptedAssembliesDllFullPath = Path.Combine(encryptedAssembliesDllPath, visionProRootBinariesFolderSubfolder + @"\ReferencedAssemblies");
                    if (Directory.Exists(Environment.ExpandEnvironmentVariables(encryptedAssembliesDllFullPath)))
                    {
                        return encryptedAssembliesDllFullPath;
                    }
                }
                // With neither variable set an ApplicationException is thrown; otherwise no
                // candidate directory existed, and DirectoryNotFoundException follows.
                if (visionProRoot == null && visionDirectXRoot == null)
                {
                    // Neither root environment variable is set
                    throw new ApplicationException("VPRO_ROOT environment variable not found");
                }
                // A root is set but no directory containing referenced assemblies was found
                throw new DirectoryNotFoundException("The directory (" + Path.Combine(@"%VPRO_ROOT%", "ReferencedAssemblies") + ") does not exist.");
            }
        }

        public static bool EqualsSystemPath(string path)
        {
            // Case-insensitive after expansion and regularizing, so "C:/Lib/" and "c:\lib" compare
            // equal.
            return string.Compare(ExpandedSystemPath, RegularizePath(Environment.ExpandEnvironmentVariables(path)), true) == 0;
        }

        public static bool EqualsVisionProPath(string path)
        {
            return string.Compare(ExpandedVisionProPath, RegularizePath(Environment.ExpandEnvironmentVariables(path)), true) == 0;
        }

        public static bool IsValidAssembly(string fullName)
        {
            try
            {
                // Reads only the assembly name from the file; any failure, such as a missing file
                // or a file that is not an assembly, gives false.
                AssemblyName.GetAssemblyName(fullName);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static string RegularizePath(string path)
        {
            // Path must not be null. Separators are unified before trimming, so " C:/Tools/lib/ "
            // becomes "C:\Tools\lib"; whitespace goes first so a trailing separator before spaces
            // is also removed.
            return path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar).Trim().TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}
