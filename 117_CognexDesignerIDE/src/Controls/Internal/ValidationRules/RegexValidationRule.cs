using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal.ValidationRules
{
    /// <summary>
    /// Validation rule that uses a regular expression to determine validity.
    /// </summary>
    public class RegexValidationRule : ValidationRule
    {
        #region Constants

        /// <summary>
        /// Regular expression for integer arrays with semicolon as separator.
        /// </summary>
        public const string IntegerArrayExpression = @"(?:0|[1-9][0-9]*)(?:\s*;\s*(?:0|[1-9][0-9]*))*(?:\s*;\s*)?|^$";

        #endregion Constants

        #region Properties

        /// <summary>
        /// Gets or sets the regular expression that is used to determine validity.
        /// </summary>
        public string Expression
        {
            get
            {
                return _expression;
            }

            set
            {
                _expression = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Validates the specified value using the regular expression.
        /// </summary>
        /// <returns>A validation result that depends on the regular expression comparison.</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Null becomes empty text, and trimming keeps surrounding whitespace from failing the
            // check.
            var text = (value != null) ? value.ToString().Trim() : string.Empty;
            // The pattern is compiled on every call, and a null Expression makes the Regex
            // constructor throw.
            var regex = new Regex(Expression);
            var match = regex.Match(text);

            // The first match must cover the whole text. With IntegerArrayExpression, "1;x"
            // matches "1;" (length 2 of 3) and fails, while "" matches ^$ and passes.
            if (match.Success && (match.Length == text.Length))
                return ValidationResult.ValidResult;
            else
                return new ValidationResult(false, IDE.Properties.Resources.InvalidArrayFormat);
        }

        #endregion Methods

        #region Fields

        /// <summary>
        /// The regular expression with which validated values are tested.
        /// </summary>
        private string _expression;

        #endregion Fields

    }
}
