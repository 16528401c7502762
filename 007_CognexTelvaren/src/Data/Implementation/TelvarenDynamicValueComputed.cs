using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Data.Implementation
{

/// <summary>
/// <See cref="TelvarenDynamicValueComputed"/>
/// is an abstract base class for dynamic values that
/// are derived from "input" values. The <see cref="TelvarenDynamicValueComputed"/>
/// class handles the details of tracking dependent values and responding
/// to changes in the inputs by raising the <see
/// cref="ITelvarenDynamicValue.ValueChanged"/> event. "Hooking in"
/// input values requires an extra step; however, because in C#
/// value types don't have the facility for delegates.
/// <para>
/// To define a computed <see cref="ITelvarenDynamicValue"/>:
/// <list type="numbered">
/// <item><term>Derive your class from
/// <see cref="TelvarenDynamicValueComputed"/>
/// </term></item>
/// <item><term>Call the base constructor, passing a browse name and
/// zero or more dynamic values that the computed value depends on, cast <b>as
/// objects</b> to the constructor. Caution: if your computed value raises exceptions,
/// and your computed value is used as input for another computed value, the exceptions will
/// all be caught and discarded. The value may calculate incorrectly.
/// </term></item>
/// <item><term>Provide the
/// <see cref="InputChanged" />
/// implementation to compute the new value and call the base
/// <see cref="TelvarenDynamicValue{T}.Value" /> property to set the new value and raise the <see
/// cref="ITelvarenDynamicValue.ValueChanged"/> event.
/// </term></item>
/// <item><term>Implement the <see cref="Object.ToString" />
/// method if the default method is not appropriate</term></item>
/// </list>
/// </para>
/// </summary>
[ComVisible(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class TelvarenDynamicValueComputed : TelvarenDynamicValue, IDisposable
{
    /// <summary>
    /// Construct a computed dynamic value of browse name <paramref name="browseName"/> that depends on the dynamic values
    /// named <paramref name="inputs.BrowseName"/>.
    /// </summary>
    /// <param name="browseName">The browse name of this dynamic value.</param>
    /// <param name="inputs">Dynamic value inputs cast to <see cref="object"/> to this dynamic value.</param>
    protected TelvarenDynamicValueComputed(string browseName, params ITelvarenDynamicValue[] inputs)
        : base(browseName)
    {
        // The array is kept as passed, and Dispose uses it to unhook the same inputs that were
        // hooked here.
        _inputs = inputs;
        for(int i = 0; i< inputs.Length; ++i)
        {
            // A null element in inputs throws here, and any inputs hooked before it stay
            // subscribed.
            inputs[i].ValueChanged += InputChanged;
        }
    }

    /// <summary>
    /// Add additional inputs to this value.  Changes in the
    /// value of any of the added inputs will cause the 
    /// <see cref="ITelvarenDynamicValue.ValueChanged" /> to be raised.
    /// </summary>
    /// <param name="additionalInputs">The additional inputs to add to this 
    /// computed value.</param>
    protected void AddInputs(params ITelvarenDynamicValue[] additionalInputs)
    {
        // A new array is built rather than appending in place, so the old and added inputs stay in
        // order, for example 2 old plus 3 added gives 5.
        ITelvarenDynamicValue[] newInputs = new ITelvarenDynamicValue[_inputs.Length + additionalInputs.Length];

        Array.Copy(_inputs, 0, newInputs, 0, _inputs.Length);

        Array.Copy(additionalInputs, 0, newInputs, _inputs.Length, additionalInputs.Length);

        _inputs = newInputs;

        // Only the added inputs are subscribed here, because the earlier ones were hooked already
        // and hooking them again would raise InputChanged twice per change.
        for(int i = 0; i< additionalInputs.Length; ++i)
        {
            additionalInputs[i].ValueChanged += InputChanged;
        }
    }
    
    /// <summary>
    /// Updates this dynamic value in response to a change in the value of one of its inputs,
    /// recalculates its output, sets its output value (triggering a value changed event),
    /// and performs any required clean up.
    /// </summary>
    /// <param name="input">An input value that has changed.</param>
    /// <param name="e">Event arguments (value unused).</param>
    protected abstract void InputChanged(object input, EventArgs e);

    /// <summary>
    /// Releases resources associated with this dynamic value, stops listening to
    /// its inputs.
    /// </summary>
    public virtual void Dispose()
    {
        // Unsubscribes every input, including those from AddInputs, so the inputs no longer keep
        // this value alive through their handlers.
        for(int i = 0; i < _inputs.Length; ++i)
        {
            _inputs[i].ValueChanged -= InputChanged;
        }
    }

    private ITelvarenDynamicValue[] _inputs;

}

}
