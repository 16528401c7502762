/*
 * A combo-box editor whose items come from the first option, with optional display and value
 * member paths taken from the second and third options.
 */
using System;
using System.Collections;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
  [ExportTypeEditor("list", new Type[] { })]
  internal class DropDownEditor : ComboBoxEditor
  {
    public override void Attach(object initialValue, Type expectedDataType, object[] options)
    {
      base.Attach(initialValue, expectedDataType, options);
      if (options.Length != 0)
        this.Editor.ItemsSource = (IEnumerable) options[0];
      // Both paths are applied only with at least three options, so a lone second option is
      // ignored.
      if (options.Length <= 2)
        return;
      this.Editor.DisplayMemberPath = (string) options[1];
      this.Editor.SelectedValuePath = (string) options[2];
    }
  }
}
