/*
 * Fails validation of an edited DataGrid row when its username column is DBNull or blank, and
 * returns a message from the resources.
 */
using System;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Data;

using Cognex.Designer.Authentication.IDE.Properties;

using Validation = System.Windows.Controls.Validation;

namespace Cognex.Designer.Authentication.IDE.Internal.Windows;

public class DataGridEmptyRowValidation : ValidationRule
{
  public override ValidationResult Validate(object value, CultureInfo cultureInfo)
  {
    // Only the binding group's first item is read, and it must be a DataRowView; otherwise the
    // as-cast gives null and the indexer throws.
    var obj = (((BindingGroup)value).Items[0] as DataRowView)[(string)Resources.Username];
    if (obj is DBNull || string.IsNullOrWhiteSpace(Convert.ToString(obj)))
      return new ValidationResult(false, (object)Resources.UsernameFieldCannotBeEmpty);
    return ValidationResult.ValidResult;
  }
}
