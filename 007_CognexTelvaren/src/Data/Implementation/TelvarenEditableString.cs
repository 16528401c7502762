using System;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{

/// <summary>
/// Represents a string that can be editted at runtime
/// </summary>
public class TelvarenEditableString : TelvarenEditableValue<string>, ITelvarenEditableStringWithValidator, ITelvarenMaskableString
{
    /// <summary>
    /// Constructs a new editable string
    /// </summary>
    /// <param name="name">The name of the string</param>
    /// <param name="value">The intial string value</param>
    /// <param name="defaultValue">The default string value</param>
    /// <param name="prompt">The prompt to use with the editable string</param>
    /// <param name="maxLength">The maximum number of characters the string may hold</param>
    /// <param name="maskChar">The character to use as this data is masked</param>
    /// <param name="validator">The validator instance ot validate something</param>
    public TelvarenEditableString(ITelvarenNamedItem name, string value, string defaultValue,
                string prompt, int maxLength, char maskChar, EditableStringValidator validator)
                : base(name, value, null, null, defaultValue, prompt)
    {
        // This constructor leaves Value unchecked against maxLength, so a longer initial value is
        // kept until Value is set.
        _maxLength = maxLength;
        _maskChar = maskChar;
        _stringValidator = validator;
    }
    
    /// <summary>
    /// Constructs a new editable string
    /// </summary>
    /// <param name="name">The name of the string</param>
    /// <param name="value">The value of the string</param>
    /// <param name="defaultValue">The default value of the string</param>
    /// <param name="prompt">The prompt to use with the editable string</param>
    /// <param name="maxLength">The maximum number of characters the string may hold</param>
    /// <param name="maskChar">The character to use as this data is masked</param>
    public TelvarenEditableString(ITelvarenNamedItem name, string value, string defaultValue,
                string prompt, int maxLength, char maskChar)
                : base(name, value, null, null, defaultValue, prompt)
    {
        _maxLength = maxLength;
        _maskChar = maskChar;
    }
    
    /// <summary>
    /// Constructs a new editable string
    /// </summary>
    /// <param name="name">The name of the string</param>
    /// <param name="value">The value of the string</param>
    /// <param name="defaultValue">The default value of the string</param>
    /// <param name="prompt">The prompt to use with the editable string</param>
    /// <param name="maxLength">The maximum number of characters the string may hold</param>
    public TelvarenEditableString(ITelvarenNamedItem name, string value, string defaultValue,
                string prompt, int maxLength)
                : base(name, value, null, null, defaultValue, prompt)
    {
        _maxLength = maxLength;
    }

    /// <summary>
    /// Constructs a new copy of an existing TelvarenEditableString
    /// </summary>
    /// <param name="other">The editable string to copy</param>
    public TelvarenEditableString(ITelvarenEditableString other)
        : this(other, ((ITelvarenDynamicValue<string>)other).Value, ((ITelvarenEditableValue)other).GetDefaultValue() as string,
            ((ITelvarenEditableValue)other).Prompt, other.MaxLength)
    {
        // The mask character is copied only when the source is masked; otherwise it stays
        // UNMASKED.
        ITelvarenMaskableString otherMaskable = other as ITelvarenMaskableString;
        if (otherMaskable != null && otherMaskable.Masked)
            _maskChar = otherMaskable.MaskCharacter;
    }


    /// <summary>
    /// Gets or Sets the maximum length of the string
    /// </summary>
    public int MaxLength
    {
        get
        {
            return _maxLength;
        }
        set
        {
            // Changing the limit does not shorten the value already stored.
            _maxLength = value;
        }
    }

    /// <summary>
    /// Gets or Sets the validator controlling the string value
    /// </summary>
    public EditableStringValidator StringValidator
    {
        get
        {
            return _stringValidator;
        }
        set
        {
            _stringValidator = value;
        }
    }

    /// <summary>
    /// Gets whether the value is masked or not
    /// </summary>
    bool ITelvarenMaskableString.Masked 
    {
        get 
        {
            // The NUL character means unmasked, so it cannot itself be used as a mask.
            return _maskChar != UNMASKED;
        }
    }

    /// <summary>
    /// Gets or Sets the masking character (used to mask the value if masked)
    /// </summary>
    char ITelvarenMaskableString.MaskCharacter 
    {
        get 
        {
            return _maskChar;
        }
        set 
        {
            _maskChar = value;
        }
    }

    /// <summary>
    /// Returns the Masked version of the string with the maskChar intact
    /// </summary>
    /// <param name="length">The length of the displayed masked string</param>
    /// <returns>Returns the masked string</returns>
    string ITelvarenMaskableString.GetMaskedString(int length) 
    {
        string s = GetEditableString();
        // An empty value stays empty, so nothing is shown when nothing has been entered.
        if (s == null || s.Length == 0) return String.Empty;
        if (_maskChar == UNMASKED) return s;
        // A negative length gives one mask character per character in the value, so "abc" becomes
        // "***" with '*'.
        return new String(_maskChar, length < 0 ? s.Length : length);
    }

    /// <summary>
    /// Gets the value as a string (but not formatted / culture invariant)
    /// </summary>
    /// <returns>A String representation of the Value</returns>
    public override string GetEditableString()
    {
        return Value == null ? "" : Value;
    }
    
    /// <summary>
    /// Gets or Sets the value of the String up to the MaxLength specified.
    /// (If val is null, then value is set to null)
    /// </summary>
    public override string Value
    {
        get
        {
            return base.Value;
        }
        set
        {
            string val = value;
            // A negative maximum length means no limit.
            if (val != null && _maxLength >= 0 && val.Length > _maxLength)
            {
                // A maximum of 0 stores null rather than "", and a maximum of 3 stores "abc" for
                // "abcdef".
                val = _maxLength == 0 ? null : value.Substring(0, _maxLength);
            }
            base.Value = val;
        }
    }

    #region Private Instance Data

    /// <summary>
    /// This constant is used for setting the MaskedCharacter when
    /// the character is not masked.
    /// </summary>
    private const char UNMASKED = '\0';

    /// <summary>
    /// The maximum length of the String
    /// </summary>
    private int _maxLength = -1;

    /// <summary>
    /// The Character used for masking
    /// </summary>
    private char _maskChar;

    /// <summary>
    /// The validator to control the string values
    /// </summary>
    private EditableStringValidator _stringValidator;

    #endregion
}

}
