/*
 * Rejects an edited data grid row when its username column holds a database null or only
 * whitespace, returning a localized error message instead of the valid result.
 */
namespace Cognex.Designer.Authentication.IDE.Internal.Windows
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Windows.Controls;
    using Cognex.Designer.Authentication.IDE.Properties;

    public class DataGridEmptyRowValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingGroup = (System.Windows.Data.BindingGroup)value;
            // The value must be a binding group whose first item is a DataRowView, and the column
            // is looked up by the resource string, so that string must match the table's column
            // name.
            var usernameValue = ((DataRowView)bindingGroup.Items[0])[Resources.Username];
            if (usernameValue is DBNull || string.IsNullOrWhiteSpace(Convert.ToString(usernameValue)))
            {
                return new ValidationResult(false, Resources.UsernameFieldCannotBeEmpty);
            }

            return ValidationResult.ValidResult;
        }
    }
}
