//==============================================================================
// File: TelvarenControlBinding.cs
//==============================================================================
namespace Cognex.Telvaren.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.View.Implementation;

    /// <summary>
    /// Serves as the binder of dynamic value objects to an underlying control.
    /// </summary>
    public class TelvarenControlBinding : IDisposable
    {
        /// <summary>
        /// Raised before each action. A handler that sets Cancel stops the action. For toggle
        /// buttons it is also raised from ValueChanging, where cancelling blocks the toggle change
        /// itself.
        /// </summary>
        public event CancelEventHandler ExecutingAction;

        readonly Control _control;
        /// <summary>
        /// Filled only by Bind. InternalUnbind empties it and disposes each entry, so this binding
        /// owns the values it holds.
        /// </summary>
        readonly List<ITelvarenDynamicValue> _boundValues = new List<ITelvarenDynamicValue>();

        /// <summary>
        /// True while UpdateControl writes to the control, so that Click or ValueChanged raised by
        /// those writes does not come back in as a user action.
        /// </summary>
        bool _updatingControl;
        /// <summary>
        /// True while ExecuteAction writes members, so that their ValueChanged events do not call
        /// UpdateControl partway through the loop.
        /// </summary>
        bool _updatingMembers;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenControlBinding"/> class.
        /// </summary>
        /// <param name="control">
        /// A <see cref="Control"/> instance that will be bound.  It also provides
        /// input events for updating the associated bound dynamic values.
        /// </param>
        public TelvarenControlBinding(Control control)
        {
            _control = control;

            // Initialize things.
            control.Disposed += Control_Disposed;

            // Toggle buttons are driven by their value events and all other controls by Click.
            // Dispose repeats this same type test to remove the matching handlers.
            if (control is TelvarenToggleButton)
            {
                ((TelvarenToggleButton)(object)control).ValueChanging += ToggleButton_ValueChanging;
                ((TelvarenToggleButton)(object)control).ValueChanged += ToggleButton_ValueChanged;
            }
            else
            {
                control.Click += Control_Click;
            }
        }

        /// <summary>
        /// Passes the toggle's new Value to ExecuteAction. Any exception is traced instead of
        /// escaping the event.
        /// </summary>
        private void ToggleButton_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_updatingControl)
                {
                    var value = ((TelvarenToggleButton)sender).Value;
                    ExecuteAction(value);
                }
            }
            catch (Exception x)
            {
                TelvarenTrace.TraceError("TelvarenControlBinding.ToggleButton_ValueChanged: " + x);
            }
        }

        /// <summary>
        /// This handler does not test _updatingControl, so ExecutingAction handlers can also cancel
        /// the Value writes made by UpdateControl.
        /// </summary>
        private void ToggleButton_ValueChanging(object sender, TelvarenValueChangingEventArgs e)
        {
            try
            {
                e.Cancel = OnExecutingAction();
            }
            catch (Exception x)
            {
                TelvarenTrace.TraceError("TelvarenControlBinding.ToggleButton_ValueChanging: " + x);
            }
        }

        /// <summary>
        /// Disposing the control disposes this binding, which unhooks and disposes every bound
        /// value.
        /// </summary>
        private void Control_Disposed(object sender, System.EventArgs e)
        {
            try
            {
                Dispose();
            }
            catch (Exception x)
            {
                TelvarenTrace.TraceError("TelvarenControlBinding.Control_Disposed: " + x);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            // Removes exactly the handlers the constructor added, chosen by the same type test.
            _control.Disposed -= Control_Disposed;
            if (_control is TelvarenToggleButton)
            {
                ((TelvarenToggleButton)(object)_control).ValueChanging -= ToggleButton_ValueChanging;
                ((TelvarenToggleButton)(object)_control).ValueChanged -= ToggleButton_ValueChanged;
            }
            else
            {
                _control.Click -= Control_Click;
            }
            InternalUnbind();
        }

        #endregion

        /// <summary>
        /// Returns true only when the final Cancel value is true. All handlers share one
        /// CancelEventArgs, so a later handler can overwrite an earlier one's choice. With no
        /// handlers it returns false.
        /// </summary>
        bool OnExecutingAction()
        {
            if (ExecutingAction != null)
            {
                var e = new CancelEventArgs();
                ExecutingAction(this, e);
                return e.Cancel;
            }
            return false;
        }

        /// <summary>
        /// Wraps sender and args in a TelvarenEvent. ExecuteAction treats that as a click: it
        /// passes the event to event members, pulses bool members and flips condition members.
        /// </summary>
        private void Control_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_updatingControl)
                {
                    ExecuteAction(new TelvarenEvent(sender, e));
                }
            }
            catch (Exception x)
            {
                TelvarenTrace.TraceError("TelvarenControlBinding.Control_Click: " + x);
            }
        }

        /// <summary>
        /// Executes the action associated with this binding.
        /// </summary>
        /// <param name="newPropertyValue">
        /// used to update the Value property of the bound control into the dynamic value.
        /// </param>
        /// <returns>False if the action was cancelled; otherwise true.</returns>
        bool ExecuteAction(object newPropertyValue)
        {
            // When cancelled, no member is written and false is returned.
            if (OnExecutingAction())
            {
                return false;
            }
            _updatingMembers = true;
            try
            {
                // Read-only members are skipped, and members whose type is not TelvarenEvent, bool
                // or TelvarenCondition are left untouched.
                foreach (var member in _boundValues)
                {
                    if (member.IsWritable)
                    {
                        // assuming this is an event control.
                        try
                        {
                            if (member.PropertyType == typeof(TelvarenEvent))
                            {
                                // Event properties receive the click's TelvarenEvent; for toggle
                                // values the cast gives null.
                                member.SetValue(newPropertyValue as TelvarenEvent);
                            }
                            else if (member.PropertyType == typeof(bool))
                            {
                                // Without a toggle value (a click or null), a bool member is
                                // pulsed: it is set to true, then false, so observers see the
                                // change and the member ends false.
                                if (newPropertyValue == null || newPropertyValue is TelvarenEvent)
                                {
                                    member.SetValue(true);
                                    member.SetValue(false);
                                }
                                else
                                {
                                    // Only a TelvarenCondition is mapped, True to true and any
                                    // other condition to false. Any other non-null type, a plain
                                    // bool included, fails the cast, and the member is not
                                    // written.
                                    var condition = newPropertyValue as TelvarenCondition?;
                                    if (condition != null)
                                    {
                                        newPropertyValue = (TelvarenCondition)condition == TelvarenCondition.True;
                                        member.SetValue(newPropertyValue);
                                    }
                                }
                            }
                            else if (member.PropertyType == typeof(TelvarenCondition))
                            {
                                if (newPropertyValue == null || newPropertyValue is TelvarenEvent)
                                {
                                    // A click or null flips the member's current value: True
                                    // becomes False and anything else becomes True.
                                    newPropertyValue = (TelvarenCondition)member.GetValue() == TelvarenCondition.True ?
                                        TelvarenCondition.False : TelvarenCondition.True;
                                }
                                else
                                {
                                    // A bool becomes True or False. Any other value, such as a
                                    // toggle's TelvarenCondition, is written as it is.
                                    if (newPropertyValue is bool)
                                    {
                                        newPropertyValue = (bool)newPropertyValue ?
                                            TelvarenCondition.True : TelvarenCondition.False;
                                    }
                                }
                                member.SetValue(newPropertyValue);
                            }
                        }
                        catch (Exception x)
                        {
                            // A failing member is traced and the loop carries on with the
                            // remaining members.
                            TelvarenTrace.TraceError(
                                "Exception while toggling " + member.BrowseName
                                + " property\r\n" + x);
                        }
                        }
                }
            }
            catch (Exception x)
            {
                TelvarenTrace.TraceError("TelvarenControlBinding.ExecuteAction: " + x);
            }
            // Reached even after a traced exception. True means only "not cancelled", not that
            // every write succeeded.
            _updatingMembers = false;
            return true;
        }

        /// <summary>
        /// Binds the control to the specified dynamic value(s).
        /// </summary>
        /// <param name="members">
        /// An array of <see cref="ITelvarenDynamicValue"/> objects to be bound with the control.
        /// </param>
        public void Bind(params ITelvarenDynamicValue[] members)
        {
            // The previous values are unhooked and disposed first, so Bind replaces them rather
            // than adding to them. Null entries are skipped. A duplicate is stored twice and
            // subscribed twice. A null array throws at the foreach, after the old values are
            // already released.
            InternalUnbind();
            foreach (ITelvarenDynamicValue member in members)
            {
                if (member != null)
                {
                    _boundValues.Add(member);
                    member.ValueChanged += Member_ValueChanged;
                }
            }
            // Brings the control in line with the new values at once. With nothing bound, the
            // control ends hidden and disabled.
            UpdateControl();
        }

        /// <summary>
        /// Unbinds the control from the values, if any, that are currently bound.
        /// </summary>
        public void Unbind()
        {
            InternalUnbind();
            // With the list now empty, UpdateControl hides and disables the control and sets a
            // toggle button to the default condition.
            UpdateControl();
        }

        void InternalUnbind()
        {
            foreach (var value in _boundValues)
            {
                value.ValueChanged -= Member_ValueChanged;
                // Values are disposed here, so callers must not reuse a value after unbinding or
                // rebinding.
                if (value is IDisposable)
                {
                    ((IDisposable)value).Dispose();
                }
            }
            _boundValues.Clear();
        }

        /// <summary>
        /// Updates the control's visual state when a bound object changes.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">event arguments.</param>
        void Member_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Writes made by ExecuteAction are ignored here.
                if (!_updatingMembers)
                {
                    UpdateControl();
                }
            }
            catch (Exception x)
            {
                TelvarenTrace.TraceError("TelvarenControlBinding.ToggleButton_ValueChanged: " + x);
            }
        }

        /// <summary>
        /// Synchronizes all bound controls to values in the members with which
        /// they are bound.
        /// </summary>
        void UpdateControl()
        {
            // Cleared in the finally block, so an exception cannot leave user input blocked.
            _updatingControl = true;
            try
            {
                try
                {
                    // Any writable entity allows it to be enabled.
                    TelvarenCondition value = default(TelvarenCondition);
                    // The control is enabled if at least one bound member is writable.
                    bool e = false;
                    bool visible = false;

                    foreach (ITelvarenDynamicValue member in _boundValues)
                    {
                        // The control is shown only if some member is a TelvarenDynamicProperty
                        // whose IsBound is true. Other dynamic values never make it visible.
                        if (member is TelvarenDynamicProperty && ((TelvarenDynamicProperty)(object)member).IsBound)
                        {
                            visible = true;
                        }
                        e |= member.IsWritable;
                        if (member.PropertyType == typeof(bool))
                        {
                            // Values are combined with bitwise OR, starting from the zero value of
                            // TelvarenCondition, so the result depends on the enum's numeric
                            // values. A bool true counts as True.
                            value |= (bool)(object)member.GetValue() ? TelvarenCondition.True : TelvarenCondition.False;
                        }
                        else if (member.PropertyType == typeof(TelvarenCondition))
                        {
                            value |= (TelvarenCondition)(object)member.GetValue();
                        }
                    }
                    // For TelvarenControls, Active follows the same visibility result.
                    _control.Visible = visible;
                    if (_control is TelvarenControl)
                    {
                        (_control as TelvarenControl).Active = visible;
                    }
                    _control.Enabled = e;
                    // Only toggle buttons receive the combined value. Other controls get only
                    // Visible and Enabled.
                    if (_control is TelvarenToggleButton)
                    {
                        ((TelvarenToggleButton)(object)_control).Value = value;
                    }
                }
                catch (Exception x)
                {
                    TelvarenTrace.TraceError("TelvarenControlBinding.UpdateControl: " + x);
                }
            }
            finally
            {
                _updatingControl = false;
            }
        }
    }
}
