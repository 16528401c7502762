using Cognex.Designer.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
  [ExportTypeEditor("filepath", new Type[] { })]
  internal class FilePathEditor : TypeEditor<Cognex.Designer.IDE.Controls.Internal.FilePathEditControl>
  {
    public override void Attach(object initialValue, Type expectedDataType, object[] options)
    {
      base.Attach(initialValue, expectedDataType, options);
      // A null initial value becomes an empty path.
      Editor.Value = initialValue?.ToString() ?? string.Empty;
      // The first option is the file dialog filter, or empty when no options are given.
      Editor.Filter = options?.FirstOrDefault()?.ToString() ?? string.Empty;
      // With fewer than two options the second is null, so CheckPathExists defaults to false; the
      // value may be a bool or text such as "True".
      Editor.CheckPathExists = Convert.ToBoolean(options?.Skip(1).FirstOrDefault() ?? false);
    }

    protected override void SetValueDependencyProperty()
    {
      this.ValueProperty = Controls.Internal.FilePathEditControl.ValueProperty;
    }
  }
}
