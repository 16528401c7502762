/*
 * Validates a binding group whose first item must be a DataColumn, and that column's Name must
 * pass ObjectRegister.IsShortNameValid, whose message becomes the error text.
 */
namespace Cognex.Designer.Database.IDE.Windows.Validators
{
  public class ColumnNameValidationRule : System.Windows.Controls.ValidationRule
  {
    public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
    {
      var text = Properties.Resources.ColumnCannotBeNull;
      string message = null;
      // This is a direct cast, so a value that is not a BindingGroup throws InvalidCastException
      // instead of failing validation.
      var bindingGroup = (System.Windows.Data.BindingGroup)value;
      var column = bindingGroup.Items[0] as DataColumn;

      if (column == null)
        return new System.Windows.Controls.ValidationResult(false, text);

      if (!Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.IsShortNameValid(column.Name, ref message))
      {
        return new System.Windows.Controls.ValidationResult(false, message);
      }

      return System.Windows.Controls.ValidationResult.ValidResult;
    }
  }
}
