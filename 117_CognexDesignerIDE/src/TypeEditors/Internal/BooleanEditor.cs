/*
 * Edits a bool through a CheckBox whose IsChecked property carries the value, and after the base
 * control setup adds a 3-pixel left and 5-pixel top margin.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("boolean", typeof(bool))]
    internal class BooleanEditor: TypeEditor<CheckBox>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = ToggleButton.IsCheckedProperty;
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();

            Editor.Margin = new Thickness(3, 5, 0, 0);
        }
    }
}
