using System;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Data.Implementation
{

/// <summary>
/// <para>The option list dynamic value. Option lists store an untyped 
/// index value, <see cref="ITelvarenDynamicValue.Value"/> that indicates the 
/// index of an enumerated option. Providing a human readable 
/// option label for each option value is the responsibility 
/// of the user interface performing the setup.</para>
/// </summary>
/// <version version="1.2">Renamed from ListData.Selector.</version>
public class TelvarenEditableOptionList : 
                    TelvarenNamedItem, ITelvarenEditableOptionList
{
    /// <summary>
    /// Constructs a new option list.
    /// </summary>
    /// <param name="name">A named item (the name of the dynamic values are used 
    /// from the item).</param>
    /// <param name="selectedIndex">The index of the selected item.</param>
    /// <param name="options">The optional list of options for presentation.</param>
    public TelvarenEditableOptionList(ITelvarenNamedItem name, int selectedIndex, string[] options) 
        : base(name)
    {
        // A null options array counts as no options here, as SetValue and ToString also allow null
        // options.
        int numOptions = options == null ? 0 : options.Length;
        // An out-of-range start index falls back to 0, even when options is empty.
        _selectedIndex = (selectedIndex >= 0 && selectedIndex < numOptions) ? 
            selectedIndex : 0;
        _options = options;
    }

    /// <summary>
    /// Constructs a option list value from another one (copy constructor).
    /// </summary>
    /// <param name="other">The option list from which to copy.</param>
    public TelvarenEditableOptionList(ITelvarenEditableOptionList other)
        : this(other, ((ITelvarenDynamicValue<int>)other).Value, other.Options)
    {

    }

    /// <summary>
    /// The selected option label of the option list.
    /// </summary>
    public string SelectedOption
    {
        get
        {
            try
            {
                // An index of -1 or past the end throws here and comes back as null.
                return _options[_selectedIndex];
            }
            catch  
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Gets an array of string options available.
    /// </summary>
    public String[] Options
    {
        get
        {
            return _options;
        }
    }

    /// <summary>
    /// Returns false to indicate that the value is not readonly.
    /// </summary>
    bool ITelvarenDynamicValue.IsReadOnly
    {
        get
        {
            return false;
        }
    }
    
    /// <summary>
    /// Returns true to indicate that the dynamic value is writable.
    /// </summary>
    bool ITelvarenDynamicValue.IsWritable
    {
        get
        {
            return true;
        }
    }
    
    /// <summary>
    /// Prompt associated with current option.
    /// </summary>
    public string Prompt 
    {
        get 
        {
            // A null prompt is reported as the empty string.
            return _promptString == null ? "" : _promptString;
        }
        set 
        {
            _promptString = value;
        }
    }

    /// <summary>
    /// Gets an editable string representation at this edit value. Always culture invariant.
    /// </summary>
    /// <returns>The editable string.</returns>
    public string GetEditableString()
    {
        string selectedOption = SelectedOption;
        return (selectedOption == null) ? string.Empty : selectedOption;
    }

    #region IEditableValue Members

    /// <summary>
    /// Returns the runtime property type.
    /// </summary>
    public Type PropertyType 
    {
        get { return typeof(int); }
    }

    /// <summary>
    /// Sets the current selected index (as <see cref="Value" />).
    /// </summary>
    /// <param name="value">The new value to be set (object to cast 
    /// to an <see cref="int" />.</param>
    public void SetValue(object value) 
    {
        if (value == null)
        {
            // A null value clears the selection to -1.
            Value = -1;
            return;
        }

        if (value is Int32)
        {
            // Integers are stored without a range check, so the index may fall outside the
            // options.
            Value = (int)value;
            return;
        }

        string valueString = value.ToString();
        int result = -1;
        int numOptions = _options == null ? 0 : _options.Length;

        // This is a case-sensitive exact match on the option label, and the first match wins.
        while (++result < numOptions)
        {
            if (valueString == _options[result])
            {
                break;
            }
        }

        // If no label matches, the loop ends with result equal to numOptions, and the selection
        // becomes -1.
        Value = result < numOptions ? result : -1;
    }
    
    /// <summary>
    /// Gets the current selected index (as <see cref="Value" />).
    /// </summary>
    /// <returns>The current selected index.</returns>
    public object GetValue() 
    {
        return Value;    
    }

    #endregion
    
    /// <summary>
    /// Gets or Sets the index of the current selected option.
    /// </summary>
    public int Value
    {
        get
        {
            return _selectedIndex;
        }
        set
        {
            // Setting the same index raises no event.
            if (_selectedIndex != value)
            {
                _selectedIndex = value;

                //Need to do this, because the published Value Changed Event is NOT a derived class of 
                //ITelvarenDynamicValue<int>, so would use the base class which uses obj.Equals,
                //because of the virtual call to Equals, this method will be called as intended.
                if (ev != null)
                {
                    ev(this, EventArgs.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Event that emits when the value has changed.
    /// </summary>
    public new event EventHandler ValueChanged
    {
        add
        {
            ev = (EventHandler)Delegate.Combine(ev, value);
        }
        remove
        {
            ev = (EventHandler)Delegate.Remove(ev, value);
        }
    }

    /// <summary>
    /// Presents a string representation of the SelectedOption.
    /// </summary>
    /// <returns>The string representation of the SelectedOption</returns>
    public override string ToString()
    {
        // Clamps the index into range, so -1 shows the first option and a large index shows the
        // last.
        int newIndex = Math.Min(Math.Max(0, _selectedIndex), 
            _options != null ? _options.Length - 1 : -1);
        // "???" is returned only when options is null or empty.
        return newIndex < 0 ? "???" : _options[newIndex];
    }

    #region Private Data

    private int _selectedIndex;
    private readonly string[] _options;
    private string _promptString;
    private EventHandler ev;
    #endregion
    
}

}
