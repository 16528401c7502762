using System;
using System.Globalization;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors;

/// <summary>
/// Validation rule that checks if the input in the text box is a valid hex string.
/// </summary>
public class ByteArrayToHexStringValidationRule : ValidationRule
{
    private static readonly ByteArrayToHexStringConverter Converter = new ByteArrayToHexStringConverter();

    /// <summary>
    /// Validates the input.
    /// </summary>
    /// <param name="value">The text box input which is the hex string of a byte array to validate.</param>
    /// <param name="cultureInfo">Current culture of the app.</param>
    /// <returns>Valid result if input is valid, Error result otherwise.</returns>
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        try
        {
            if (value is string text)
            {
                Converter.ConvertBack(text, null, null, null);
            }
            else if (value is byte[] array)
            {
                Converter.Convert(array, null, null, null);
            }

            return ValidationResult.ValidResult;
        }
        catch (Exception e)
        {
            return new ValidationResult(false, e.Message + " Input may be not a valid hex string.");
        }
    }
}
