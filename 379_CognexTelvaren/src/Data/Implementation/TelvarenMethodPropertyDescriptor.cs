/*
 * Turns a public method of a component into a write-only value of type TelvarenEvent, so a binding
 * can trigger the method. The per-component instance from GetDynamicValue remembers the last
 * TelvarenEvent written to it. It calls the descriptor's SetValue, which invokes the method, only
 * when a different one arrives, and it raises no change events. Bound as the target of an event
 * value, each firing of that event calls the method once.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Exposes a public method as a write-only bindable value: writing an TelvarenEvent to it calls
    /// the method with no arguments.
    /// </summary>
    public class TelvarenMethodPropertyDescriptor : TelvarenPropertyDescriptor<TelvarenEvent>
    {
        private readonly MethodInfo _method;

        public TelvarenMethodPropertyDescriptor(Type definingType, string name)
            : base(name)
        {
            // GetMethod with only a name finds public methods and throws AmbiguousMatchException
            // when the name is overloaded.
            _method = definingType.GetMethod(name);
            if (_method == null)
                throw new MissingMemberException("Missing member: " + definingType.Name + "." + name);
        }

        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { throw new Exception("The method or operation is not implemented."); }

        public override Type ComponentType { get { return _method.DeclaringType; } }

        public override object GetValue(object component)
        {
            return null;
        }

        public override void SetValue(object component, object value)
        {
            // The written value is ignored and no arguments are passed, so a method with
            // parameters throws TargetParameterCountException; exceptions from the method itself
            // arrive wrapped in TargetInvocationException.
            _method.Invoke(component, null);
        }

        public override bool IsReadOnly { get { return false; } }

        /// <summary>
        /// There is nothing to hook, since calling a method produces no change notification;
        /// SupportsChangeEvents returns false to match.
        /// </summary>
        public override void AddValueChanged(object component, EventHandler handler)
        {
        }

        public override void RemoveValueChanged(object component, EventHandler handler)
        {
        }

        public override bool SupportsChangeEvents { get { return false; } }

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
            private readonly TelvarenMethodPropertyDescriptor _descriptor;
            private readonly object _instance;
            private TelvarenEvent _value;

            public DynamicValueInstance(TelvarenMethodPropertyDescriptor descriptor, object instance)
            {
                _descriptor = descriptor;
                _instance = instance;
            }

            public override string ToString()
            {
                return DisplayName;
            }

            #region ITelvarenDynamicValue Members

            public Type PropertyType { get { return typeof(TelvarenEvent); } }

            public bool IsReadOnly { get { return false; } }

            public bool IsWritable { get { return true; } }

            public object GetValue()
            {
                return _value;
            }

            public void SetValue(object value)
            {
                // A value that is not a TelvarenEvent throws InvalidCastException here.
                Value = (TelvarenEvent)value;
            }

            /// <summary>
            /// Subscriptions are discarded, so a TwoWay or OneWayToSource binding with this as its
            /// target never hears back from it.
            /// </summary>
            public event EventHandler ValueChanged { add { } remove { } }

            public TelvarenEvent Value
            {
                get { return _value; }
                set
                {
                    if (!IsWritable)
                        throw new InvalidOperationException("The " + _descriptor.Name + " property is read-only.");
                    // The method runs only when a different TelvarenEvent arrives; writing the same
                    // value twice calls it once.
                    if (value != _value)
                    {
                        // The field is updated before the call, so if the method throws, writing
                        // the same TelvarenEvent again counts as already seen and does not retry.
                        _value = value;
                        _descriptor.SetValue(_instance, value);
                    }
                }
            }

            public string DisplayName { get { return _descriptor.DisplayName; } }

            public string BrowseName { get { return _descriptor.Name; } }

            public string Description { get { return _descriptor.Description; } }

            #endregion
        }
    }
}
