/*
 * Presents a public method of a type as a writable property whose values are TelvarenEvent
 * objects. Writing the property invokes the method on the component. The written value is never
 * passed to the method, and the method's return value is discarded. GetValue always returns null,
 * and change notifications are not supported. GetDynamicValue returns a per-component object that
 * invokes the method only when it is given a value reference different from the last one.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <exclude />
    public class TelvarenMethodPropertyDescriptor :
        TelvarenPropertyDescriptor<TelvarenEvent>
    {
        private readonly MethodInfo _method;

        public TelvarenMethodPropertyDescriptor(Type definingType, string name) : base(name)
        {
            // Type.GetMethod with only a name searches public methods. It throws
            // AmbiguousMatchException when the name is overloaded, and returns null, which is
            // handled below, when the name is not found.
            _method = definingType.GetMethod(name);
            if (_method == null)
            {
                throw new MissingMemberException("Missing member: " + definingType.Name + "." + name);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Type ComponentType
        {
            get { return _method.DeclaringType; }
        }

        public override object GetValue(object component)
        {
            return null;
        }

        public override void SetValue(object component, object value)
        {
            // The method is called with no arguments, so it must take no parameters. Exceptions
            // thrown by the method arrive wrapped in a TargetInvocationException.
            _method.Invoke(component, null);
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Change subscriptions are accepted and dropped, which matches SupportsChangeEvents
        /// returning false.
        /// </summary>
        public override void AddValueChanged(object component, EventHandler handler)
        {
        }

        public override void RemoveValueChanged(object component, EventHandler handler)
        {
        }

        public override bool SupportsChangeEvents
        {
            get { return false; }
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override ITelvarenDynamicValue GetDynamicValue(object component)
        {
            return new DynamicValueInstance(this, component);
        }

        /// <summary>
        /// Keeps the last TelvarenEvent written, only so that a repeated write of the same object
        /// can be recognised and skipped.
        /// </summary>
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

            public Type PropertyType
            {
                get { return typeof (TelvarenEvent); }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public bool IsWritable
            {
                get { return true; }
            }

            public object GetValue()
            {
                return _value;
            }

            public void SetValue(object value)
            {
                // A non-TelvarenEvent value fails this cast with InvalidCastException. A null
                // written before any other value matches the initial null _value and so invokes
                // nothing.
                Value = (TelvarenEvent) value;
            }

            public event EventHandler ValueChanged
            {
                // Handlers are discarded, so subscribers to ValueChanged are never called.
                add { }
                remove { }
            }

            public TelvarenEvent Value
            {
                get { return _value; }
                set
                {
                    if (!IsWritable)
                    {
                        throw new InvalidOperationException("The " + _descriptor.Name + " property is read-only.");
                    }
                    // A write of the same reference as the last one does not invoke the method
                    // again, so repeating a call needs a new TelvarenEvent object.
                    if (!ReferenceEquals(value, _value))
                    {
                        // _value is updated before the method runs. If the method throws, writing
                        // the same object again will not retry the call.
                        _value = value;
                        _descriptor.SetValue(_instance, value);
                    }
                }
            }

            public string DisplayName
            {
                get { return ((PropertyDescriptor) _descriptor).DisplayName; }
            }

            public string BrowseName
            {
                get { return ((PropertyDescriptor) _descriptor).Name; }
            }

            public string Description
            {
                get { return null; }
            }
        }
    }
}
