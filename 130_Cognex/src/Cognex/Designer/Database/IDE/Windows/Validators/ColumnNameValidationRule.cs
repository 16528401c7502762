/*
 * Validates a binding group whose first item must be a DataColumn. The column's Name is checked
 * with ObjectRegister.IsShortNameValid, and the message it outputs becomes the error text.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.IDE.Properties;

namespace Cognex.Designer.Database.IDE.Windows.Validators
{
    public class ColumnNameValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var message = Resources.ColumnCannotBeNull;
            string outMessage = null;

            // The cast assumes the value is a BindingGroup. Any first item that is not a
            // DataColumn is reported with the ColumnCannotBeNull message.
            if (!(((BindingGroup) value).Items[0] is DataColumn column))
            {
                return new ValidationResult(false, message);
            }

            return ObjectRegister.IsShortNameValid(column.Name, out outMessage) ? ValidationResult.ValidResult : new ValidationResult(false, outMessage);
        }
    }
}
