/*
 * WPF validation rule that rejects null and any string that is empty or only whitespace (e.g. "
 * " fails, "A" passes), with the same please-enter-a-class-name message in both cases, while any
 * other value, including a non-string object, passes.
 */
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using System.Globalization;
using System.Windows.Controls;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Validations
{
    public class NotInitialized : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value == null)
                return new ValidationResult(false, Resources.EnterPleaseEnterClassName);
            if (value is string str && string.IsNullOrWhiteSpace(str))
                return new ValidationResult(false, Resources.EnterPleaseEnterClassName);

            return ValidationResult.ValidResult;
        }
    }
}
