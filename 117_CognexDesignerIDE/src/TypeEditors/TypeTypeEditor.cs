/*
 * Edits a System.Type by binding a type selector control's selected value as the editor value.
 */
using Cognex.Designer.IDE.Controls.Internal.TypeBrowser;
using System;

namespace Cognex.Designer.IDE.TypeEditors
{
  /// <summary>
  /// Editor for editing a System.Type.
  /// </summary>
  public class TypeTypeEditor : TypeEditor<TypeSelectorControl>
  {
    protected override void SetValueDependencyProperty()
    {
      base.SetValueDependencyProperty();
      // This runs after the base call, so it replaces whatever property the base assigned.
      this.ValueProperty = TypeSelectorControl.SelectedValueProperty;
    }
  }
}
