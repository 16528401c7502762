/*
 * Checks editor input by running it through a shared converter, treating any exception as invalid
 * and reporting its message with format examples. Strings go through ConvertBack and byte arrays
 * through Convert; values of any other type, including null, skip both and count as valid.
 */
using System;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    public class ByteArrayToHexStringValidationRule : ValidationRule
    {
        /// <summary>
        /// Static and shared by all rule instances; its Length is never set, so it stays -1.
        /// </summary>
        private static readonly ByteArrayToHexStringConverter Converter = new ByteArrayToHexStringConverter();

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            try
            {
                var strValue = value as string;
                byte[] bytes;
                if(strValue != null)
                {
                    Converter.ConvertBack(strValue, null, null, null);
                }
                else if ((bytes = value as byte[]) != null)
                {
                    Converter.Convert(bytes, null, null, null);
                }
            }
            catch(Exception ex)
            {
                // The exception text is kept and followed by examples of accepted formats.
                return new ValidationResult(false, ex.Message + "\nE.g. 1234 ABCD, or 1234-ABCD, or 1234,ABCD, or (empty)");
            }

            return ValidationResult.ValidResult;

        }
    }
}
