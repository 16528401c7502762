/*
 * A WPF validation rule that accepts input only when the Expression regex matches the whole
 * trimmed text.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal.ValidationRules
{
    public class RegexValidationRule : ValidationRule
    {
        private string expression;

        public string Expression
        {
            get
            {
                return expression;
            }

            set
            {
                expression = value;
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Null becomes empty, and surrounding whitespace is trimmed, so " 1,2 " is checked as
            // "1,2".
            string stringToValidate = (value != null) ? value.ToString().Trim() : string.Empty;
            // A new Regex is built from Expression on every call, and a null Expression makes the
            // constructor throw.
            Match match = new Regex(this.Expression).Match(stringToValidate);
            // The first match must cover the entire string. For example, with "\d+" and "12a" the
            // match "12" has length 2, not 3, so the input fails.
            if (match.Success && match.Length == stringToValidate.Length)
            {
                return ValidationResult.ValidResult;
            }

            // The same resource message is returned whatever Expression is.
            return new ValidationResult(false, Cognex.Designer.IDE.Properties.Resources.InvalidArrayFormat);
        }
    }
}
