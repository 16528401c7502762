/*Title:  TelvarenEditableValue.cs
*Purpose:    To provide a dynamic value that can be edited at run-time.
*/

using System;
using System.ComponentModel;
using System.Globalization;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
/// <summary>
/// <para>A dynamic value whose value can be changed externally.</para>
/// </summary>
/// <typeparam name="T">The type of the dynamic value.</typeparam>
public class TelvarenEditableValue<T> : TelvarenDynamicValue<T>, ITelvarenEditableValue<T>
{
    /// <summary>
    /// Creates an editable value suitable for use in, for example, an 
    /// <see cref="TelvarenOutputParameter"/>.
    /// </summary>
    /// <param name="name">The item from which to get the name.</param>
    /// <param name="value">The initial value.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <param name="prompt">The prompt for the value.</param>
    /// <param name="converter">An optional <see cref="Converter{TInput,TOutput}"/>
    /// that takes the value of the parameter and corrects it. According to the
    /// contract of the converter, its input argument is always an instance of
    /// type <see cref="object"/>. The return value needs to be of type T but any
    /// object can be returned; the type system will provide better protection
    /// from errors. The converter or the validator are both called during
    /// initializations. You only need to provide
    /// one of them. If the value passed to the constructor is confirmed to be
    /// correct, it will be accepted without copying. Otherwise, a new copy of
    /// the data will be created using the converter or the validator or both.
    /// If the value passed to the constructor is incorrect, a system exception
    /// will be thrown. If your data is immutable or if you use the converter in a way
    /// that only rarely copies, you can save some overhead.</param>
    /// <param name="validator">A function that can assess whether its
    /// argument has a correct type but has incorrect value. Can be
    /// set to null. The converter or the validator are both called during
    /// initializations. You only need to provide
    /// one of them. If the value passed to the constructor is confirmed to be
    /// correct, it will be accepted without copying. Otherwise, a new copy of
    /// the data will be created using the converter or the validator or both.
    /// If the value passed to the constructor is incorrect, a system exception
    /// will be thrown. If your data is immutable or if you use the converter in a way
    /// that only rarely copies, you can save some overhead.</param>
    public TelvarenEditableValue(ITelvarenNamedItem name, T value, 
                            Converter<object, T> converter, Predicate<T> validator,
                            T defaultValue, string prompt)
        : base((name==null) ? null : name.BrowseName, CorrectValue(value, converter, validator))
    {
        // The default is stored as given; the constructor converter and validator are not applied
        // to it.
        _defaultValue = defaultValue;
        _prompt = prompt;
    }

    /// <summary>
    /// Creates a simple editable value.
    /// </summary>
    /// <param name="name">The name of the value (the item from
    /// which to get the discovery <see cref="ITelvarenNamedItem.BrowseName"/>).</param>
    /// <param name="value">The initial value.</param>
    /// <param name="converter">An optional <see cref="Converter{TInput,TOutput}"/> 
    /// that takes the value of the parameter and corrects it. According to the
    /// contract of the converter, its input argument is always an instance of 
    /// type <see cref="object"/>. The return value needs to be of type T but any
    /// object can be returned; the type system will provide better protection
    /// from errors.  The converter or the validator are both called during initializations.
    /// You only need to provide
    /// one of them. If the value passed to the constructor is confirmed to be
    /// correct, it will be accepted without copying. Otherwise, a new copy of
    /// the data will be created using the converter or the validator or both. 
    /// If the value passed to the constructor is incorrect, a system exception
    /// will be thrown. If your data is immutable or if you use the converter in a way
    /// that only rarely copies, you can save some overhead.</param>
    /// <param name="validator">A function that can assess whether its
    /// argument has a correct type but has incorrect value.
    /// Can be set to null. The converter or the validator are both called during 
    /// initializations. You only need to provide 
    /// one of them. If the value passed to the constructor is confirmed to be
    /// correct, it will be accepted without copying. Otherwise, a new copy of
    /// the data will be created using the converter or the validator or both. 
    /// If the value passed to the constructor is incorrect, a system exception
    /// will be thrown. If your data is immutable or if you use the converter in a way
    /// that only rarely copies, you can save some overhead.</param>
    public TelvarenEditableValue(string name, T value, Converter<object, T> converter, Predicate<T> validator)
        : this(new Cognex.Telvaren.ComponentModel.Implementation.TelvarenNamedItem(name, name, null), value, converter, validator, value, null)
    {
    }

    /// <summary>
    /// Set the value of this editable value.
    /// </summary>
    /// <param name="value">The new value for this editable value.</param>
    /// <exception cref="InvalidCastException">Thrown when the value cannot be cast (using a <see langword="as"/>
    /// expression) or implicitly converted to the type <typeparamref name="T"/> of this editable value.</exception>
    protected override void InternalSetValue(object value)
    {
        // Conversion uses the invariant culture, so strings such as "1.5" parse the same on every
        // device locale.
        Value = (T)TelvarenConvert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Get the default value of this editable value.
    /// </summary>
    /// <returns>The default value.</returns>
    public object GetDefaultValue()
    {
        // Returns the same stored default as DefaultValue, but boxed as object for callers that do
        // not know T.
        return _defaultValue;
    }

    /// <summary>
    /// Get the default value of this editable value.
    /// </summary>
    new public T DefaultValue
    {
        get
        {
            return _defaultValue;
        }
    }

    /// <summary>
    /// Get the value of this editable value, formatted as a culture-invariant string for read-only
    /// display or for editing. If the Value is null, the empty string is returned.
    /// </summary>
    /// <returns>A string representation of the value contained in this editable value.</returns>
    public virtual string GetEditableString()
    {
        // Reads through GetValue rather than the typed Value, so the string follows whatever value
        // the base reports.
        object value = GetValue();

        if (value == null)
        {
            // A null value becomes the empty string, so editors never receive null.
            return "";
        }

        // The invariant culture keeps the edit text in the same form that InternalSetValue parses
        // back.
        return Convert.ToString(value, CultureInfo.InvariantCulture);   
    }

    /// <summary>
    /// Get or set the prompt string describing this editable value.
    /// The string is intended to be 
    /// displayed in an on-screen prompt.
    /// </summary>
    public string Prompt
    {
        get
        {
            return _prompt;
        }
        set
        {
            // Changing the prompt raises ValueChanged even though the value itself is unchanged,
            // so listeners also refresh the prompt.
            _prompt = value;
            OnValueChanged();
        }
    }


    /// <summary>
    /// The default value to which the user of this editable structure
    /// may return the value of the editable structure to.
    /// </summary>
    private readonly T _defaultValue;

    private string _prompt;

    private static T CorrectValue(T value, Converter<object, T> converter, Predicate<T> validator)
    {
        if (validator == null || validator(value))
        {
            return value;
        }
        if (converter != null)
        {
            value = converter(value);
        }
        if (!validator(value))
        {
            throw new ArgumentException("The value is not valid.", "value");
        }
        return value;
    }
} //TelvarenEditableValue class
} //namespace
