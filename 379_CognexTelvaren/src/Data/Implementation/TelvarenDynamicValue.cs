using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Represents a power-user dynamic value that is exposed as either
    /// a parameter or as a result in the spreadsheet.
    /// </summary>
    [ComVisible(false)]
    public class TelvarenDynamicValue : ITelvarenDynamicValue, ITelvarenDynamicValueProvider
    {
        private readonly string _browseName;

        /// <summary>
        /// Creates a TelvarenDynamicValue with the specified browse name.
        /// </summary>
        /// <param name="browseName"></param>
        protected TelvarenDynamicValue(string browseName)
        {
            _browseName = browseName;
        }

        /// <summary>
        /// Returns the value of this dynamic value converted to a string.
        /// </summary>
        /// <returns>The value of this dynamic value converted to a string.</returns>
        public override string ToString()
        {
            object value = this.GetValue();
            // A null value is rendered as the literal text "null" rather than an empty string, so
            // callers can tell a missing value from an empty one.
            return (value == null) ? "null" : value.ToString();
        }

        /// <summary>
        /// Fires the ValueChanged event.
        /// </summary>
        public void OnValueChanged()
        {
            // Handlers are invoked with this instance as sender, so subscribers see the dynamic
            // value itself.
            if (this.ValueChanged != null)
                this.ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires the ValueChanged event.
        /// </summary>
        protected void OnValueChanged(object sender, EventArgs e) {
            if (this.ValueChanged != null) {
                // The incoming sender and arguments are dropped; this overload exists so it can be
                // hooked directly to another value's event and re-raise it with this instance as
                // sender and empty arguments.
                this.ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the dynamic value from the given object with the given name.
        /// </summary>
        /// <param name="component">The object to get the value from.</param>
        /// <param name="name">The name of the wrapper.</param>
        /// <returns>The dynamic value from the given object with the given name, or null if there is none.</returns>
        /// <exception cref="ArgumentNullException">Thrown if component or name is null.</exception>
        public static ITelvarenDynamicValue GetDynamicValue(object component, string name)
        {
            if (component == null)
                throw new ArgumentNullException("component");

            if (name == null)
                throw new ArgumentNullException("name");

            // Lookup order matters: a component that provides its own dynamic values wins
            // outright, even if it returns null, and the reflection fallbacks below are never
            // tried for it.
            ITelvarenDynamicValueProvider provider = component as ITelvarenDynamicValueProvider;
            if (provider != null)
                return provider.GetDynamicValue(name);

            // By convention a dynamic value named "X" is stored in a field named "XProperty";
            // static and non-public fields count, and base classes are searched as well.
            FieldInfo fieldInfo = FindField(component.GetType(), name + "Property", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

            if (fieldInfo != null)
            {
                // A matching field whose content is not a dynamic value (or is null) is ignored,
                // and the search falls through to the bound-property lookup.
                if (fieldInfo.GetValue(component) is ITelvarenDynamicValue dynamicValue)
                    return dynamicValue;
            }

            var property = TelvarenDynamicProperty.GetProperty(component, name);
            // An unbound property is treated as not found, so the method returns null instead of a
            // wrapper that cannot reach a value.
            if (property.IsBound)
                return property;

            return null;
        }

        private static FieldInfo FindField(Type type, string name, BindingFlags flags)
        {
            // Type.GetField does not return private fields declared on base types, so each base
            // class is queried explicitly in turn.
            var result = type.GetField(name, flags);
            if (result != null)
                return result;

            type = type.BaseType;

            // Reached after object has been searched; the recursion ends here with no match.
            if (type == null)
                return null;

            return FindField(type, name, flags);
        }

        /// <summary>
        /// Gets the value of this dynamic value.
        /// </summary>
        /// <returns>The value of this dynamic value.</returns>
        public object GetValue()
        {
            return InternalGetValue();
        }

        /// <summary>
        /// Internal method to get the value of the dynamic value. 
        /// It is called by ITelvarenDynamicValue.GetValue. 
        /// </summary>
        /// <returns>The value of the dynamic value. </returns>
        protected virtual object InternalGetValue()
        {
            // Derived classes must override this; the base only throws, so GetValue and ToString
            // fail on a value that does not.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Sets the value of this dynamic value.
        /// </summary>
        /// <param name="value">The new value of this dynamic value.</param>
        public void SetValue(object value)
        {
            // The writability check lives here so every override of InternalSetValue runs behind
            // it; overriding IsReadOnly or IsWritable is enough to block writes.
            if (!IsWritable)
                throw new InvalidOperationException("Attempted to set a value that is read-only.");

            InternalSetValue(value);
        }

        /// <summary>
        /// Internal method to set the value of this dynamic value. 
        /// It is called by ITelvarenDynamicValue.SetValue. 
        /// 
        /// Must throw an InvalidOperationException when attempting to
        /// set the value of a read-only dynamic value.
        /// </summary>
        /// <param name="value">The new value of this dynamic value.</param>
        protected virtual void InternalSetValue(object value)
        {
            // Derived classes must override this for writable values; the base only throws.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Gets the type of this property.
        /// </summary>
        public virtual Type PropertyType
        {
            get { return typeof(void); }
        }

        /// <summary>
        /// Gets the user-visible name displayed for this property in the spreadsheet or
        /// other user interface.
        /// </summary>
        public virtual string DisplayName
        {
            get { return this.BrowseName; }
        }

        /// <summary>
        /// Gets the user-visible name suitable for display in integrated development
        /// environments, given as an internal identifier or unique symbol.
        /// </summary>
        public virtual string BrowseName
        {
            get { return _browseName; }
        }

        /// <summary>
        /// Gets a string explaining the purpose of this property.
        /// </summary>
        public virtual string Description
        {
            get { return null; }
        }

        /// <summary>
        /// Gets a value indicating if this object is a freely settable dynamic value.
        /// </summary>
        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether this dynamic value can have its value set via the SetValue method
        /// and be saved in the job. Returns the opposite of IsReadOnly.
        /// </summary>
        public virtual bool IsWritable
        {
            // Overriding IsReadOnly alone is enough to change writability, since this is derived
            // from it unless overridden too.
            get { return !this.IsReadOnly; }
        }

        /// <summary>
        /// Raised when the value of this dynamic value is changed.
        /// </summary>
        public event EventHandler ValueChanged;

        ITelvarenDynamicValue ITelvarenDynamicValueProvider.GetDynamicValue(string path)
        {
            // Only the path "IsWritable" is served; any other path returns null. A new wrapper is
            // created on each call, so callers must not compare the results by reference.
            if (path == "IsWritable")
                return new TelvarenIsWritableDynamicValue(this);

            return null;
        }

        /// <summary>
        /// Read-only view exposing the parent's IsWritable as its value, so the spreadsheet can
        /// bind to it.
        /// </summary>
        private class TelvarenIsWritableDynamicValue : ITelvarenDynamicValue<bool>
        {
            private readonly ITelvarenDynamicValue _parent;

            public TelvarenIsWritableDynamicValue(ITelvarenDynamicValue parent)
            {
                _parent = parent;
            }

            public bool Value
            {
                get { return _parent.IsWritable; }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            public Type PropertyType
            {
                get { return typeof(bool); }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            public bool IsWritable
            {
                get { return false; }
            }

            public object GetValue()
            {
                return Value;
            }

            public void SetValue(object value)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public event EventHandler ValueChanged
            {
                // Subscriptions are forwarded to the parent, so listeners are notified whenever
                // the parent's value changes, not only when writability changes.
                add { _parent.ValueChanged += value; }
                remove { _parent.ValueChanged -= value; }
            }

            public string DisplayName
            {
                get { return "IsWritable"; }
            }

            public string BrowseName
            {
                get { return "IsWritable"; }
            }

            public string Description
            {
                get { return null; }
            }
        }

        /// <summary>
        /// Constant false counterpart of the wrapper above; it never raises ValueChanged, so
        /// subscribing to it has no effect.
        /// </summary>
        private class TelvarenIsNeverWritableDynamicValue : ITelvarenDynamicValue<bool>
        {
            public TelvarenIsNeverWritableDynamicValue()
            {
                // no-op.
            }

            public bool Value
            {
                get { return false; }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            public Type PropertyType
            {
                get { return typeof(bool); }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            public bool IsWritable
            {
                get { return false; }
            }

            public object GetValue()
            {
                return false;
            }

            public void SetValue(object value)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public event EventHandler ValueChanged
            {
                // Accessors are empty because the value never changes; handlers are discarded, not
                // stored.
                add { }
                remove { }
            }

            public string DisplayName
            {
                get { return "IsWritable"; }
            }

            public string BrowseName
            {
                get { return "IsWritable"; }
            }
            public string Description
            {
                get { return null; }
            }
        }
    }

    /// <summary>
    /// Represents the value of a type with a delegate to dispose it.
    /// </summary>
    /// <typeparam name="T">The type of the dynamic value.</typeparam>
    public class TelvarenDynamicValueDisposable<T> : TelvarenDynamicValue<T>, ITelvarenDynamicValueDisposable<T>
    {
        /// <summary>
        /// A delegate representing a method to dispose the value.
        /// </summary>
        public delegate void Disposer();

        private readonly Disposer _disposer;

        /// <summary>
        /// Creates a constant type with parameters browse name and initial value.
        /// </summary>
        /// <param name="browseName">The browse name of this dynamic value.</param>
        /// <param name="initialValue">The value of this dynamic value.</param>
        /// <param name="disposer">A delegate to the method that will dispose of this output instance.</param>
        public TelvarenDynamicValueDisposable(string browseName, T initialValue, Disposer disposer)
            : base(browseName, initialValue)
        {
            // The disposer is required because Dispose calls it without a null check.
            if (disposer == null)
                throw new ArgumentNullException("disposer");

            _disposer = disposer;
        }

        /// <summary>
        /// Calls the disposer delegate to dispose of this dynamic value's value.
        /// </summary>
        public void Dispose()
        {
            // Each call to Dispose runs the delegate again; nothing here prevents disposing twice.
            _disposer.Invoke();
        }
    }

    /// <summary>
    /// Represents a value with a reference count that the value will check
    /// when attempting to destruct.
    /// </summary>
    /// <typeparam name="T">The type of the dynamic value.</typeparam>
    public class TelvarenDynamicValueWithReferenceCount<T> : TelvarenDynamicValue<T>
    {
        /// <summary>
        /// Creates a TelvarenDynamicValueWithReferenceCount with a name, initial value, a conversion method and validator method.
        /// </summary>
        /// <param name="browseName"></param>
        /// <param name="initialValue"></param>
        /// <param name="converter"></param>
        /// <param name="validator"></param>
        public TelvarenDynamicValueWithReferenceCount(string browseName, T initialValue, Converter<object, T> converter, Predicate<T> validator)
            : base(browseName, initialValue, converter, validator)
        {
        }

        /// <summary>
        /// Creates a TelvarenDynamicValue with a name only
        /// </summary>
        /// <param name="browseName"></param>
        public TelvarenDynamicValueWithReferenceCount(string browseName)
            : base(browseName, default(T), null, null)
        {
        }

        /// <summary>
        /// Creates a TelvarenDynamicValue with a name and initial value
        /// </summary>
        /// <param name="browseName"></param>
        /// <param name="initialValue"></param>
        public TelvarenDynamicValueWithReferenceCount(string browseName, T initialValue)
            : base(browseName, initialValue, null, null)
        {
        }

        /// <summary>
        /// Compares newValue with the current value, if the current value is different then
        /// disposes the current value and adds a reference to the newValue.
        /// </summary>
        protected override void SetValueWithoutEvent(T newValue) {
            var oldRef = this.Value as ITelvarenReferenceCount;
            var newRef = newValue as ITelvarenReferenceCount;
            // Only acts when the reference changes; setting the same object again neither releases
            // nor adds a reference, so counts stay balanced.
            if (oldRef != newRef) {
                ((IDisposable)oldRef)?.Dispose();
                // The old value is released before the new one gains a reference; either may be
                // null, or may not be reference-counted, and is then skipped.
                newRef?.AddReference();
            }

            // The stored value is replaced only after the counts are adjusted, so this.Value above
            // still returned the old value.
            base.SetValueWithoutEvent(newValue);
        }
    }
}
