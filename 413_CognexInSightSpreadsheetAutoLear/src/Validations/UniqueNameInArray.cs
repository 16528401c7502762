/*
 * Two WPF validation rules for class names: one rejects a string already used as a name by any
 * class in Classes, ignoring case, and the other runs a list of rules in order and returns the
 * first failure it meets.
 */
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Validations
{
    public class UniqueNameInArrayValidationRule : ValidationRule
    {
        /// <summary>
        /// Must be set before validation runs, because Any on a null sequence throws.
        /// </summary>
        public IEnumerable<AutoLearnClassViewModel> Classes { get; set; }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // string.Compare with ignoreCase true, e.g. good is rejected when a class named Good
            // exists; the value is not trimmed, and non-string values always pass.
            if (value is string className && Classes.Any(s => string.Compare(s.ClassName, className, true) == 0))
                return new ValidationResult(false, Resources.ErrorClassNameMustBeUnique);

            return ValidationResult.ValidResult;
        }
    }

    class ValidateRuleCollection : ValidationRule
    {
        public IList<ValidationRule> Rules { get; set; }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Stops at the first invalid result, so later rules are not run; an empty list
            // validates.
            foreach (var rule in Rules)
            {
                var result = rule.Validate(value, cultureInfo);
                if (!result.IsValid)
                {
                    return result;
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
