using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Represents a value that will be updated when any of its inputs change value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(false)]
    public abstract class TelvarenDynamicValueComputed : TelvarenDynamicValue, IDisposable
    {
        private ITelvarenDynamicValue[] _inputs;

        /// <summary>
        /// Creates a TelvarenDynamicValueComputed with a name and array of input dynamic values
        /// </summary>
        /// <param name="browseName"></param>
        /// <param name="inputs"></param>
        protected TelvarenDynamicValueComputed(string browseName, params ITelvarenDynamicValue[] inputs)
            : base(browseName)
        {
            // The array is kept, not copied, and every input is subscribed at once; a null element
            // throws NullReferenceException.
            _inputs = inputs;
            for (int i = 0; i < inputs.Length; i++)
            {
                inputs[i].ValueChanged += InputChanged;
            }
        }

        /// <summary>
        /// An event handler called when one of this dynamic values's inputs has changed its value.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="e"></param>
        protected abstract void InputChanged(object input, EventArgs e);

        /// <summary>
        /// Adds new input dynamic values to the array of inputs, and sets up their event handlers.
        /// </summary>
        /// <param name="additionalInputs">an array of dynamic values used by this dynamic value.</param>
        protected void AddInputs(params ITelvarenDynamicValue[] additionalInputs)
        {
            // A new, larger array replaces the old one so that Dispose unsubscribes both the
            // original and the added inputs.
            ITelvarenDynamicValue[] newInputs = new ITelvarenDynamicValue[_inputs.Length + additionalInputs.Length];
            Array.Copy(_inputs, 0, newInputs, 0, _inputs.Length);
            Array.Copy(additionalInputs, 0, newInputs, _inputs.Length, additionalInputs.Length);
            _inputs = newInputs;
            for (int i = 0; i < additionalInputs.Length; i++)
            {
                additionalInputs[i].ValueChanged += InputChanged;
            }
        }
        /// <summary>
        /// Allows the dynamic value to clean up unmanaged resources
        /// </summary>
        public virtual void Dispose()
        {
            // Unsubscribes from every input so they no longer keep this instance alive through
            // their events.
            for (int i = 0; i < _inputs.Length; i++)
                _inputs[i].ValueChanged -= InputChanged;
        }
    }
    /// <summary>
    /// Used to construct other dynamic values whose values depend on the value of one or more
    /// input dynamic values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(false)]
    public abstract class TelvarenDynamicValueDelayComputed : TelvarenDynamicValue, IDisposable
    {
        private readonly List<ITelvarenDynamicValue> _inputs;
        /// <summary>
        /// Starts true so the first Validate always runs Update, even if no input has changed yet.
        /// </summary>
        private bool _inputHasChanged = true;
        /// <summary>
        /// Starts false so the first Validate is not skipped.
        /// </summary>
        private bool _isValid;
        /// <summary>
        /// Guards against re-entrancy: while Update runs, invalidations are ignored and recursive
        /// Validate calls do nothing, which also breaks dependency cycles.
        /// </summary>
        private bool _validating;

        /// <summary>
        /// The method that derived classes must implement that is called to update the
        /// value of this dynamic value.
        /// </summary>
        protected abstract void Update();

        /// <summary>
        /// True if an input has changed, but Update has not yet been called.
        /// </summary>
        protected bool InputHasChanged
        {
            get { return _inputHasChanged; }
            set { _inputHasChanged = value; }
        }

        /// <summary>
        /// True if this dynamic value is valid.
        /// </summary>
        protected bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        /// <summary>
        /// Always true; computed dynamic values cannot be set.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Not supported by this base class.
        /// </summary>
        protected override object InternalGetValue()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported by this base class.
        /// </summary>
        protected override void InternalSetValue(object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates a TelvarenDynamicValueDelayComputed with the specified name and array of inputs.
        /// </summary>
        /// <param name="browseName">The name of this dynamic value.</param>
        /// <param name="inputs">An array of dynamic values that this dynamic value depends on.</param>
        protected TelvarenDynamicValueDelayComputed(string browseName, params ITelvarenDynamicValue[] inputs)
            : base(browseName)
        {
            // Goes through AddInput so that nested delay-computed inputs also get their
            // Invalidated event hooked.
            _inputs = new List<ITelvarenDynamicValue>(inputs.Length);

            foreach (var input in inputs)
                AddInput(input);
        }

        // explicit interface implementation because there is no other way to hide this from other classes in the assembly.
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        internal virtual void Dispose()
        {
            // Walks backwards because RemoveInput removes entries from _inputs during the loop.
            for (int i = _inputs.Count - 1; i >= 0; i--)
            {
                this.RemoveInput(_inputs[i]);
            }
        }

        /// <summary>
        /// Adds an input to the list of inputs this dynamic value depends on.
        /// </summary>
        /// <param name="input">The dynamic value this dynamic value will now depend on.</param>
        protected void AddInput(ITelvarenDynamicValue input)
        {
            input.ValueChanged += InputChanged;
            // Nested delay-computed inputs are lazy and may not raise ValueChanged until
            // validated, so their Invalidated event is also hooked to pass on staleness.
            if (input is TelvarenDynamicValueDelayComputed)
                ((TelvarenDynamicValueDelayComputed)input).Invalidated += InputInvalidated;
            _inputs.Add(input);
        }

        /// <summary>
        /// Removes an input from the list of inputs this dynamic value depends on.
        /// </summary>
        /// <param name="input">The dynamic value this dynamic value will no longer depend on.</param>
        protected void RemoveInput(ITelvarenDynamicValue input)
        {
            input.ValueChanged -= InputChanged;
            if (input is TelvarenDynamicValueDelayComputed)
                ((TelvarenDynamicValueDelayComputed)input).Invalidated -= InputInvalidated;
            _inputs.Remove(input);
        }

        // Helper function to check that constructor call arguments match with the ordered
        // input parameter list represented by inputs.
        [Conditional("DEBUG")]
        internal static void AssertDynamicConstructorParams(Type type, ITelvarenDynamicValue[] inputs)
        {
            if (type.GetCustomAttributes(typeof(TelvarenSkipConstructorVerificationAttribute), false).Length > 0)
                return;

            // Only the first constructor reflection returns is checked; dynamic-value parameters
            // are matched in order against the inputs array.
            ConstructorInfo cInfo = type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)[0];
            int nInputIndex = 0;
            foreach (var p in cInfo.GetParameters())
            {
                if (p.ParameterType.IsSubclassOf(typeof(TelvarenDynamicValue)))
                {
                    // Checking stops at the first missing, null or type-mismatched input.
                    if (nInputIndex >= inputs.Length || inputs[nInputIndex] == null || !p.ParameterType.IsAssignableFrom(inputs[nInputIndex].GetType()))
                    {
                        Debug.Fail("Inputs do not match the constructor parameters of " + type.FullName + " at parameter '" + p.Name + "'.");
                        break;
                    }

                    nInputIndex++;
                }
            }
        }

        /// <summary>
        /// Called when any of this dynamic value's inputs changes; invalidates
        /// this dynamic value so that Update() is called on the next validation.
        /// </summary>
        /// <param name="sender">The dynamic value that changed.</param>
        /// <param name="e">Additional event information.</param>
        protected void InputChanged(object sender, EventArgs e)
        {
            Invalidate(inputChanged: true);
        }

        private void InputInvalidated(object sender, System.EventArgs e)
        {
            // An upstream invalidation only marks this value stale; _inputHasChanged stays false,
            // so Validate runs Update only if a direct input actually changed.
            Invalidate(inputChanged: false);
        }

        /// <summary>
        /// Marks this dynamic value as invalid and calls OnInvalidated to
        /// propagate invalidation messages.
        /// </summary>
        protected internal void Invalidate(bool inputChanged)
        {
            if (inputChanged)
                _inputHasChanged = true;

            if (!_validating)
            {
                // Invalidated is raised only on the change from valid to invalid, so repeated
                // changes before the next Validate do not flood dependents.
                if (_isValid)
                {
                    _isValid = false;
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Fires the Invalidated event.
        /// </summary>
        protected virtual void OnInvalidated()
        {
            if (this.Invalidated != null)
                this.Invalidated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised by this dynamic value when it is invalidated. Invalidation occurs
        /// when this dynamic value, or any of the dynamic values it depends on,
        /// have changed their value.
        /// </summary>
        public event EventHandler Invalidated;

        /// <summary>
        /// Ensures that the inputs and this dynamic value are valid.
        /// </summary>
        /// <param name="inputs"></param>
        internal static void ValidateInputs(IEnumerable<ITelvarenDynamicValue> inputs)
        {
            foreach (ITelvarenDynamicValue val in inputs)
            {
                // Nested delay-computed inputs are brought up to date first, so Update reads
                // current input values; other inputs are always current.
                if (val is TelvarenDynamicValueDelayComputed)
                    ((TelvarenDynamicValueDelayComputed)val).Validate();
            }
        }

        /// <summary>
        /// Validates that this dynamic value is up-to-date.
        /// </summary>
        protected void Validate()
        {
            if (!_isValid && !_validating)
            {
                _validating = true;
                try
                {
                    // Inputs are validated before this value's Update runs.
                    ValidateInputs(_inputs);

                    if (_inputHasChanged)
                        Update();
                }
                finally
                {
                    // Runs even if Update throws, so the value is then marked valid with its
                    // previous result and is not retried until an input changes again.
                    _validating = false;
                    _inputHasChanged = false;
                    _isValid = true;
                }
            }
        }
    }

    /// <summary>
    /// Marks a class whose constructor parameters are not checked by
    /// AssertDynamicConstructorParams.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TelvarenSkipConstructorVerificationAttribute : Attribute
    {
    }
}
