/*
 * Turns a public CLR event of a component into a read-only value of type TelvarenEvent that a
 * binding can follow. The descriptor itself reports null and refuses writes. GetDynamicValue gives
 * a per-component instance that hooks the component's event through AddValueChanged only while it
 * has listeners. On each firing, that instance stores a new TelvarenEvent built from the sender
 * and arguments before it tells its own listeners. A TelvarenBinding with such a source therefore
 * copies one TelvarenEvent to its target for each event raised.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Exposes a CLR event as a read-only bindable value of type TelvarenEvent, so that raising the
    /// event looks like a property change to a binding.
    /// </summary>
    public class TelvarenEventPropertyDescriptor : TelvarenPropertyDescriptor<TelvarenEvent>
    {
        private readonly EventInfo _event;

        public TelvarenEventPropertyDescriptor(Type definingType, string name)
            : base(name)
        {
            // Type.GetEvent with only a name finds public events only, so a non-public event ends
            // in MissingMemberException.
            _event = definingType.GetEvent(name);
            if (_event == null)
                throw new MissingMemberException("Missing member: " + definingType.Name + "." + name);
        }

        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { throw new Exception("The method or operation is not implemented."); }

        public override Type ComponentType { get { return _event.DeclaringType; } }

        public override object GetValue(object component)
        {
            // The descriptor keeps no value of its own; the last fired event lives in the
            // per-component instance returned by GetDynamicValue.
            return null;
        }

        public override void SetValue(object component, object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool IsReadOnly { get { return true; } }

        public override void AddValueChanged(object component, EventHandler handler)
        {
            // The handler is passed as an EventHandler, so the event's delegate type must accept
            // one or reflection throws when adding it.
            _event.AddEventHandler(component, handler);
        }

        public override void RemoveValueChanged(object component, EventHandler handler)
        {
            _event.RemoveEventHandler(component, handler);
        }

        public override bool SupportsChangeEvents { get { return true; } }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override ITelvarenDynamicValue GetDynamicValue(object component)
        {
            return new DynamicValueInstance(this, component);
        }


        private class DynamicValueInstance : ITelvarenDynamicValue<TelvarenEvent>
        {
            private readonly TelvarenEventPropertyDescriptor _descriptor;
            private object _instance;
            /// <summary>
            /// Stays at its default until the component's event first fires, so a binding's first
            /// push from this value carries that default.
            /// </summary>
            private TelvarenEvent _value;
            private EventHandler _changed;

            public DynamicValueInstance(TelvarenEventPropertyDescriptor descriptor, object instance)
            {
                _descriptor = descriptor;
                _instance = instance;

                // The component's event is subscribed only while ValueChanged has listeners.
            }

            public override string ToString()
            {
                return DisplayName;
            }

            private void OnValueChanged(object sender, EventArgs e)
            {
                // Stored before notifying, so a listener that calls GetValue, as TelvarenBinding
                // does, reads this event and not the previous one.
                _value = new TelvarenEvent(sender, e);
                if (_changed != null)
                    _changed(this, EventArgs.Empty);
            }

            #region ITelvarenDynamicValue Members

            public Type PropertyType { get { return typeof(TelvarenEvent); } }

            public bool IsReadOnly { get { return true; } }

            public bool IsWritable { get { return false; } }

            public object GetValue()
            {
                return _value;
            }

            public void SetValue(object value)
            {
                throw new InvalidOperationException("The " + _descriptor.Name + " property is read-only.");
            }

            public event EventHandler ValueChanged
            {
                add
                {
                    // Only the first listener hooks the component's event and only removing the
                    // last one unhooks it, so each instance keeps at most one OnValueChanged
                    // handler on the component however many subscribe.
                    bool wasEmpty = _changed == null;
                    _changed += value;
                    if (wasEmpty && _changed != null)
                        _descriptor.AddValueChanged(_instance, OnValueChanged);
                }
                remove
                {
                    bool hadListeners = _changed != null;
                    _changed -= value;
                    if (hadListeners && _changed == null)
                        _descriptor.RemoveValueChanged(_instance, OnValueChanged);
                }
            }

            public TelvarenEvent Value { get { return _value; } set { throw new InvalidOperationException("The " + _descriptor.Name + " property is read-only."); } }

            public string DisplayName { get { return _descriptor.DisplayName; } }

            public string BrowseName { get { return _descriptor.Name; } }

            public string Description { get { return _descriptor.Description; } }

            #endregion
        }
    }
}
