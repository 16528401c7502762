using System;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Data.Implementation
{

/// <summary>
/// Represents a Editable String with an Image
/// </summary>
public class TelvarenEditableStringWithImage : TelvarenEditableString
{
    /// <summary>
    /// Constructs a new editable string with an associated image
    /// </summary>
    /// <param name="name">The name of the string</param>
    /// <param name="value">The intial string value</param>
    /// <param name="defaultValue">The default string value</param>
    /// <param name="prompt">The prompt to use with the editable string</param>
    /// <param name="maxLength">The maximum number of characters the string may hold</param>
    /// <param name="maskChar">The character to use as this data is masked</param>
    /// <param name="validator">The validator instance ot validate something</param>
    public TelvarenEditableStringWithImage(ITelvarenNamedItem name, string value, string defaultValue,
                string prompt, int maxLength, char maskChar, EditableStringValidator validator)
                : base(name, value, defaultValue, prompt, maxLength, maskChar, validator)
    {
    }

    /// <summary>
    /// Constructs a new editable string with an associated image
    /// </summary>
    /// <param name="name">The name of the string</param>
    /// <param name="value">The value of the string</param>
    /// <param name="defaultValue">The default value of the string</param>
    /// <param name="prompt">The prompt to use with the editable string</param>
    /// <param name="maxLength">The maximum number of characters the string may hold</param>
    /// <param name="maskChar">The character to use as this data is masked</param>
    public TelvarenEditableStringWithImage(ITelvarenNamedItem name, string value, string defaultValue,
                string prompt, int maxLength, char maskChar)
                : base(name, value, defaultValue, prompt, maxLength, maskChar)
    {
    }

    /// <summary>
    /// Constructs a new editable string with an associated image
    /// </summary>
    /// <param name="name">The name of the string</param>
    /// <param name="value">The value of the string</param>
    /// <param name="defaultValue">The default value of the string</param>
    /// <param name="prompt">The prompt to use with the editable string</param>
    /// <param name="maxLength">The maximum number of characters the string may hold</param>
    public TelvarenEditableStringWithImage(ITelvarenNamedItem name, string value, string defaultValue,
                string prompt, int maxLength)
                : base(name, value, defaultValue, prompt, maxLength)
    {
    }

    /// <summary>
    /// Constructs a new copy of an existing TelvarenEditableString with an accossiated image
    /// </summary>
    /// <param name="other">The editable string to copy</param>
    public TelvarenEditableStringWithImage(ITelvarenEditableString other)
        : base(other)
    {
    }

    /// <summary>
    /// Image containing a sample of the character used in the string content.
    /// </summary>
    public ITelvarenImage Image
    {
        // Holds whatever image a caller assigns, starting as null; setting it raises no change
        // event.
        get;set;
    }
} //TelvarenEditableStringWithImage class
} //namespace
