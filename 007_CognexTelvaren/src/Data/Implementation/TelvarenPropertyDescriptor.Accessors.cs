/*
 * Builds a property descriptor from delegates for a component type and a value type. The getter,
 * setter and change add/remove delegates are either passed in directly or derived from a function
 * that returns the component's dynamic value. The descriptor's methods cast the component to
 * InstanceType and call these delegates. GetDynamicValue returns that function's result when there
 * is one, and otherwise a wrapper that reads and writes through the same delegates. A null setter
 * makes the property read-only, and a null add delegate turns off change support.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <exclude />
    public class TelvarenPropertyDescriptor<InstanceType, PropType> : TelvarenPropertyDescriptor<PropType>
    {
        private readonly Getter _getter;
        private readonly Setter _setter;
        private readonly DynamicValueGetter _dynamicValueGetter;
        private readonly PropType _defaultValue;
        private readonly AddRemoveEvent _addChanged;
        private readonly AddRemoveEvent _removeChanged;

        /// <summary>
        /// In this form, any delegate may be null. A null setter makes the property read-only, and
        /// a null addChanged makes SupportsChangeEvents false and change subscriptions no-ops.
        /// </summary>
        public TelvarenPropertyDescriptor(string name, Getter getter, Setter setter, PropType defaultValue,
                                     AddRemoveEvent addChanged, AddRemoveEvent removeChanged)
            : base(name)
        {
            _getter = getter;
            _setter = setter;
            _defaultValue = defaultValue;
            _addChanged = addChanged;
            _removeChanged = removeChanged;
        }

        public TelvarenPropertyDescriptor(string name, DynamicValueGetter dynamicValueGetter, PropType defaultValue)
            : base(name)
        {
            _dynamicValueGetter = dynamicValueGetter;
            // Every read, write and subscription calls dynamicValueGetter again rather than
            // caching an object per instance.
            _getter = instance => dynamicValueGetter(instance).Value;
            // This constructor always sets a setter, so the descriptor never reports read-only.
            // Whether a write throws is left to the dynamic value's own Value setter.
            _setter = (instance, value) => dynamicValueGetter(instance).Value = value;
            _defaultValue = defaultValue;
            _addChanged = (instance, h) => ((ITelvarenDynamicValue) dynamicValueGetter(instance)).ValueChanged += h;
            _removeChanged = (instance, h) => ((ITelvarenDynamicValue) dynamicValueGetter(instance)).ValueChanged -= h;
        }

        public override ITelvarenDynamicValue GetDynamicValue(object component)
        {
            // Both branches cast the component, so a component of the wrong type throws
            // InvalidCastException here.
            return _dynamicValueGetter != null
                       ? _dynamicValueGetter((InstanceType) component)
                       : new DynamicValueInstance(this, (InstanceType) component);
        }

        /// <summary>
        /// Holds no value of its own. Every read, write and subscription goes back through the
        /// descriptor's delegates for this component.
        /// </summary>
        private class DynamicValueInstance :
            ITelvarenEditableValue<PropType>
        {
            private readonly TelvarenPropertyDescriptor<InstanceType, PropType> _descriptor;
            private readonly InstanceType _instance;

            public DynamicValueInstance(TelvarenPropertyDescriptor<InstanceType, PropType> descriptor, InstanceType instance)
            {
                _descriptor = descriptor;
                _instance = instance;
            }

            public override string ToString()
            {
                PropType value = Value;
                // A null value is shown as an empty string rather than throwing.
                return value == null ? "" : value.ToString();
            }

            public PropType DefaultValue
            {
                get { return _descriptor._defaultValue; }
            }

            public string Prompt
            {
                get { return null; }
            }

            public string GetEditableString()
            {
                // Invariant culture keeps the text independent of the user's locale. For example,
                // the double 1.5 gives "1.5" even where the decimal separator is a comma.
                return Convert.ToString(Value, CultureInfo.InvariantCulture);
            }

            public object GetDefaultValue()
            {
                return _descriptor._defaultValue;
            }

            public Type PropertyType
            {
                get { return typeof (PropType); }
            }

            public bool IsReadOnly
            {
                get { return _descriptor._setter == null; }
            }

            public bool IsWritable
            {
                get { return !IsReadOnly; }
            }

            public object GetValue()
            {
                return Value;
            }

            public void SetValue(object value)
            {
                // The converted result is written through Value, so a read-only property still
                // throws once conversion has succeeded.
                Value = (PropType) TelvarenConvert.ChangeType(value, typeof (PropType), CultureInfo.InvariantCulture);
            }

            public event EventHandler ValueChanged
            {
                // Subscriptions go through the descriptor's argument checks. A null handler
                // therefore throws, and a descriptor without an add delegate ignores the handler.
                add { _descriptor.AddValueChanged(_instance, value); }
                remove { _descriptor.RemoveValueChanged(_instance, value); }
            }

            public PropType Value
            {
                get { return _descriptor._getter(_instance); }
                set
                {
                    if (_descriptor._setter == null)
                    {
                        throw new InvalidOperationException("The " + _descriptor.Name + " property is read-only.");
                    }
                    _descriptor._setter(_instance, value);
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

        public delegate void AddRemoveEvent(InstanceType instance, EventHandler h);

        public delegate ITelvarenDynamicValue<PropType> DynamicValueGetter(InstanceType instance);

        public delegate PropType Getter(InstanceType instance);

        public delegate void Setter(InstanceType instance, PropType value);

        public override Type ComponentType
        {
            get { return typeof (InstanceType); }
        }

        public override bool IsReadOnly
        {
            get { return _setter == null; }
        }

        public override void ResetValue(object component)
        {
            if (_setter == null)
            {
                throw new InvalidOperationException("The " + Name + " property is read-only.");
            }
            // Resetting writes the default value captured at construction through the same setter
            // used for normal writes.
            _setter((InstanceType) component, _defaultValue);
        }

        public override object GetValue(object component)
        {
            return _getter((InstanceType) component);
        }

        public override void SetValue(object component, object value)
        {
            if (_setter == null)
            {
                throw new InvalidOperationException("The " + Name + " property is read-only.");
            }
            // Unlike the dynamic value's SetValue, no conversion is done here. A value of another
            // type throws InvalidCastException, and a null for a value-type PropType also throws.
            _setter((InstanceType) component, (PropType) value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            // The static Equals handles nulls on both sides. For an int property with default 0, a
            // current value of 5 gives true and a current value of 0 gives false.
            return !Equals(_getter((InstanceType) component), _defaultValue);
        }

        public override bool CanResetValue(object component)
        {
            return _setter != null;
        }

        public override void AddValueChanged(object component, EventHandler handler)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }
            // When no add delegate was supplied, a valid subscription is dropped without error.
            if (_addChanged != null)
            {
                _addChanged((InstanceType) component, handler);
            }
        }

        public override void RemoveValueChanged(object component, EventHandler handler)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }
            if (_removeChanged != null)
            {
                _removeChanged((InstanceType) component, handler);
            }
        }

        public override bool SupportsChangeEvents
        {
            // Change support depends only on the add delegate; a remove delegate alone does not
            // enable it.
            get { return _addChanged != null; }
        }
    }
}
