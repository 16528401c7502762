using System;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{

/// <summary>
/// <para>A reference counted value container with change notification.
/// </para>
/// <para>See <c>Telvaren Guide to .NET Components</c>, <i>Chapter 11 Reference Counting for Image</i>
/// for details about reference counting and how this type can support memory management.
/// </para> 
/// </summary>
/// <typeparam name="T">The type to encapsulate.  If reference count semantics are used, 
/// the type <b>must</b> implement <see cref="ITelvarenReferenceCount"/>.</typeparam>
public class TelvarenDynamicValueWithReferenceCount<T> : TelvarenDynamicValue<T>
{
    /// <summary>
    /// Create an encapsulated type container that supports dynamic value semantics with 
    /// reference count memory management.  
    /// </summary>
    /// <param name="browseName">The name of the value.</param>
    /// <param name="initialValue">The initial value of the type.</param>
    /// <param name="converter">The converter to use with <paramref name="initialValue"/>. 
    /// Can be null.</param>
    /// <param name="validator">The optional validator.  Can be null.</param>
    public TelvarenDynamicValueWithReferenceCount(string browseName, T initialValue, 
        Converter<object, T> converter, Predicate<T> validator)
        : base(browseName, initialValue, converter, validator)
    {

    }

    /// <summary>
    /// Create an encapsulated type container that supports dynamic value semantics with 
    /// reference count memory management.  
    /// </summary>
    /// <param name="browseName">The name of the value.</param>
    public TelvarenDynamicValueWithReferenceCount(string browseName)
		: base(browseName, default(T), null, null)
    {

    }
    
    /// <summary>
    /// Create an encapsulated type container that supports dynamic value semantics with 
    /// reference count memory management.  
    /// </summary>
    /// <param name="browseName">The name of the value.</param>
    /// <param name="initialValue">The initial value of the type.</param>
    public TelvarenDynamicValueWithReferenceCount(string browseName, T initialValue)
		: base(browseName, initialValue, null, null)
    {

    }
    
    /// <summary>
    /// Sets the value without raising the <see cref="ITelvarenDynamicValue.ValueChanged"/> event.
    /// </summary>
    /// <param name="newValue">The new value to set (before validation).</param>
    /// <preliminary/>
    protected override void SetValueWithoutEvent(T newValue)
    {
        // Values that do not implement ITelvarenReferenceCount come out as null here and take no
        // part in counting.
        ITelvarenReferenceCount currentReference = Value as ITelvarenReferenceCount;
        ITelvarenReferenceCount newReference = newValue as ITelvarenReferenceCount;

        // Setting the same reference again skips both steps, so its count is neither released nor
        // raised.
        if(currentReference != newReference)
        {
            if(currentReference != null)
            {
                // The old value gives up its reference before the new one takes one, and this
                // always happens before the base stores the new value.
                currentReference.Dispose();
            }

            if(newReference != null)
            {
                newReference.AddReference();
            }
        }
            
        // The base call runs whether or not the references differ, so values that are not counted
        // are still stored.
        base.SetValueWithoutEvent(newValue);
    }
}

}
