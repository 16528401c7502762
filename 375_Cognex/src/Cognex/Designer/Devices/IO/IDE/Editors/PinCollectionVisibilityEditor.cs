/*
 * Exports a type editor for PinCollectionVisibility values that shows a
 * PinCollectionVisibilityEditControl and uses that control's ValueProperty as its own
 * ValueProperty.
 */
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.IDE.TypeEditors;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
  /// <summary>
  /// CDE Editor for IO pin collection visibility selections.
  /// </summary>
  [ExportTypeEditor("", new System.Type[] {typeof (PinCollectionVisibility)})]
  public class PinCollectionVisibilityEditor : TypeEditor<PinCollectionVisibilityEditControl>
  {
    protected override void SetValueDependencyProperty()
    {
      // Only the value property is configured here.
      this.ValueProperty = PinCollectionVisibilityEditControl.ValueProperty;
    }
  }
}
